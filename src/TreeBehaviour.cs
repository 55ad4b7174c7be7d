/*
 * Runs a harvestable tree. Each frame it checks whether the player faces it within reach. While
 * the player holds the cut input, it accumulates time and yields one wood per cutSpeed seconds
 * into the shared resource store and score. Once emptied, it refills only after Generate, on a
 * repeating timer, has counted maxWood ticks.
 */
using UnityEngine;

public class TreeBehaviour : MonoBehaviour {

	private int wood;
	public int maxWood;
	private int virtualWood;
	private GameObject player;
	private PlayerMovement playerMov;
	public bool isNear;
	private float cutTime;
	private Ressources ressources;
	public float initialCutSpeed;
	public float cutSpeed;
	public float generationDelay;
	public SpriteRenderer sprite;
	public Sprite deadTreeSprite;
	public Sprite aliveTreeSprite;
	public Score score;
	public UpgradeScript upgrade;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
		score = GameObject.Find("Score").GetComponent<Score>();
		// Randomizes capacity by up to ±3 around the inspector value; for example, 10 with draws
		// 0.5 and 0.2 gives 10.9, rounded to 11.
		maxWood = Mathf.RoundToInt(maxWood + Random.value*3 - Random.value*3);
		wood = maxWood;
		virtualWood = 0;
		player = GameObject.Find("Player");
		playerMov = player.GetComponent<PlayerMovement>();
		cutTime = 0;
		ressources = GameObject.Find("Ressources").GetComponent<Ressources>();
		InvokeRepeating("Generate",0,generationDelay);
		upgrade = GameObject.Find("UpgradeUI").GetComponent<UpgradeScript>();
		cutSpeed = initialCutSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		// initialCutSpeed/(1 + 0.25*axeLevel) seconds per wood: level 2 gives two thirds of
		// initialCutSpeed.
		cutSpeed = initialCutSpeed/((upgrade.axeLevel)*0.25f+1);
		float delta = transform.position.x - player.transform.position.x;
		// Reach is 0.35 to 1.35 units on the side the player faces, and only while wood remains.
		if ((playerMov.direction == 1 && delta > 0.35 && delta <= 1.35 && wood > 0)
			||(playerMov.direction == -1 && delta < -0.35 && delta >= -1.35 && wood > 0)) {
			isNear = true;
		} else {
			isNear = false;
		}

		if(wood <= 0){
			sprite.sprite = deadTreeSprite;
		}
		if(wood >= maxWood){
			sprite.sprite = aliveTreeSprite;
		}

		if (isNear && playerMov.touchCut) {
			getCut();
		} else {
			// Stopping or leaving resets progress, so partial cutting time is not kept.
			cutTime = 0;
		}
	}

	public void getCut(){
		cutTime = cutTime + Time.deltaTime;
		if (cutTime >= cutSpeed) {
			// Subtracting instead of zeroing keeps the overflow, so a long frame carries leftover
			// time toward the next wood.
			cutTime = cutTime - cutSpeed;
			ressources.addWood(1);
			wood--;
			score.woodCollected++ ;
		}
	}

	public void Generate(){
		if (wood <= 0 && virtualWood < maxWood) {
			virtualWood++;
		}
		else if (virtualWood == maxWood) {
			wood = maxWood;
			virtualWood = 0;
		}
	}
}
