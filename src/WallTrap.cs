/*
 * Runs a wall that hurts wolves and wears down under them. Entering and leaving wolves start and
 * stop their repeated wall damage. Meanwhile, contact drains the wall's own health once per
 * 0.3-second Break tick until it is moved away and destroyed. A child bar shows the remaining
 * health.
 */
using UnityEngine;

public class WallTrap : MonoBehaviour {

	private int health;
	public int maxHealth;
	public int damage;
	public Transform healthBar;
	private int collision;

	// Use this for initialization
	void Start () {
		
		health = maxHealth;
		foreach (Transform myCanvas in transform){
			
			foreach (Transform myBar in myCanvas.transform){
				healthBar = myBar;
			}
		}
		InvokeRepeating("Break",0.2f,0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 temp = healthBar.localScale;
		temp.x = (float)health/(float)maxHealth;
		healthBar.localScale = temp;
		Vector3 temp2 = healthBar.localPosition;
		temp2.x = -(1-temp.x)/200;
		healthBar.localPosition = temp2; 
		// The flag set by OnTriggerStay2D decays to 0 over two frames, so Break counts contact
		// only while a wolf keeps touching.
		if (collision == 1) {
			collision = 2;
		} else if (collision == 2) {
			collision = 0;
		}

	}

	void OnTriggerStay2D(Collider2D wolf)
	{
		if (wolf.gameObject.tag == "Wolf") {
			collision = 1;
		}
	}
	void OnTriggerEnter2D(Collider2D wolf)
	{
		if (wolf.gameObject.tag == "Wolf") {
			WolfBehaviourScript wolfScript = wolf.GetComponent<WolfBehaviourScript>();
			wolfScript.EnterWall(damage);
		}
	}
	void OnTriggerExit2D(Collider2D wolf)
	{
		if (wolf.gameObject.tag == "Wolf") {
			WolfBehaviourScript wolfScript = wolf.GetComponent<WolfBehaviourScript>();
			wolfScript.ExitWall();
		}
	}

	void Break(){
		if (collision != 0) {
			health = health - 1;
		}
		if (health <= 0) {
			transform.Translate(0,50f,0);
			Destroy (this.gameObject,0.2f);
		}
	}

}
