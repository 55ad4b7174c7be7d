using UnityEngine;

public class Parallax : MonoBehaviour
{
	public GameObject player;
	public float speed;
	public float watch;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// On calcule la position du joueur
		float playerX = player.transform.position.x;
		// On calcule notre position pour le joueur
		Vector3 newPos = transform.position;
		// La position du background avec parallaxe est la position du joueur multplié par l'inverse de la vitesse (valeur entre 0 et 1) du joueur
		newPos.x = playerX * (1f - speed);

		// On veut deplacer le background pour qu'il soit en face du joueur
		// Calcul du nombre de 6 nécessaire pour reculer ou plutôt avancer le background
		float deplacement = Mathf.Floor((newPos.x - playerX) / 6f);
		// Le 3 est l'offset pour avoir le background occupant entièrement l'écran
		newPos.x = newPos.x - 6 * deplacement - 3;
		watch = deplacement;
		transform.position = newPos;
	}
}
