/*
 * Drives the upgrade menu for sword, axe, pickaxe and fire. Open recomputes each item's wood and
 * iron cost from a base price grown by inflationRate per level already bought. It writes the costs
 * and next-level percentages into the UI, and disables buttons the player cannot afford from the
 * shared resource store. Each Upgrade method raises one level and deducts the costs Open last
 * computed, so Open must run before any purchase. The tree reads axeLevel for its cut speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeScript : MonoBehaviour
{

	/// <summary>
	/// Rows are sword, axe, pickaxe and fire; column 0 is wood and column 1 is iron.
	/// </summary>
	public int[,] prices;
	public int[,] newprices;
	public float inflationRate;
	public Text swordWood;
	public Text swordIron; 
	public Text swordDescription;
	public Text axeWood;
	public Text axeIron;
	public Text axeDescription;
	public Text pickaxeWood;
	public Text pickaxeIron;
	public Text pickaxeDescription;
	public GameObject swordButton;
	public GameObject axeButton;
	public GameObject pickaxeButton;
	public GameObject fireButton;
	public Text fireWood;
	public Text fireIron;
	public Text fireDescription;
	public Ressources ressources;
	public int swordLevel;
	public int axeLevel;
	public int pickaxeLevel;
	public int fireLevel;
	public SpriteRenderer swordSprite;
	public Sprite sword_1;
	public Sprite sword_2;
	public Sprite sword_3;
	public Sprite sword_4;


	// Use this for initialization
	void Start ()
	{
		// These are the level-0 costs; for example, the sword costs 3 wood and 7 iron.
		prices = new int[4, 2] {{3, 7}, {5, 5}, {5, 5}, {6, 4}};
		swordLevel = 0;
		axeLevel = 0;
		pickaxeLevel = 0;
		fireLevel = 0;


	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void Open(){
		
			// Cost is round(base × inflationRate^level); for example, with inflationRate 1.5 at
			// axe level 2, wood is 5 × 2.25 = 11.25, which gives 11.
			newprices = new int[,]{ 
			{Mathf.RoundToInt (prices [0, 0] * Mathf.Pow (inflationRate, swordLevel)), Mathf.RoundToInt (prices [0, 1] * Mathf.Pow (inflationRate, swordLevel))},
			{Mathf.RoundToInt (prices [1, 0] * Mathf.Pow (inflationRate, axeLevel)), Mathf.RoundToInt (prices [1, 1] * Mathf.Pow (inflationRate, axeLevel))},
			{Mathf.RoundToInt (prices [2, 0] * Mathf.Pow (inflationRate, pickaxeLevel)), Mathf.RoundToInt (prices [2, 1] * Mathf.Pow (inflationRate, pickaxeLevel))},
			{Mathf.RoundToInt (prices [3, 0] * Mathf.Pow (inflationRate, fireLevel)), Mathf.RoundToInt (prices [3, 1] * Mathf.Pow (inflationRate, fireLevel))}};

		//on remet les boutons cliquables à 0
		swordButton.GetComponent<Button> ().interactable = true;
		axeButton.GetComponent<Button> ().interactable = true;
		pickaxeButton.GetComponent<Button> ().interactable = true;
		fireButton.GetComponent<Button> ().interactable = true;

		//On met dans les cases les valeurs des upgrades et on affiche les infos
		swordWood.text = newprices [0, 0].ToString ();
		swordIron.text = newprices [0, 1].ToString ();
		axeWood.text = newprices [1, 0].ToString ();
		axeIron.text = newprices [1, 1].ToString ();
		pickaxeWood.text = newprices [2, 0].ToString ();
		pickaxeIron.text = newprices [2, 1].ToString ();
		fireWood.text = newprices [3, 0].ToString();
		fireIron.text = newprices [3, 1].ToString();
		// Shows the value after the next upgrade: 125% at level 0, plus 25 points per level.
		swordDescription.text = (swordLevel * 25 + 125).ToString() + " % damage";
		axeDescription.text = (axeLevel * 25 + 125).ToString() + " % speed";
		pickaxeDescription.text = (pickaxeLevel * 25 + 125).ToString() + " % speed";
		fireDescription.text = (fireLevel * 25 + 125).ToString() + " % max";

		//check si le joueur assez de ressources
		if (newprices [0, 0] > ressources.wood || newprices [0, 1] > ressources.iron) {
			// Either resource falling short is enough to disable the button.
			swordButton.GetComponent<Button> ().interactable = false;
		}
		if (newprices [1, 0] > ressources.wood || newprices [1, 1] > ressources.iron) {
			axeButton.GetComponent<Button> ().interactable = false;
		}
		if (newprices [2, 0] > ressources.wood || newprices [2, 1] > ressources.iron) {
			pickaxeButton.GetComponent<Button> ().interactable = false;
		}
		if (newprices [3, 0] > ressources.wood || newprices [3, 1] > ressources.iron) {
			fireButton.GetComponent<Button> ().interactable = false;
		}
	}

	//upgrades
	public void UpgradeSword ()
	{

		swordLevel++;
		// The switch runs after the increment, so buying level 1 shows sword_1, and levels above 4
		// keep the last sprite.
		switch (swordLevel) {
		case 1:
			swordSprite.sprite = sword_1;
			break;
		case 2:
			swordSprite.sprite = sword_2;
			break;
		case 3:
			swordSprite.sprite = sword_3;
			break;
		case 4:
			swordSprite.sprite = sword_4;
			break;
		default:
			break;
		}
		// Deducts the prices cached by Open, not freshly computed ones.
		ressources.wood = ressources.wood - newprices [0, 0];
		ressources.iron = ressources.iron - newprices [0, 1];

	}
	public void UpgradeAxe ()
	{
		
		axeLevel++;
		ressources.wood = ressources.wood - newprices [1, 0];
		ressources.iron = ressources.iron - newprices [1, 1];
	}
	public void UpgradePickaxe ()
	{
		
		pickaxeLevel++;
		ressources.wood = ressources.wood - newprices [2, 0];
		ressources.iron = ressources.iron - newprices [2, 1];
	}
	public void UpgradeFire ()
	{
		
		fireLevel++;
		ressources.wood = ressources.wood - newprices [3, 0];
		ressources.iron = ressources.iron - newprices [3, 1];
	}
}
