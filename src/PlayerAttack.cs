using UnityEngine;
using UnityEngine.UI;

public class PlayerAttack : MonoBehaviour
{
	public GameObject button;
	public int x;
	int size;
	public Animator anim;
	public bool attacking;
	public float initialDamage;
	public int damage;
	public bool touchEvent;
	public UpgradeScript upgrade;

	// Use this for initialization
	void Start()
	{
		touchEvent = false;
		damage = Mathf.RoundToInt(initialDamage);
	}

	// Update is called once per frame
	void Update()
	{
		// Si on a effectué un appui sur le bouton correspondant, et que l'on ne faisait pas déjà cela avant
		if (touchEvent && !attacking)
		{
			// On déclenche le trigger pour démarrer l'attaque
			anim.SetTrigger("Attack");
			attacking = true;
			touchEvent = false;
		}
		else
		{
			attacking = false;
		}
		// Calcul de l'augmentation de l'attaque
		damage = Mathf.RoundToInt(upgrade.swordLevel * 0.25f * initialDamage + initialDamage);
	}

	public void Touch()
	{
		touchEvent = true;
	}
}
