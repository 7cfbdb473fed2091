/*
 * Runs one turn-based encounter against zombies or looters, reading and writing the MainPlayer
 * component on the object tagged "Player". Start rolls the camera, the group size and the enemy
 * health, then sets up the three bars, which Update refreshes every frame. Each Fight click calls
 * attack, which lowers enemy health and calls checkEnemyDeath, and then checkForDamage rolls the
 * enemy's hit on the player. A win either opens a reward popup, whose Okay button leaves through
 * Travel_Loader, or loads a level directly; a successful Run also leaves through Travel_Loader.
 */
using UnityEngine;
using System;

public class FightManager : MonoBehaviour {
	public GameObject camera1;
	public GameObject camera2;
	/// <summary>
	/// Group size from 1 to 3. It picks the sprite, enemy objects and health range in Start, the
	/// damage range in checkForDamage, and the kill count added on a win.
	/// </summary>
	private int howManyBaddies;
	private int whichCamera;

	public dfSprite typeOfAttackImage;

	public GameObject single1;
	public GameObject group1;
	public GameObject herd1;
	public GameObject single2;
	public GameObject group2;
	public GameObject herd2;
	public GameObject looter01;
	public GameObject groupLooter01;

	public dfProgressBar enemyHP;
	public dfProgressBar playerHP;
	public dfProgressBar playerArmor;
	private int enemyMaxHP;
	private int enemyCurrentHP;
	private string mainPlayerLastZone;
	private string mainPlayerFutureZone;
	private GameObject mainPlayer;

	public dfLabel fightStatusLabel;

	public dfTweenGroup fightStatusLabelTweenGroup;



	public dfPanel rewardPopupPanel;

	public dfLabel rewardDetails;

	/// <summary>
	/// Reward kind read by the LootOkayButton branch of OnClick: 0 for cash, 1 for supplies. The
	/// sheriff cash reward never assigns it, so it keeps its initial 0 there.
	/// </summary>
	int rewardType = 0;
	string rewardItem;

	int rewardItemAmount;

	public dfSprite rewardItemSprite;

	int rewardCash;

	int difference;


	public GameObject alertPopup;

	/// <summary>
	/// Set during a supplies reward. False means nothing fitted in the trunk, and OnClick then
	/// shows an alert instead of playing the bag sound.
	/// </summary>
	bool hasEnoughRoomToCarry = true;


	// Use this for initialization
	void Start () {
		mainPlayer = GameObject.FindGameObjectWithTag ("Player");
		mainPlayerLastZone = mainPlayer.GetComponent<MainPlayer> ().getLastZone ();
		mainPlayerFutureZone = mainPlayer.GetComponent<MainPlayer> ().futureZone;
		alertPopup = GameObject.Find ("AlertPopup");

		// Integer Random.Range excludes its upper bound, so this yields 1 or 2.
		whichCamera = UnityEngine.Random.Range (1, 3);

		// Looter enemy objects are only activated under camera 2, so looter fights force it.
		if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) 
		{
			whichCamera = 2;
		}

		if (whichCamera == 1) {
			camera1.SetActive (true);
			camera2.SetActive (false);
		} else if (whichCamera == 2) {
			camera2.SetActive (true);
			camera1.SetActive (false);
		}

		howManyBaddies = UnityEngine.Random.Range (1, 4);

		// Sheriff reward fights always use the largest group, so the sheriff payout in
		// checkEnemyDeath always follows a three-enemy fight.
		if (mainPlayer.GetComponent<MainPlayer> ().sheriffReward == true) {
			howManyBaddies = 3;
		}
			
