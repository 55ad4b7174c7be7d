using UnityEngine;

public class Fire : MonoBehaviour
{
	public GameObject player;
	
	// Distance à partir de laquelle l'entité détecte le point de feu
	public bool isNear;
	public float range;

	// Use this for initialization
	void Start()
	{
		player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update()
	{
		// On calcule la distance entre l'entité et le feu en x
		float x = transform.position.x - player.transform.position.x;
		// Si la distance est inférieure à la limite, on modifie le booléen
		if ((x >= -range) && (x <= (range)))
		{
			isNear = true;
		}
		else
		{
			isNear = false;
		}
	}
}
