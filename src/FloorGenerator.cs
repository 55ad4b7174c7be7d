using UnityEngine;

public class FloorGenerator : MonoBehaviour 
{
	// Variables permettant de savoir la taille du monde
	public int blocksLeft;
	public int blocksRight;
	public float blocksWide;

	public GameObject tile;
	public GameObject floor;
	public GameObject player;
	public int blocksPerSide;

	// Le facteur de chance d'avoir un arbre est réduit de 2 à chaque bloc généré sans arbre
	public float treeChance;
	float progressiveTreeChance;

	public float rockChance;
	float progressiveRockChance;

	public GameObject tree;
	public GameObject rock;
	public GameObject fire;

	// Use this for initialization
	void Start()
	{
		progressiveTreeChance = treeChance;
		progressiveRockChance = rockChance;

		// On calcule la taille du terrain disponible initialement
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		int screenBlockSize = screenHeight/10;
		blocksWide = screenWidth/screenBlockSize;

		blocksPerSide = Mathf.CeilToInt(blocksWide/2);

		// On crée le terrain à droite et à gauche
		DrawBlocks(-1, blocksPerSide + 5);
		DrawBlocks(1, blocksPerSide + 5);
	}
	
	// Update is called once per frame
	void Update()
	{
		// Si le joueur est sur la partie de terrain à droite
		if(player.transform.position.x > 0)
		{
			// Si on a pas suffisamment de terrains en avance, on rajoute un terrain à droite
			if(blocksRight - player.transform.position.x  < blocksPerSide + 5)
			{
				DrawBlocks(1, 1);
			}
		}
		// Si le joueur est sur la partie de terrain à gauche
		else if(player.transform.position.x < 0)
		{
			// Si on a pas suffisamment de terrains en avance, on rajoute un terrain à gauche
			if(blocksLeft + player.transform.position.x  < blocksPerSide + 5)
			{
				DrawBlocks(-1, 1);
			}
		}
	}
	
	void DrawBlocks(int side, int blockNumber)
	{
		// Pour chaque block que l'on doit rajouter
		for(int i = 0; i < blockNumber; i++)
		{
			int blocksTotal = 0;
			if (side == -1)
			{
				blocksTotal = (-1)*blocksLeft - 1;
				blocksLeft++;
			}
			if (side == 1)
			{
				blocksTotal = blocksRight + 1;
				blocksRight++;
			}
			Vector3 positionFloor = new Vector3(blocksTotal, 0f, 0f);
			// On crée un terrain
			GameObject currentFloor = Instantiate(tile, positionFloor, transform.rotation) as GameObject;
			// On le place dans la hierarchie
			currentFloor.transform.parent = floor.transform;
			if(blocksTotal == -2 || blocksTotal == 1)
			{
				Vector3 positionFire = new Vector3(blocksTotal, -1.91f, 0);
				Instantiate(fire, positionFire, transform.rotation);
			}
			else if((progressiveTreeChance * Random.value) <= 1.0f)
			{
				Vector3 positionTree = new Vector3(blocksTotal, -0.9f, 0);
				GameObject currentTree = Instantiate(tree, positionTree, transform.rotation) as GameObject;
				currentTree.transform.parent = floor.transform;
				progressiveTreeChance = treeChance;
			}
			else
			{
				progressiveTreeChance -= 2;
				if((progressiveRockChance * Random.value) <= 1.0f)
				{
					Vector3 positionRock = new Vector3(blocksTotal, -2.75f, 0);
					GameObject currentRock = Instantiate(rock, positionRock, transform.rotation) as GameObject;
					currentRock.transform.parent = floor.transform;
					progressiveRockChance = rockChance;
				}
				else
				{
					progressiveRockChance -= 2;
				}
			}
		}
		blocksWide = blocksLeft + blocksRight + 1;
	}
}
