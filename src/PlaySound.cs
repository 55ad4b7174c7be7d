using UnityEngine;

public class PlaySound : MonoBehaviour
{
	public AudioSource audio;
	public AudioClip clip;
	public bool startPlay;
	int delay = 0;
	public float gain;
	
	// Update is called once per frame
	void Update ()
	{
		if(startPlay)
		{
			delay++;
		}
		// On joue le son si on a dit qu'il fallait le jouer, et que 10 frames sont passées depuis l'appui sur le bouton
		if(startPlay && delay > 10)
		{
			audio.PlayOneShot(clip, gain);
			startPlay = false;
			delay = 0;
		}
	}
}
