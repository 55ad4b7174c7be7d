/*
 * Handles a wolf corpse. On spawn it counts a kill and may drop meat on the ground, parented under
 * the wolf army. It faces the player when the player is to its right, and is destroyed after
 * deathDelay.
 */
using UnityEngine;

public class WolfDying : MonoBehaviour {

	public float deathDelay;
	public GameObject player;
	public GameObject food;
	public int lootChance;
	public GameObject meat;
	public GameObject wolfarmy;
	public Score score;

	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		wolfarmy = GameObject.Find ("WolfArmy");
		score = GameObject.Find ("Score").GetComponent<Score>();
		score.wolfKilled++;

		// The drop chance is 1/lootChance for lootChance of at least 1; for example, 4 gives 25%.
		if (lootChance*Random.value <=1 ) {
			Vector3 pos = this.transform.position;
			pos.y = -2f;

			GameObject tempmeat =	(GameObject) Instantiate (meat, pos, this.transform.rotation);
			tempmeat.transform.parent = wolfarmy.transform;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		float delta = player.transform.position.x - this.transform.position.x;

		if (delta > 0) {
			Vector3 temp = transform.localScale;
			temp.x = -10;
			transform.localScale = temp;
		}

		Destroy(this.gameObject, deathDelay);
	}
}
