using UnityEngine;

public class SceneSelector : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	public void LoadGame()
	{
		Application.LoadLevel("Game"); // Charge la scene de jeu
	}

	public void LoadMenu()
	{
		Application.LoadLevel("StartMenu"); // Charge la scene de menu
	}
}
