using UnityEngine;


/// <summary>
/// Encounter scene for a fight with hostile humans; the group size rolled in Start sets both the
/// enemy's hit points and the damage it deals back.
/// </summary>
public class Human_Fight : MonoBehaviour
{
	protected GameObject touchedObject;
	RaycastHit hit;
	GameObject mainPlayer;
	string mainPlayerLastZone;

	public SpriteRenderer whatWeFoundSpriteRenderer;
	public Sprite singleHumanSprite;
	public Sprite herdHumanSprite;
	public Sprite groupHumanSprite;

	int humanType;
	int enemyHP;

	void Start()
	{
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
		mainPlayerLastZone = mainPlayer.GetComponent<MainPlayer>().getLastZone();
		//Switch the background track to a more suiting sound
		mainPlayer.GetComponent<MainPlayer>().playTrack(3);
		//what type of group have we found?
		humanType = Random.Range(1,4);
		// Random.Range with ints excludes the upper bound, so humanType is 1, 2 or 3 and one case
		// always runs; enemy HP comes out as 10-25, 30-55 or 100-175.
		switch(humanType)
		{
		case 1:
			whatWeFoundSpriteRenderer.sprite = singleHumanSprite;
			enemyHP = Random.Range(10,26);
			break;
		case 2:
			whatWeFoundSpriteRenderer.sprite = groupHumanSprite;
			enemyHP = Random.Range(30,56);
			break;
		case 3:
			whatWeFoundSpriteRenderer.sprite = herdHumanSprite;
			enemyHP = Random.Range(100,176);
			break;
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void attack()
	{
		int mainPlayerDamage = mainPlayer.GetComponent<MainPlayer>().strength; //strngth of player
		int clanDamage = mainPlayer.GetComponent<MainPlayer>().clanTotal; // theyre clan size
		int playerGuns = mainPlayer.GetComponent<MainPlayer>().clanGuns;
		// Damage adds strength, guns and clan size, so a strength of 5, 2 guns and a clan of 4
		// deal 11 per attack, or 14 on a critical.
		int totalDamage = mainPlayerDamage + playerGuns + clanDamage;
		//check for critical hit
		int criticalHit = Random.Range(1, 11);
		// The roll is 1-10, so exactly one value in ten gives the critical bonus.
		if(criticalHit == 2)
		{
			totalDamage += 3;
			Debug.Log("GOT A CRITICAL BLOW");
		}
		//got to play the sound at this point
		mainPlayer.GetComponent<MainPlayer>().playGunShot();
		enemyHP = enemyHP - totalDamage;
		//Are there any looted left?
		if(enemyHP <= 0)
		{
			//findLoot should be called prior to anythign else
			findLoot();
			Debug.Log("You killed the human");
			mainPlayer.GetComponent<MainPlayer>().wonAttack = true;
			// Returns to the zone saved at Start, so the fight always ends back where the player
			// came from.
			Application.LoadLevelAsync(mainPlayerLastZone);
		}
	}

	void findLoot()
	{
		// The roll is 1 or 2, so loot turns up half the time, worth 10-49 cash.
		int didWeFindingAnything = Random.Range(1,3);
		//Was this a lucky find?
		if(didWeFindingAnything == 1)
		{
			Debug.Log("YOU FOUND LOOT!");
			//Change based on what is being found
			mainPlayer.GetComponent<MainPlayer>().cash += Random.Range(10,50);
		}
	}

	// when a variable comes through false, we need to check for damage, if true we need to see if they ran away.
	void checkForDamage(bool runningAway)
	{
		bool avoidDamage = false;
		// if we're not running away, we've got a 1 in 5 chance of avoiding damage
		if(!runningAway)
		{
			int avoidingDamage = Random.Range(1,6);
			// The roll is 1-5 and only a 2 avoids the hit, so an attack that stays lands four
			// times in five.
			if(avoidingDamage == 2)
			{
				avoidDamage = true;
			}
			else
			{
				avoidDamage = false;
			}
		}
		else if(runningAway)
		{
			//you ran AWAY fool!
			avoidDamage = false;
		}
		//if we're not avoiding damage and we need to deal the damage
		//check how much damage they can dole out
		if(!avoidDamage)
		{
			int damageTaken = 0; // How much the humans attack
			switch(humanType)
			{
			case 1:
				// Hits are 1-3 for a single human, 3-5 for a group and 5-11 for a herd.
				damageTaken = Random.Range(1,4);
				break;
			case 2:
				damageTaken = Random.Range(3,6);
				break;
			case 3:
				damageTaken = Random.Range(5,12);
				break;
			}

			//check to see if the player has armor.
			int playerArmor = mainPlayer.GetComponent<MainPlayer>().armor;
			if(playerArmor > 0) //so if were greater than 0, we have armor
			{
				// Damage beyond the armor spills into health: 3 armor hit for 7 leaves 0 armor and
				// takes 4 health.
				if(playerArmor - damageTaken < 0) // to much damage so we need to carry the overflow to health
				{
					int negativeArmor = playerArmor - damageTaken;
					mainPlayer.GetComponent<MainPlayer>().armor = 0;
					mainPlayer.GetComponent<MainPlayer>().health -= Mathf.Abs(negativeArmor);
					mainPlayer.GetComponent<MainPlayer>().checkPlayerDead();
				}
				else // ok, so damage isn't more than the players currenat armor
				{
					mainPlayer.GetComponent<MainPlayer>().armor = mainPlayer.GetComponent<MainPlayer>().armor - damageTaken;
				}
			}
			else // no armor so just take away health
			{
				mainPlayer.GetComponent<MainPlayer>().health -= damageTaken;
				//check in with the player, see if they're dead? That would be so bad.
				mainPlayer.GetComponent<MainPlayer>().checkPlayerDead();
			}
		}
		else
		{
			Debug.Log("Avoided damage!");
		}
	}
}
