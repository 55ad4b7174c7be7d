using UnityEngine;
using UnityEngine.UI;

public class ToggleSound : MonoBehaviour 
{
	public bool soundState;
	public Text buttonText;
	public AudioListener sound, farSound;
	// Use this for initialization
	void Start ()
	{
		// Si on a bien les clés du fichier de sauvegarde
		if (PlayerPrefs.HasKey("sound") && PlayerPrefs.GetInt("sound") == 0)
		{
			// On désactive le son
			ToggleOff();
		}
		else
		{
			// On active le son
			ToggleOn();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void ToggleOn()
	{
		sound.enabled = true;
		farSound.enabled = false;
		buttonText.text = "SOUND ON";
		soundState = true;
		UpdatePrefs(1);
	}

	public void ToggleOff()
	{
		sound.enabled = false;
		farSound.enabled = true;
		soundState = false;
		buttonText.text = "SOUND OFF";
		UpdatePrefs(0);
	}

	public void Toggle()
	{
		// Si le son joue
		if(soundState)
		{
			ToggleOff();
		}
		// Si le son ne joue pas
		else
		{
			ToggleOn();
		}
	}

	void UpdatePrefs(int value)
	{
		PlayerPrefs.SetInt("sound", value);
	}
}