		switch (howManyBaddies) {

		case 1:
			if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {
				typeOfAttackImage.SpriteName = "SinglePpl";
			} else {
				typeOfAttackImage.SpriteName = "SingleZed";
			}

			if (whichCamera == 1) {
				single1.SetActive (true);
			} else if (whichCamera == 2) {
				if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {
					looter01.SetActive (true);
				} else {
					single2.SetActive (true);
				}


			}

			// Health is 10 to 25 for one enemy; groups get 20 to 35 and hordes 40 to 45.
			enemyCurrentHP = UnityEngine.Random.Range (10, 26);
			break;

		case 2:
			if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {
				typeOfAttackImage.SpriteName = "GroupPpl";
			} else {
				typeOfAttackImage.SpriteName = "GroupZed";
			}

			if (whichCamera == 1) {
				group1.SetActive (true);
			} else if (whichCamera == 2) {
				if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {
					groupLooter01.SetActive (true);
				} else {
					group2.SetActive (true);
				}
			}

			enemyCurrentHP = UnityEngine.Random.Range (20, 36);
			break;

		case 3:

			if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {
				typeOfAttackImage.SpriteName = "GangPpl";
			} else {
				typeOfAttackImage.SpriteName = "HordeZed";
			}


			if (whichCamera == 1) {
				herd1.SetActive (true);
			} else if (whichCamera == 2) {
				if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {
					groupLooter01.SetActive (true);
				} else {
					herd2.SetActive (true);
				}
			}

			enemyCurrentHP = UnityEngine.Random.Range (40, 46);


			break;


		}

		// The first roll becomes the bar maximum, so the bar starts full and empties as attack
		// subtracts damage.
		enemyMaxHP = enemyCurrentHP;

		enemyHP.MaxValue = enemyMaxHP;
		enemyHP.MinValue = 0;
		enemyHP.Value = enemyCurrentHP;

		//player stuffs
		playerHP.MaxValue = mainPlayer.GetComponent<MainPlayer> ().max_health;
		playerHP.MinValue = 0;
		playerHP.Value = mainPlayer.GetComponent<MainPlayer> ().health;

