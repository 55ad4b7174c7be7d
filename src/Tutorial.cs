/*
 * Shows an eleven-page tutorial once per install. On the first Update, if the player-prefs flag is
 * absent, it stores the flag, pauses the game, swaps the playing canvas and event system for the
 * tutorial ones, and loads page 0. StepUp and stepDown move within pages 0 to 10 and reload. Load
 * writes the counter, title and text, and picks the illustration.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tutorial : MonoBehaviour {

	public int step;

	public string[] title;
	public string[] explanation;
	public Sprite illustration_1;
	public Sprite illustration_2;
	public Sprite illustration_3;
	public Sprite illustration_4;
	public Sprite illustration_6;
	public Sprite illustration_7;
	public Sprite illustration_8;
	public Sprite illustration_9;

	public Text titleText;
	public Text explanationText;
	public Image image;
	public Pause pause;


	public GameObject playingUI;
	public GameObject tuto;

	private bool newplayer = true;
	// Use this for initialization
	void Start () {
		// Both arrays are indexed by step, so they must keep 11 entries to match the 0–10 clamp in
		// StepUp and stepDown.
		title = new string[11] { "WELCOME", "MOVING", "ATTACKING", "THE CAMPFIRE", "GETTING WOOD", "GETTING IRON", "BUILDING", "WALLS", "SPIKES", "UPGRADING", "LET'S GO !"};
		explanation = new string[11] {"Welcome to Tiny Survivor.\n\nYou're going to die soon, but you can still fight to survive a few minutes.\n\nHere is how.", "Use the arrows at the bottom left of your screen to move left and right.", "Press the attack button quickly to kill wolves and avoid being eaten.\n\nThe faster you tap, the better.", "Stay near the campfire to heal slowly.", "Move next to a tree and wait to collect wood.\n\nTrees can regenerate.", "Move next to a rock and wait to collect iron.", "Press the button representing a cube to build stuff. You can choose between :\n\n - An instant meal\n - A new campfire\n - A wall\n - Spikes", "The wall is a trap that blocks wolves, and hurts them.\n\nBe careful : it will block you too.", "Spikes don't block anybody, but can hurt a few wolves in a row.\n\nSet up a line of spikes for an efficient trap.", "Press the + button to upgrade your sword, axe, pickaxe, or even your own health.","It's time for you to fight !\n\nIf you want to see this tutorial again, just pause the game and look into the menu.\n\nGood Luck !"};
		newplayer = true;
	}
	void Update(){
		// newplayer limits the prefs check to the first Update.
		if (newplayer) {
			if (!PlayerPrefs.HasKey ("notNewPlayer")) {
				// The key is written at once, so later launches skip the automatic display even if
				// the tutorial is left unfinished.
				PlayerPrefs.SetInt ("notNewPlayer", 1);
				pause.PauseGame ();

				playingUI.GetComponent<Canvas> ().enabled = false;
				playingUI.GetComponent<EventSystem> ().enabled = false;
				tuto.GetComponent<Canvas> ().enabled = true;
				tuto.GetComponent<EventSystem> ().enabled = true;
				// Reset runs before Load so the automatic display always opens on page 0.
				Reset ();
				Load ();
			}
			newplayer = false;
		}
	}
	public void StepUp(){
		if (step < 10) {
			step = step + 1;
		}
		Load ();
	}

	public void stepDown(){
		if (step > 0) {
			step = step - 1;
		}
		Load ();
	}

	public void Reset(){
		step = 0;
	}

	public void Load(){
		// For example, step 3 shows "3 / 10" followed by "THE CAMPFIRE".
		titleText.text = step+" / 10\n"+title[step];
		explanationText.text = explanation[step];

		// Pages 0, 6 and 10 hide the image; every other page enables it and sets its sprite.
		if (step == 0 || step == 10 || step == 6) {
			image.enabled = false;
		} else {
			image.enabled = true;
			switch (step) {
			case 1:
				image.sprite = illustration_1;
				break;
			case 2:
				image.sprite = illustration_2;
				break;
			case 3:
				image.sprite = illustration_3;
				break;
			case 4:
				image.sprite = illustration_4;
				break;
			case 5:
				image.sprite = illustration_6;
				break;
			case 7:
				image.sprite = illustration_7;
				break;
			case 8:
				image.sprite = illustration_8;
				break;
			case 9:
				image.sprite = illustration_9;
				break;
			default:
				break;
			}
		}
	}
}
