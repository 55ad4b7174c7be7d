/*
 * Pausing freezes Time.timeScale and swaps the small and classic ads. The game also pauses when
 * the app goes to the background, switching from the playing UI to the pause UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Pause : MonoBehaviour 
{
	public bool inPause;
	public AdScript ads;
	public GameObject pauseUI, playUI;

	void Start()
	{
		inPause = false;
	}

	// Pour mettre en pause automatiquement lors d'un retour au programme dans le jeu
	void OnApplicationPause(bool state)
	{
		// Skipped when already paused, so the UI swap and the ad calls are not repeated.
		if (state && !inPause)
		{
			PauseGame();
			playUI.GetComponent<Canvas>().enabled = false;
			playUI.GetComponent<EventSystem>().enabled = false;
			pauseUI.GetComponent<Canvas>().enabled = true;
			pauseUI.GetComponent<EventSystem>().enabled = true;
		}
	}

	public void PlayGame()
	{
		inPause = false;
		Time.timeScale = 1;
		ads.ShowSmart();
		ads.HideClassic();
	}

	public void PauseGame()
	{
		inPause = true;
		ads.HideSmart();
		ads.ShowClasic();
		Time.timeScale = 0;
	}
}