		playerArmor.MaxValue = mainPlayer.GetComponent<MainPlayer> ().max_armor;
		playerArmor.MinValue = 0;
		playerArmor.Value = mainPlayer.GetComponent<MainPlayer> ().armor;
	}
	
	// Update is called once per frame
	void Update () {

		// Pushes the current numbers into the bars every frame, so attack and checkForDamage only
		// need to change the values.
		enemyHP.Value = enemyCurrentHP;

		playerHP.Value = mainPlayer.GetComponent<MainPlayer> ().health;

		playerArmor.Value = mainPlayer.GetComponent<MainPlayer> ().armor;
	}

	/// <summary>
	/// Called by attack after each hit. At zero or below it adds the kills to the counter for the
	/// enemy type, clears the looter flag and sets wonAttack, then picks the exit. A detour fight
	/// with a pending reward shows the popup, a detour without one loads levelToTransferToWhenDone,
	/// and any other fight loads the zone captured in Start.
	/// </summary>
	void checkEnemyDeath()
	{
		if (enemyCurrentHP <= 0) {


			if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {
				mainPlayer.GetComponent<MainPlayer> ().lootersKilled += howManyBaddies;
				mainPlayer.GetComponent<MainPlayer> ().isLooterFight = false;
			} else {
				mainPlayer.GetComponent<MainPlayer> ().zombiesKilled += howManyBaddies;
			}

			mainPlayer.GetComponent<MainPlayer> ().wonAttack = true;


			//this is the check of the detour
			if (mainPlayer.GetComponent<MainPlayer> ().transferedInFromDetour == true) {

				//this is the check of buying loot after attack or not
				if (mainPlayer.GetComponent<MainPlayer> ().futureRewardAfterFight == true) {

					rewardPopupPanel.IsVisible = true;

					//this is for the sheriff boss reward
					if (mainPlayer.GetComponent<MainPlayer> ().sheriffReward == true) {
						// Cash from 400 to 799 is added to the player at once; the popup only
						// reports it.
						rewardCash = UnityEngine.Random.Range (400, 800);
						rewardDetails.Text = "$" + rewardCash.ToString ();
						rewardItemSprite.SpriteName = "CashCard";

						mainPlayer.GetComponent<MainPlayer> ().cash += rewardCash;

					} else {

						//for all the other rewards
						rewardType = UnityEngine.Random.Range (0, 2);

						// rewardType was drawn as 0 or 1 just above: 0 pays cash at once, 1 gives
						// a random supply item.
						switch (rewardType) {

						case 0:
							rewardCash = UnityEngine.Random.Range (100, 200);
							rewardDetails.Text = "$" + rewardCash.ToString ();

							rewardItemSprite.SpriteName = "CashCard";

							mainPlayer.GetComponent<MainPlayer> ().cash += rewardCash;

							break;


						case 1:

							// Picks an item index from 0 to 7, one per case below.
							int whichItem = UnityEngine.Random.Range (0, 8);

							// The amount runs from 1 to 10 and is trimmed below to the free trunk
							// space.
							rewardItemAmount = UnityEngine.Random.Range (1, 11);

						

							//see if any of the prize would not fit, if not add it all to supply
							if (mainPlayer.GetComponent<MainPlayer> ().cars.trunkSpaceUsed + rewardItemAmount <= mainPlayer.GetComponent<MainPlayer> ().cars.trunkSpace) {
								hasEnoughRoomToCarry = true;
							}

							//find out how many do fit into the trunk and add only that many
							else {
								// The two steps reduce to trunkSpace minus trunkSpaceUsed. With
								// trunkSpace 20, 15 used and an amount of 10, the sum is 25 and
								// the overflow is 5, so 10 minus 5 leaves 5 items granted.
								int howManyWillFit = mainPlayer.GetComponent<MainPlayer> ().cars.trunkSpaceUsed + rewardItemAmount;

								difference = howManyWillFit - mainPlayer.GetComponent<MainPlayer> ().cars.trunkSpace;
								difference = rewardItemAmount - difference;

								//no room left
								if (difference <= 0) {
									// A full trunk grants zero items, but the popup is still
									// shown.
									hasEnoughRoomToCarry = false;
									rewardItemAmount = 0;
								} else {
									hasEnoughRoomToCarry = true;

									rewardItemAmount = difference;
								}
			
							}


							// Each index names one inventory field, and the trimmed amount is
							// added to it.
							switch (whichItem) {

							case 0:
								rewardItem = "Food";
								rewardItemSprite.SpriteName = "Food1";

								mainPlayer.GetComponent<MainPlayer> ().invFood += rewardItemAmount;
								break;

							case 1:
								rewardItem = "Water";
								rewardItemSprite.SpriteName = "Water3";

								mainPlayer.GetComponent<MainPlayer> ().invWater += rewardItemAmount;
								break;
							
							case 2:
								rewardItem = "Gas";
								rewardItemSprite.SpriteName = "Gas1";

								mainPlayer.GetComponent<MainPlayer> ().invGas += rewardItemAmount;
								break;

							case 3:
								rewardItem = "Ammo";
								rewardItemSprite.SpriteName = "Ammo1";

								mainPlayer.GetComponent<MainPlayer> ().invAmmo += rewardItemAmount;
								break;

							case 4:
								rewardItem = "Luxories";
								rewardItemSprite.SpriteName = "Luxe1";

								mainPlayer.GetComponent<MainPlayer> ().invLux += rewardItemAmount;
								break;

							case 5:
								rewardItem = "Medicine";
								rewardItemSprite.SpriteName = "Meds1";

								mainPlayer.GetComponent<MainPlayer> ().invMeds += rewardItemAmount;
								break;

							case 6:
								rewardItem = "Vice";
								rewardItemSprite.SpriteName = "Vices1";

								mainPlayer.GetComponent<MainPlayer> ().invVices += rewardItemAmount;
								break;

							case 7:
								rewardItem = "Weapon";
								rewardItemSprite.SpriteName = "Guns1";

								mainPlayer.GetComponent<MainPlayer> ().invWeapons += rewardItemAmount;
								break;

							}

							rewardDetails.Text = "+ " + rewardItemAmount;
							break;

						}
					}

					// The popup stays modal until LootOkayButton in OnClick pops it and leaves the
					// scene.
					dfGUIManager.PushModal (rewardPopupPanel);
				}

				//else just go back to where you were before
				else {
					// Clearing both flags keeps the next arrival from being treated as a detour
					// again.
					mainPlayer.GetComponent<MainPlayer> ().futureRewardAfterFight = false;
					mainPlayer.GetComponent<MainPlayer> ().transferedInFromDetour = false;
					Application.LoadLevelAsync (mainPlayer.GetComponent<MainPlayer> ().levelToTransferToWhenDone);
				}
			} else {

				//go to next zone
				Application.LoadLevelAsync (mainPlayerFutureZone);

			}
		}
	}


	/// <summary>
	/// Handles this scene's buttons by control name; every click plays a tick first.
	/// </summary>
	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent) 
	{

		mainPlayer.GetComponent<MainPlayer> ().playTick ();


		if (control.name == "LootOkayButton") {

			//make sure that the reward after fight check in the mainPlayer object is gone so he does not detour by himself
			mainPlayer.GetComponent<MainPlayer> ().futureRewardAfterFight = false;
			mainPlayer.GetComponent<MainPlayer> ().transferedInFromDetour = false;

			//sometimes rewards are instant with no input from player
			if (rewardType == 0) {
				
				// The cash was already added in checkEnemyDeath, so only a sound is played here.
				mainPlayer.GetComponent<MainPlayer> ().playBuySound ();

			} else if (rewardType == 1) {

				if (hasEnoughRoomToCarry == true) {
					mainPlayer.GetComponent<MainPlayer> ().playBagSound ();
				} else {

					alertPopup.GetComponent<AlertPopupManager> ().displayMessage ("You have no room to carry in your trunk to carry the extra supplies.", "Okay", 0);
				
				}

			}
				
			rewardPopupPanel.IsVisible = false;
			dfGUIManager.PopModal ();

			//here I am setting the FutureZone to the level where your were when you got in the detour then loading the scene
			mainPlayer.GetComponent<MainPlayer> ().setFutureZone (mainPlayer.GetComponent<MainPlayer> ().levelToTransferToWhenDone);


			Application.LoadLevelAsync ("Travel_Loader");
		}


		if (control.name == "FightButton") {

			// The player hits first; checkForDamage(false) then rolls the enemy's hit, with a
			// chance to dodge.
			attack ();
			checkForDamage (false);

		}

		if (control.name == "RunButton") {

			// Yields values 1 to 6; the escape succeeds on 1, 3, 4 or 6, four chances in six.
			int randOut = UnityEngine.Random.Range (1, 7);

			if (randOut == 0 || randOut == 4 || randOut == 1 || randOut == 3 || randOut == 6) {

				//if this is a looter fight and you run away this ensures it's set to false for the next looter encouner
				//just in case he gets on the detour after a looter run away
				if (mainPlayer.GetComponent<MainPlayer> ().isLooterFight == true) {

					mainPlayer.GetComponent<MainPlayer> ().isLooterFight = false;

				}


				//detour in play
				if (mainPlayer.GetComponent<MainPlayer> ().transferedInFromDetour == true) {

					mainPlayer.GetComponent<MainPlayer> ().setFutureZone (mainPlayer.GetComponent<MainPlayer> ().levelToTransferToWhenDone);
					mainPlayer.GetComponent<MainPlayer> ().futureRewardAfterFight = false;
					mainPlayer.GetComponent<MainPlayer> ().transferedInFromDetour = false;

					mainPlayer.GetComponent<MainPlayer> ().escapedAttack = true;

					Application.LoadLevelAsync ("Travel_Loader");

				} 

				//no detour, going back to the last zone
				else {

					mainPlayer.GetComponent<MainPlayer> ().escapedAttack = true;

					// Without a detour the player is sent back to the last zone read in Start.
					mainPlayer.GetComponent<MainPlayer> ().setFutureZone (mainPlayerLastZone);

					Application.LoadLevelAsync ("Travel_Loader");

				}

			} else {

				fightStatusLabel.Text = "You could not out run them, fight or run again!";

				fightStatusLabelTweenGroup.Play ();

				// A failed escape costs a turn: the enemy hits with no dodge roll.
				checkForDamage (true);

			}



		}

	}

	/// <summary>
	/// Damage is the sum of strength, clanGuns and clanTotal, read fresh each turn. With strength
	/// 4, clanGuns 2 and clanTotal 3 the hit is 9, or 12 on a critical.
	/// </summary>
	void attack()
	{
	
		int strengthCalc = mainPlayer.GetComponent<MainPlayer> ().strength;
		int clanTotalCalc = mainPlayer.GetComponent<MainPlayer> ().clanTotal;
		int clanGunsCalc = mainPlayer.GetComponent<MainPlayer> ().clanGuns;


		int playerTotalDamage = strengthCalc + clanGunsCalc + clanTotalCalc;

		//Critical hit, 1 in ten
		if (UnityEngine.Random.Range (1, 11) == 2) {
			// A roll of 1 to 10 equals 2 one time in ten.
			playerTotalDamage += 3;
			fightStatusLabel.Text = "You dealt a critical hit!";
			fightStatusLabelTweenGroup.Play ();

		}


		mainPlayer.GetComponent<MainPlayer> ().playGunShot ();

		enemyCurrentHP -=  playerTotalDamage;

		checkEnemyDeath ();
	}

	/// <summary>
	/// Rolls the enemy's counterattack. With runningAway false there is a 1 in 5 dodge; when
	/// running away the hit always lands. Damage goes to armor first and any overflow to health,
	/// after which MainPlayer.checkPlayerDead is called.
	/// </summary>
	void checkForDamage(bool runningAway)
	{

		bool didNotTakeDamage = false;

		if (runningAway == false) {
			int dodgeChance = UnityEngine.Random.Range (1, 6);

			if (dodgeChance == 2) {
				didNotTakeDamage = true;
			} else {
				didNotTakeDamage = false;
			}

		} else if (runningAway == true) {

			didNotTakeDamage = false;

		}

		if (didNotTakeDamage == false) {

			int baseDamage = 0;

			// Base damage is 1 to 3 for one enemy, 3 to 5 for a group, and 5 to 11 for a horde.
			switch (howManyBaddies) {

			case 1:
				baseDamage = UnityEngine.Random.Range (1, 4);

				break;

			case 2:
				baseDamage = UnityEngine.Random.Range (3, 6);

				break;

			case 3:
				baseDamage = UnityEngine.Random.Range (5, 12);

				break;

			}

			int playerArmor = mainPlayer.GetComponent<MainPlayer> ().armor;

			//armor not equal to 0
			if (playerArmor > 0) {

				//armor damage too much remainder
				if (playerArmor - baseDamage < 0) {
					// With armor 2 and damage 5 the remainder is -3, so armor drops to 0 and
					// health loses 3.
					int remainder = playerArmor - baseDamage;
					mainPlayer.GetComponent<MainPlayer> ().armor = 0;

					//damage health with remainder number
					mainPlayer.GetComponent<MainPlayer> ().health -= Mathf.Abs (remainder);

					mainPlayer.GetComponent<MainPlayer> ().checkPlayerDead ();

				}

				//armor damage not enough remainder
				else {
					// Armor equal to the damage lands here, so armor 5 against damage 5 leaves
					// armor 0 and health untouched.
					mainPlayer.GetComponent<MainPlayer> ().armor -= baseDamage;
				}



			} else {
				mainPlayer.GetComponent<MainPlayer> ().health -= baseDamage;

				mainPlayer.GetComponent<MainPlayer> ().checkPlayerDead ();

			}

		} else {
			
			fightStatusLabel.Text = "You dodged!";
			fightStatusLabelTweenGroup.Play ();
			Debug.Log ("Avoided damage!");
		}

	}


}
