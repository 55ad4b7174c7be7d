/*
 * Runs the build menu. Start fills a price table, and Open uses it for both the labels and the
 * button states. The build and meal actions spend from the shared Ressources stock. Traps appear
 * ahead of the player on the side given by PlayerMovement.direction, at a fixed height for each
 * kind, and are parented under traps. Open needs Start to have run first, and the actions deduct
 * costs without checking stock.
 */
using UnityEngine;
using UnityEngine.UI;

public class Building : MonoBehaviour
{
	public int[,] prices;
	public PlayerLife playerHealth;
	public int mealEffect;
	public Text fireWood;
	public Text fireIron;
	public Text wallWood;
	public Text wallIron;
	public Text spikeWood;
	public Text spikeIron;
	public Text mealFood;
	public Ressources ressources;
	public GameObject mealButton, fireButton, wallButton, spikeButton, fire, wallTrap, spikeTrap, player, traps;
	public PlayerMovement playerMov;

	// Use this for initialization
	void Start()
	{
		// Rows are fire, wall, spikes and meal. Column 0 is wood (food for the meal row) and
		// column 1 is iron, so the meal's iron entry is never read.
		prices = new int[,] {{10, 0}, {8, 6}, {4, 3}, {5, 0}};
	}

	// Update is called once per frame
	void Update()
	{
	}

	/**
		Met à jour l'interface dans le bulding
	*/
	public void Open()
	{
		// Every button is re-enabled on each call, so one that became affordable since the last
		// opening comes back, and the checks below disable the rest. Example: with 9 wood, fire's
		// price of 10 is greater than 9, so its button ends up disabled.
		fireButton.GetComponent<Button>().interactable = true;
		wallButton.GetComponent<Button>().interactable = true;
		spikeButton.GetComponent<Button>().interactable = true;
		mealButton.GetComponent<Button>().interactable = true;
		fireWood.text = prices[0, 0].ToString();
		fireIron.text = prices[0, 1].ToString();
		wallWood.text = prices[1, 0].ToString();
		wallIron.text = prices[1, 1].ToString();
		spikeWood.text = prices[2, 0].ToString();
		spikeIron.text = prices[2, 1].ToString();
		mealFood.text = prices[3, 0].ToString();
		if(prices[0, 0] > ressources.wood || prices[0, 1] > ressources.iron)
		{
			fireButton.GetComponent<Button>().interactable = false;
		}
		if(prices[1, 0] > ressources.wood || prices[1, 1] > ressources.iron)
		{
			wallButton.GetComponent<Button>().interactable = false;
		}
		if(prices[2, 0] > ressources.wood || prices[2, 1] > ressources.iron)
		{
			spikeButton.GetComponent<Button>().interactable = false;
		}
		if(prices[3, 0] > ressources.food)
		{
			mealButton.GetComponent<Button>().interactable = false;
		}
	}

	public void buildFire()
	{
		// Fire and spikes are offset 0.5 from the player, and walls 1.0. A direction of 1 means
		// facing right, and any other value is treated as left.
		Vector3 position = new Vector3(player.transform.position.x, -1.91f, 0);
		if(playerMov.direction == 1)
		{
			position.x += 0.5f;
		}
		else
		{
			position.x -= 0.5f;
		}
		GameObject currentFire = Instantiate(fire, position, transform.rotation) as GameObject;
		currentFire.transform.parent = traps.transform;
		ressources.wood -= prices[0, 0];
		ressources.iron -= prices[0, 1];
	}

	public void buildSpikes()
	{
		Vector3 position = new Vector3(player.transform.position.x, -2.89f, 0);
		if(playerMov.direction == 1)
		{
			position.x += 0.5f;
		}
		else
		{
			position.x -= 0.5f;
		}
		GameObject currentSpikeTrap = Instantiate(spikeTrap, position, transform.rotation) as GameObject;
		currentSpikeTrap.transform.parent = traps.transform;
		ressources.wood -= prices[2, 0];
		ressources.iron -= prices[2, 1];
	}

	public void buildWall()
	{
		Vector3 position = new Vector3(player.transform.position.x, -2.135f, 0);
		if(playerMov.direction == 1)
		{
			position.x += 1.0f;
		}
		else
		{
			position.x -= 1.0f;
		}
		GameObject currentWall = Instantiate(wallTrap, position, transform.rotation) as GameObject;
		currentWall.transform.parent = traps.transform;
		// A wall built facing left gets an x scale of -10, mirroring it the way PlayerMovement
		// mirrors the bust. Facing right keeps the prefab's own scale.
		if(playerMov.direction == -1)
		{
			Vector3 scaling = currentWall.transform.localScale;
			scaling.x = -10;
			currentWall.transform.localScale = scaling;
		}
		ressources.wood -= prices[1, 0];
		ressources.iron -= prices[1, 1];
	}

	public void prepareMeal()
	{
		// Heal caps life at maxLife, so part of the meal can be wasted while its full food price
		// is still spent.
		playerHealth.Heal(mealEffect);
		ressources.food -= prices[3, 0];
	}
}
