using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
	public float gameTime;
	public Text timeCounter;
	public int wolfKilled;
	public int woodCollected;
	public int ironCollected;
	public GameObject playingUI, thisUI;
	public AdScript ads;
	public Text details, scoreText, bestText;
	public Pause pause;
	public AudioSource playerAudio;
	public AudioClip horrorSound;
	public GPG gpgService;
	public PlaySound swordAudio;

	// Use this for initialization
	void Start ()
	{
		InvokeRepeating("TimeUp", 1f, 1f); // On commence le temps à l'initialisation du jeu, la fonction démarrera après...
		thisUI.GetComponent<Canvas>().enabled = false; // On désactive le menu de la fin
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void TimeUp()
	{
		// InvokeRepeating permet de créer un timer qui comptera les secondes en fonction de gameTime
		gameTime++; // On incrémente le temps écoulé depuis le début
		timeCounter.text = string.Format("{0:00}"+ " : " + "{1:00}", (gameTime-gameTime%60)/60, gameTime%60); // On formate l'affichage
	}

	public void EndGame()
	{
		// On met en pause le jeu
		pause.PauseGame();
		
		// On change de menu entre celui du jeu et de la fin
		playingUI.GetComponent<Canvas>().enabled = false;
		playingUI.GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = false;
		thisUI.GetComponent<Canvas>().enabled = true;
		thisUI.GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = true;

		// Le monstre est supprimé, on n'entend plus son son
		GameObject[] wolves = GameObject.FindGameObjectsWithTag("Wolf");
		foreach(GameObject wolfObject in wolves)
		{
			AudioSource audio = wolfObject.GetComponent<AudioSource>();
			audio.enabled = false;
		}
		
		playerAudio.PlayOneShot(horrorSound, 6f); // Son d'horreur à la fin
		swordAudio.startPlay = false; // On n'entend plus le son de l'épée

		swordAudio.enabled = false;

		// Affichage des statistiques de jeu
		details.text = string.Format("{0:00}" + ":" + "{1:00}", (gameTime - gameTime % 60) / 60, gameTime % 60) + "\n" + wolfKilled + "\n" + woodCollected + "\n" + ironCollected;
		// Récupération du meilleur score
		int best = getBest();
		int score = 10 * Mathf.RoundToInt(gameTime) + 15 * woodCollected + 15 * ironCollected + 60 * wolfKilled;
		scoreText.text += score;
		// Comparaison pour déterminer si le nouveau score est le meilleur
		if(score > best)
		{
			best = score;
		}
		bestText.text += best;
		storeBest(best);

		gpgService.PostScore(best);
		gpgService.IncrementAchievements(wolfKilled, woodCollected, ironCollected, gameTime, score);
	}

	int getBest()
	{
		// Si on a bien les clés du fichier de sauvegarde
		if (PlayerPrefs.HasKey("best") && PlayerPrefs.HasKey("hash"))
		{
			// Extraction de la valeur du score
			int best = PlayerPrefs.GetInt("best");
			// Extraction de la valeur du hash
			int bestHash = PlayerPrefs.GetInt("hash");
			// Construction d'une chaine de caractère unique à partir de la valeur du score
			string bestString = "QywqoovoLo" + (best * 7 + 3).ToString() + "9ncA1qVjud";

			// Test d'égalité des hash : identique si pas de modification du fichier de sauvegarde
			int hash = bestString.GetHashCode();
			// Si fichier non modifié
			if (bestHash == hash)
			{
				return best;
			}
			return 0;
		}
		return 0;
	}

	void storeBest(int best)
	{
		// Construction d'une chaine de caractère unique à partir de la valeur du score
		string bestString = "QywqoovoLo" + (best * 7 + 3).ToString() + "9ncA1qVjud";
		// Calcul du hashcode de cette chaine
		int bestHash = bestString.GetHashCode();

		// Ecriture du hashcode et du meilleur score
		PlayerPrefs.SetInt("best", best);
		PlayerPrefs.SetInt("hash", bestHash);
		// On sauvegarde les données
		PlayerPrefs.Save();
	}

	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		ads.HideClassic();
		ads.ShowSmart();
		Time.timeScale = 1;
	}
}
