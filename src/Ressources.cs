using UnityEngine;
using UnityEngine.UI;

public class Ressources : MonoBehaviour
{
	public int food;
	public int wood;
	public int iron;
	public Text foodText, woodText, ironText;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Affichage des ressources du joueur :
		foodText.text = food.ToString();
		woodText.text = wood.ToString();
		ironText.text = iron.ToString();
	}

	public void addFood(int quantity)
	{
		food += quantity;
	}

	public void addWood(int quantity)
	{
		wood += quantity;
	}

	public void addIron(int quantity)
	{
		iron += quantity;
	}
}
