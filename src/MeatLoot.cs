using UnityEngine;
using UnityEngine.UI;

public class MeatLoot : MonoBehaviour
{
	public float disappearDelay;
	public Ressources ressources;

	// Use this for initialization
	void Start()
	{
		//on récupère les ressources
		ressources = GameObject.Find("Ressources").GetComponent<Ressources>();

		//on fait disparaitre la ressource dans disappearDelay secondes
		Destroy(gameObject, disappearDelay);
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	void OnTriggerEnter2D(Collider2D player)
	{
		//si le joueur a ramassé la viande, il la gagne et elle disparait
		if (player.gameObject.tag == "Player")
		{
			ressources.addFood(1);
			Destroy(gameObject);
		}
	}
}
