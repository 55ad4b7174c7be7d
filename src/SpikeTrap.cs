/*
 * Damages each wolf that enters its trigger and nudges it up 0.1. It destroys itself 0.2 seconds
 * after its uses run out.
 */
using UnityEngine;

public class SpikeTrap : MonoBehaviour 
{
	public int uses;
	public int dammage;

	void Start()
	{
	}

	void Update()
	{
		if(uses <= 0)
		{
			Destroy(gameObject, 0.2f);
		}
	}

	void OnTriggerEnter2D(Collider2D wolf)
	{
		if(wolf.gameObject.tag == "Wolf")
		{
			WolfBehaviourScript wolfScript = wolf.GetComponent<WolfBehaviourScript>();
			wolfScript.life -= dammage;
			wolf.transform.Translate(0, 0.1f, 0);
			uses--;
		}
	}
}
