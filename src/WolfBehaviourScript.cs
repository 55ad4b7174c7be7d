/*
 * Controls one wolf. In FixedUpdate it walks toward the player until within 1.6 units, then stops
 * animating and bites on a repeating timer, damaging the player and hopping. Each new player
 * attack costs it the player's damage if the player faces it within that range. Walls apply damage
 * every 0.3 seconds between EnterWall and ExitWall. At zero life it spawns a dying-wolf object on
 * the ground and removes itself.
 */
using UnityEngine;

public class WolfBehaviourScript : MonoBehaviour
{
	
	public int maxLife;
	public int life;
	public float speed;
	public GameObject player;
	public PlayerLife playerLife;
	public PlayerMovement playerMovement;
	public PlayerAttack playerAttack;
	public int damage;
	bool attacking;
	float delta;
	public Animator anim;
	bool playerWasAttacking;
	public GameObject dyingWolf;
	public Transform healthBar;

	public int wallDamage;

	public AudioSource audio;
	public AudioClip clip;

	// Use this for initialization
	void Start(){
		audio = GameObject.Find("Player").GetComponent<AudioSource> ();
		playerWasAttacking = false;
		player = GameObject.Find ("Player");
		playerLife = player.GetComponent<PlayerLife> ();
		playerMovement = player.GetComponent<PlayerMovement> ();
		playerAttack = player.GetComponent<PlayerAttack> ();
		// Life varies by up to ±4 around the inspector value; for example, 10 with draws 0.9 and
		// 0.1 gives 13.2, rounded to 13.
		maxLife = Mathf.RoundToInt(maxLife + 4*Random.value-4*Random.value);
		life = maxLife;
		foreach (Transform myCanvas in transform){
			
			foreach (Transform myBar in myCanvas.transform){
				healthBar = myBar;
			}
		}
	}
	
	// Update is called once per frame
	void FixedUpdate(){
		
		delta = player.transform.position.x - this.transform.position.x;

		//Walking side
		if (delta < 0 && delta < -1.6) {
			Walk(-1);
		} else if (delta > 0 && delta > 1.6) {
			Walk(1);
		} else {
			Attack();
		}

		//Damaging him
		if (playerAttack.attacking && !playerWasAttacking) {
			LoseLife ();
		}
		playerWasAttacking = playerAttack.attacking;

		//Flipping him
		if (delta != 0) {
			Vector3 temp = transform.localScale;
			temp.x = delta > 0 ? -10 : 10;
			transform.localScale = temp;
		}

		//Dying
		if (life <= 0) {
			Die();
		}

		
	}

	void Update(){
		Vector3 temp = healthBar.localScale;
		temp.x = (float)life/(float)maxLife;
		healthBar.localScale = temp;
		Vector3 temp2 = healthBar.localPosition;
		temp2.x = -(1-temp.x)/200;
		healthBar.localPosition = temp2; 
	}

	void Walk(int side){
		CancelInvoke("Bite");	
		attacking = false;
		this.transform.Translate(speed*side,0,0);
		anim.enabled = true;
	}

	void Attack(){
		
		// The attacking flag keeps repeated Attack calls from stacking Bite timers; Walk cancels
		// the timer and clears the flag.
		if (!attacking) {
			InvokeRepeating ("Bite", 0.2f, 0.3f);
		}
	
		attacking = true;
		anim.enabled = false;
	}

	void Bite(){
		playerLife.Loselife (damage);
		if (delta < 0) {
			transform.Translate (-0.25f, 0.25f, 0);
		} else {
			transform.Translate (0.25f, 0.25f, 0);
		}
	}

	void LoseLife(){
		if (delta < 0 && playerMovement.direction == 1 && delta > -1.6 || delta > 0 && playerMovement.direction == -1 && delta < 1.6) {
			life = life - playerAttack.damage;
		}
	}

	public void EnterWall(int damage){
		wallDamage = damage;
		InvokeRepeating ("GetHurt", 0.2f, 0.3f);
	}

	public void ExitWall(){
		CancelInvoke ("GetHurt");
	}

	void GetHurt(){
		life = life - wallDamage;
	}

	void Die(){
		
		Vector3 pos = this.transform.position;
		pos.y = -2.5f;		
		 	
		Instantiate(dyingWolf,pos,this.transform.rotation);

		Destroy (this.gameObject);
	}
}
