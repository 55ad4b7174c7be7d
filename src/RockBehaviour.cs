using UnityEngine;

public class RockBehaviour : MonoBehaviour
{
	int iron;
	public int maxIron;
	GameObject player;
	PlayerMovement playerMov;
	public bool isNear;
	float mineTime;
	Ressources ressources;
	public float mineSpeed, initialMineSpeed;
	public Score score;
	public UpgradeScript upgrade;
	
	// Use this for initialization
	void Start()
	{
		score = GameObject.Find("Score").GetComponent<Score>();
		// On choisi aléatoirement une quantité de fer autour du maximum, donc entre -3 et +3
		maxIron = Mathf.RoundToInt(maxIron + Random.value * 3 - Random.value * 3);
		iron = maxIron;
		player = GameObject.Find("Player");
		playerMov = player.GetComponent<PlayerMovement>();
		mineTime = 0.0f;
		ressources = GameObject.Find("Ressources").GetComponent<Ressources>();
		upgrade = GameObject.Find("UpgradeUI").GetComponent<UpgradeScript>();
		mineSpeed = initialMineSpeed;
	}
	
	// Update is called once per frame
	void Update()
	{
		mineSpeed = initialMineSpeed / (upgrade.pickaxeLevel * 0.25f + 1);
		// Calcul de la distance en x entre le joueur et le rocher
		float x = transform.position.x - player.transform.position.x;
		// Si on va vers la droite et que le joueur est proche, ou inversement
		if ((playerMov.direction == 1 && x > (0.35) && x <= (1.35)) || (playerMov.direction == -1 && x < (-0.35) && x >= (-1.35)))
		{
			isNear = true;
		}
		else
		{
			isNear = false;
		}

		// si il n'y a plus de fer, le caillou disparait
		if (iron <= 0)
		{
			Destroy(gameObject, 0.0f);
		}
		// Si le joueur touche la pioche, qu'il est proche, qu'il appuie sur la pioche
		if (isNear && playerMov.touchMine)
		{
			getMined();
		}
		else
		{
			mineTime = 0.0f;
		}
	}

	public void getMined()
	{
		// Augmentation du temps de minage
		mineTime = mineTime + Time.deltaTime;
		// Si le temps de minage atteint la durée nécessaire
		if (mineTime >= mineSpeed)
		{
			// On reset le temps de minage
			mineTime -= mineSpeed;
			// On donne une unité de fer
			ressources.addIron(1);
			score.ironCollected++;
			iron--;
		}
	}
}
