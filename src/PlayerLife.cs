using UnityEngine;
using UnityEngine.UI;

public class PlayerLife : MonoBehaviour
{
	public float maxLife, initialMaxLife;
	public float life;
	public bool isNearFire;
	public float healPerSecond, initialHealPerSecond;
	public UpgradeScript upgrade;
	public Slider lifeBar;
	public Score score;
	float delay;
	bool gameOver;
	// Use this for initialization
	void Start()
	{
		gameOver = false;
		// Le joueur n'est pas proche de feu
		isNearFire = false;
		maxLife = initialMaxLife;
		// On met à jout les informations sur la barre de vie
		lifeBar.maxValue = maxLife;
		life = maxLife;
		// On répète en boucle cette fonction :
		InvokeRepeating("CampFire", 1f, 1f);
		healPerSecond = initialHealPerSecond;
		delay = 0;
	}

	// Update is called once per frame
	void Update()
	{
		// Calcul de l'augmentation de la vie maximum
		maxLife = upgrade.fireLevel * 0.25f * initialMaxLife + initialMaxLife;
		// On met à jout les informations sur la barre de vie
		lifeBar.maxValue = maxLife;
		// Si le joueur n'a plus de point de vie et qu'il n'a pas déjà perdu
		if (life <= 0 && !gameOver)
		{
			// Si le delay n'est pas lancé
			if (delay == 0)
			{
				delay = Time.time;
			}
			// Si le delay n'est plus de 0 secondes
			else if (Time.time >= (delay + 0.1))
			{
				// On termine le jeu
				gameOver = true;
				score.EndGame();
			}
		}
		// La lumière du feu a un rayon
		isNearFire = false;
		// On regarde si il y a un feu dans le jeu
		GameObject[] fires = GameObject.FindGameObjectsWithTag("Fire");
		foreach(GameObject fireObject in fires)
		{
			// Si on récupère une position de feu proche
			Fire fire = fireObject.GetComponent<Fire>();
			if (fire.isNear)
			{
				// On peut déclencher la fonction de soin
				isNearFire = true;
			}
		}
		// On met à jout les informations sur la barre de vie
		lifeBar.value = life;
	}

	public void Heal(float amount)
	{
		// Si le soin dépasse la vie maximale
		if (amount > (maxLife - life))
		{
			life = maxLife;
		}
		// Si le soin ne dépasse pas la vie maximale
		else
		{
			life = life + amount;
		}
	}

	void CampFire()
	{
		// Si on est près du feu
		if (isNearFire)
		{
			Heal(healPerSecond);
		}
	}

	public void Loselife(int amount)
	{
		// On enleve de la vie au joueur
		life = life - amount;
	}
}
