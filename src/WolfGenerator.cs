/*
 * Spawns wolves at the floor's left and right edges, mostly alternating, with a 15% chance of
 * repeating a side. Once more than 40/delay spawns pass, delay drops by one second while it
 * exceeds 3, and the timer restarts. infiniteCounter starts at minus firstDelay and gains 1 per
 * second, which raises each new wolf's damage and life.
 */
using UnityEngine;

public class WolfGenerator : MonoBehaviour
{

	public float firstDelay;
	public float delay;
	public GameObject wolf;
	public GameObject floor;
	public GameObject player;
	private bool toggle;
	public FloorGenerator floorGene;
	private int counter;
	public int infiniteCounter;
	// Use this for initialization
	void Start ()
	{
		
		if (Random.value <= 0.5f) {
			toggle = false;
		} else {
			toggle = true;
		}
		infiniteCounter =Mathf.RoundToInt( - firstDelay);
		InvokeRepeating ("Increment", 0f, 1f);
		InvokeRepeating ("Generate", firstDelay, delay);
		counter = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (counter > 40/delay) {
			counter = 0;
			if (delay > 3) {
				delay--;
			}
			CancelInvoke ("Generate");
			InvokeRepeating ("Generate", delay, delay);
		}
	}

	void Generate ()
	{	
		float posx;
		if (toggle) {
			posx = -floorGene.blocksLeft + 1;
		} else {
			posx = floorGene.blocksRight - 1;
		}
		
		toggle = !toggle;

		if (Random.value < 0.15f) {
			toggle = !toggle;
		}

		Vector3 pos = new Vector3(posx,-2.5f,0);		
		GameObject currentWolf =
			(GameObject)Instantiate (wolf, pos, this.transform.rotation);
		currentWolf.transform.parent = this.transform;
		// Integer division gives +1 damage per 50 counts and +1 life per 20; for example, a count
		// of 120 gives +2 and +6.
		currentWolf.GetComponent<WolfBehaviourScript> ().damage = currentWolf.GetComponent<WolfBehaviourScript> ().damage + Mathf.RoundToInt(infiniteCounter/50);
		currentWolf.GetComponent<WolfBehaviourScript> ().maxLife = currentWolf.GetComponent<WolfBehaviourScript> ().maxLife + Mathf.RoundToInt(infiniteCounter/20);
		counter = counter + 1;
	}
	void Increment(){
		infiniteCounter++;
	}
}
