using UnityEngine;
using UnityEngine.UI;

public class DisplayScore : MonoBehaviour 
{
	public Text bestText;
	// Use this for initialization
	void Start()
	{
		int best = getBest();
		bestText.text += best;
	}
	
	// Update is called once per frame
	void Update()
	{
		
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
}
