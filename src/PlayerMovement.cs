using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
	public float speed;
	public GameObject leftButton, rightButton;
	public Animator legsAnimator;
	public Sprite legsSprite;
	public SpriteRenderer legsSpriteRenderer;
	public Transform bustTransform;
	int lowScreenPart;
	public int direction;
	bool leftTouched ;
	bool rightTouched ;
	public Image axeButton, pickaxeButton;
	public bool touchCut, touchMine;
	public Animator anim;
	public int delaySinceAttack;

	// Use this for initialization
	void Start()
	{
		direction = 1; // direction = 1 si on va vers la droite, direction = -1 si on va vers la gauche
	}

	void FixedUpdate()
	{
		delaySinceAttack++;
		bool moving = false;
		if (leftTouched || rightTouched)
		{
			moving = true;
		}
		
		if (leftTouched && rightTouched)
		{
			moving = false;
		}
		if(moving)
		{
			// Si on veut aller à gauche
			if (leftTouched)
			{
				transform.Translate(-speed, 0, 0); // Déplacement vers la gauche
				// On modifie l'orientation du buste
				Vector3 theScale = bustTransform.localScale;
				theScale.x = -10;
				bustTransform.localScale = theScale;
				direction = -1;
			}
			// Si on veut aller à droite
			else
			{
				transform.Translate(speed, 0, 0); // Déplacement vers la droite
				// On modifie l'orientation du buste
				Vector3 theScale = bustTransform.localScale;
				theScale.x = 10;
				bustTransform.localScale = theScale;
				direction = 1;
			}
			legsAnimator.enabled = true;
		}
		// Si on veut rester immobile
		else
		{
			legsAnimator.enabled = false;
			legsSpriteRenderer.sprite = legsSprite;
		}
	}

	// Update is called once per frame
	void Update()
	{
		bool treeNear = false;
		// On regarde si il y a un arbre dans le jeu
		GameObject[] trees = GameObject.FindGameObjectsWithTag("Tree");
		foreach(GameObject treeObject in trees)
		{
			TreeBehaviour tree = treeObject.GetComponent<TreeBehaviour>();
			// Si on récupère une position d'arbre proche
			if (tree.isNear)
			{
				treeNear = true;
			}
		}
		if(treeNear && delaySinceAttack >= 40)
		{
			touchCutOn();
		}
		else
		{
			touchCutOff();
		}
		if(!treeNear)
		{
			anim.SetBool("CuttingTree", false);
		}
		bool rockNear = false;
		// On regarde si il y a un rocher dans le jeu
		GameObject[] rocks = GameObject.FindGameObjectsWithTag("Rock");
		foreach(GameObject rockObject in rocks)
		{
			RockBehaviour rock = rockObject.GetComponent<RockBehaviour>();
			// Si on récupère une position de rocher proche
			if (rock.isNear)
			{
				rockNear = true;
			}
		}
		if(rockNear && delaySinceAttack >= 40)
		{
			touchMineOn();
		}
		else
		{
			touchMineOff();
		}
		if(!rockNear)
		{
			anim.SetBool("MiningRock", false);
		}
	}

	// Fonction déclenchée quand on appuie sur le bouton gauche
	public void LeftTouchedOn()
	{
		// On modifie le booléen si on a appuyé sur le bouton de gauche
		leftTouched = true;
	}

	// Fonction déclenchée quand on ne touche plus le bouton gauche
	public void LeftTouchedOff()
	{
		// On modifie le booléen si on a relaché le bouton de gauche
		leftTouched = false;
	}

	// Fonction déclenchée quand on appuie sur le bouton droit
	public void RightTouchedOn()
	{
		// On modifie le booléen si on a appuyé sur le bouton de droite
		rightTouched = true;
	}

	// Fonction déclenchée quand on ne touche plus le bouton droit
	public void RightTouchedOff()
	{
		// On modifie le booléen si on a relaché le bouton de droite
		rightTouched = false;
	}

	public void touchCutOn()
	{
		// On modifie le booléen si on a appuyé sur le bouton de la hache
		touchCut = true;
		anim.SetBool("CuttingTree", true);
	}

	public void touchCutOff()
	{
		// On modifie le booléen si on a relaché le bouton de la hache
		touchCut = false;
		anim.SetBool("CuttingTree", false);
	}

	public void touchMineOn()
	{
		// On modifie le booléen si on a appuyé sur le bouton de la pioche
		touchMine = true;
		anim.SetBool("MiningRock", true);
	}

	public void touchMineOff()
	{
		// On modifie le booléen si on a relaché le bouton de la pioche
		touchMine = false;
		anim.SetBool("MiningRock", false);
	}

	public void ResetAttackTime()
	{
		delaySinceAttack = 0;
	}
}
