/*
 * Runs one random road encounter when the scene starts. Start picks a yes/no question, fills in a
 * needed item if the question asks for one, and shows it. OnClick reads the clicked button's name
 * and calls an answer handler. Each handler switches on the pickEvent index chosen in Start, so
 * the question order and the case numbers must stay in step. An outcome either changes
 * MainPlayer's cash, inventory, health or day and shows the info popup with loot icons, or sets
 * MainPlayer's fight flags and future zone. Every scene load here goes to Travel_Loader, either at
 * once or when the popup's okay button is pressed.
 */
using UnityEngine;

public class Random_Event : MonoBehaviour {
	
	private GameObject mainPlayer;
	private string mainPlayerLastZone;
	/// <summary>
	/// Zone the player was heading to. It is read from MainPlayer in Start, before any answer here
	/// calls setFutureZone("FightScene").
	/// </summary>
	private string futureZone;
	
	public dfPanel yesNoPanel, fightRunPanel, searchRunPanel;
	public dfLabel encounterLabel;
	
	/// <summary>
	/// Info popup shown after most answers. Its okay button is what loads Travel_Loader for those
	/// outcomes.
	/// </summary>
	public dfPanel 			infoPopupPanel;
	public dfLabel 			infoPopupPanelMessage;
	public dfTweenVector3 	infoPopupPanelTween;
	
	/// <summary>
	/// First of three loot slots, each a sprite, an amount label and a tween group. Single-reward
	/// outcomes use this slot. generateItems uses only the second slot for one item, the first two
	/// slots for two items, and all three slots for three.
	/// </summary>
	public dfSprite 		lootImage;
	public dfLabel 			lootAmount;
	public dfTweenGroup 	lootImageTweenGroup;
	
	public dfSprite 		lootImage02;
	public dfLabel 			lootAmount02;
	public dfTweenGroup 	lootImageTweenGroup02;
	
	public dfSprite 		lootImage03;
	public dfLabel 			lootAmount03;
	public dfTweenGroup 	lootImageTweenGroup03;
	
	public dfPanel			alertPopupPanel;
	public dfLabel			alertMessageLabel;
	
	
	
	
	/// <summary>
	/// Kind of encounter handled in Start. Start sets it to 0, the yes/no kind, which is the only
	/// case the switch there has.
	/// </summary>
	private int eventType;
	/// <summary>
	/// Index into yesNo_Encounters chosen in Start. Every answer handler switches on it, so case n
	/// always handles question n.
	/// </summary>
	private int pickEvent;
	/// <summary>
	/// Set only when the chosen question contains ITEM_HERE. Case 4 of the yes answer compares it
	/// by name to decide which stock to check.
	/// </summary>
	private string replacementItem;
	
	/// <summary>
	/// The order is part of the logic: a question's index is the case number its answers use. For
	/// example, index 7, the Sheriff, is case 7 in yesNoEvent_YESAnswer, and index 12 is handled in
	/// both answer methods.
	/// </summary>
	private string[] yesNo_Encounters = new string[]{"Zombies are attacking a house, you hear screams from inside, help them?",
													"You find a small settlement offering cheap supplies, check it out?",
													"A man is trying to signal your attention, stop and check it out?",
													"The undead are attacking a car, you can't see inside, check it out?",
													"You find a man in desperate need of ITEM_HERE, help him?",
													"You see what seems to be a make shift prison in the distance, but it's not on any of your maps, check it out?",
													"You find a crate marked MILITARY, open it?",
													"The local Sheriff asks for your help getting rid of an infestation, help him?",
													"You see a small, downed, aircraft in the middle of the woods, investigate?",
													"You hear a man shouting from a house, distract zombies for him while he barricades?",
													"You see a deer standing in a yard, take the shot?",
													"One of your members is ill? Use some Medicine on him?",
													"A massive pile of dead bodies is smoldering in the street, go around them?",
													"A serious rainstorm approaches, stay here for 1 day?",
													"A small group of survivors need help clearing out a mall, help them?",
													"You found a locked up general store, looks like is has not been looted, check it out?",
													"You find evidence of a rogue Military in the area. Investigate?",
													"You find a truck on fire, extinguish the flames?",
													"You see a news chopper in a field, search it for supplies?",
													"The section of highway you are on is littered with cars.  Do you want to search them? This might take all day."};

	
	/// <summary>
	/// Parallel to itemIconStringName: index i names the same item in both arrays. Both must keep the
	/// same length, because pickRandomItem picks an index of itemStringName for either array.
	/// </summary>
	private string[] itemStringName = new string[] {"food","water","gas","ammo","weapons","lux","vice","medicine"};
	private string[] itemIconStringName = new string[] {"Food1","Water1","Gas1","Ammo1","Guns1","Luxe1","Vices1","Meds1"};
	
	
	// Use this for initialization
	void Start () {
		// Needs an object tagged Player that carries MainPlayer; every handler in this class reads
		// or writes that component.
		mainPlayer 			= GameObject.FindGameObjectWithTag("Player");
		mainPlayerLastZone 	= mainPlayer.GetComponent<MainPlayer>().getLastZone();
		futureZone 			= mainPlayer.GetComponent<MainPlayer>().futureZone;
		// Keeps the original destination on MainPlayer. It is copied at start, so it holds the
		// zone from before any answer changes the future zone to FightScene.
		mainPlayer.GetComponent<MainPlayer>().levelToTransferToWhenDone = futureZone;
		
		eventType 			= 0;
		switch (eventType) 
		{
			case 0:
				
				yesNoPanel.IsVisible 		= true;
			
				// Random.Range with int bounds leaves out the upper bound, so this gives 0 to
				// Length-1, here 0..19.
				pickEvent 					= Random.Range(0,yesNo_Encounters.Length);
				//If the encounter you picked down there (Marked with ITEM_HERE) has that string in it
				if (yesNo_Encounters[pickEvent].Contains("ITEM_HERE"))
				{
					//Randomly select one of these items to replace it with in the question
					switch (Random.Range(0,4))
					{
						// Range(0,4) gives 0..3, so one of these four names is always chosen. Lux,
						// vice, ammo and weapons are never asked for.
						case 0:
							replacementItem = "food";
							break;
						case 1:
							replacementItem = "gas";
							break;
						case 2:
							replacementItem = "medicine";
							break;
						case 3:
							replacementItem = "water";
							break;
					}	
				}
				// For questions without the marker, Replace finds nothing and returns the text
				// unchanged, so the unset replacementItem is never inserted.
				encounterLabel.Text = yesNo_Encounters[pickEvent].Replace("ITEM_HERE",replacementItem);
				break;	
		}
		
		
		
	}
	
	/// <summary>
	/// The GUI calls this on clicks. Each test compares the clicked control's name, so renaming a
	/// button in the scene disconnects it from its handler.
	/// </summary>
	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent) {
		if (control.name == "InfoPopupOkayButton")
		{
			// Closing the info popup is the point where outcomes that only set fight flags
			// actually leave this scene.
			Application.LoadLevelAsync("Travel_Loader");
		}
			
		if (control.name == "YesButton")
		{
			yesNoEvent_YESAnswer();
		}
		
		if (control.name == "NoButton")
		{
			yesNoEvent_NOAnswer();
		}
		
		
		if (control.name == "FightButton")
		{
			fightRunEvent_YESAnswer();
		}
		
		if (control.name == "SearchButton")
		{
			searchRunEvent_YESAnswer();
		}
		
		
		if (control.name == "RunButton")
		{
			fightRunEvent_NOAnswer();
		}
		
		if (control.name == "AlertPopupOkayButton")
		{
			// Hides the alert and pops the GUI modal stack before the scene change, so no modal
			// state is left behind.
			alertPopupPanel.IsVisible = false;
			dfGUIManager.PopModal();
			Application.LoadLevelAsync("Travel_Loader");
		}
		
	}
	
	/// <summary>
	/// Applies the yes outcome of the question picked in Start. Cases 0, 7 and 9 set the detour
	/// flags and load Travel_Loader at once. Most other cases change MainPlayer and show the info
	/// popup, leaving the scene change to its okay button. Case 1 opens a market instead.
	/// </summary>
	void yesNoEvent_YESAnswer()
	{
		switch (pickEvent)
		{
			//People being Attacked
			case 0:
				// Fight detour with a reward afterwards. Unlike the popup outcomes, the loader is
				// started right away.
				mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
				mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
				mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
				mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= true;
				mainPlayer.GetComponent<MainPlayer>().sheriffReward					= false;
								
				Application.LoadLevelAsync("Travel_Loader");
				break;
			//New Market to visit
			case 1:
				mainPlayer.GetComponent<MainPlayer>().newMarketFromDetour			= true;
				
				// The market is generated first and then opened, both on the player object. No
				// scene load or popup happens here.
				mainPlayer.GetComponent<OpenMarket>().generateNewMarket();
				mainPlayer.GetComponent<OpenMarket>().openMarket();
				
				break;
			//Man needs help
			case 2:
				// Range(20,120) gives 20..119 dollars. The same value goes into the message, the
				// loot label and cash.
				int gainedTheseCash = Random.Range(20,120);
				infoPopupPanelMessage.Text 			= "You saved the man from certain death! His only way to repay you was to give you $"+gainedTheseCash+" and a firm handshake.";
				infoPopupPanelTween.Play();
				lootImage.SpriteName 				= "CashCard";
				lootAmount.Text 					= "$"+gainedTheseCash;
				lootImageTweenGroup.Play();
				mainPlayer.GetComponent<MainPlayer>().playBuySound();
				mainPlayer.GetComponent<MainPlayer>().cash							+= gainedTheseCash;
				
				break;	
			//Undead attack
			case 3:
				// Even odds between a rescue with no loot and a looted car.
				switch (Random.Range(0,2))
				{
					case 0:
						infoPopupPanelMessage.Text 			= "You fired a few well placed shots and dropped the walkers quickly. A frantic woman spills out of the driver side door. She is alive. She thanks you and you both part ways.";
						infoPopupPanelTween.Play();
						break;
					case 1:
						infoPopupPanelMessage.Text 			= "You quickly take down all the zombies surrounding the car. You notice the drivers side window is busted and there is a body. Knowing this person will soon turn, you quickly grab what you can and leave.";
						// Loot kind 0..3 and amount 1..2. Cash does not use this amount; it rolls
						// its own 10..52 below.
						int lootTypeRoller = Random.Range(0,4);
						int lootAmountRoller = Random.Range(1,3);
						switch (lootTypeRoller)
						{
							//CASH MONEYYY
							case 0:
								lootImage.SpriteName 				= "CashCard";
								int lootAmountRoller2 				= Random.Range(10,53);
								lootAmount.Text 					= "$"+lootAmountRoller2;
								mainPlayer.GetComponent<MainPlayer>().cash += lootAmountRoller2;
								break;
							//VICES
							case 1:
								lootImage.SpriteName 				= "Vices1";
								lootAmount.Text 					= "+ "+lootAmountRoller.ToString();
								addItemToPlayerInventory("vice",lootAmountRoller);
								break;
							//guns
							case 2:
								lootImage.SpriteName 				= "Guns1";
								lootAmount.Text 					= "+ "+lootAmountRoller.ToString();
								addItemToPlayerInventory("weapons",lootAmountRoller);
								break;	
							//ammo
							case 3:
								lootImage.SpriteName 				= "Ammo1";
								lootAmount.Text 					= "+ "+lootAmountRoller.ToString();
								addItemToPlayerInventory("ammo",lootAmountRoller);
								break;
						}
						infoPopupPanelTween.Play();
						lootImageTweenGroup.Play();
						// Cash plays the buy sound and item loot plays the bag sound, as in the
						// other outcomes.
						if (lootTypeRoller == 0)
						{
							mainPlayer.GetComponent<MainPlayer>().playBuySound();	
						} else {
							mainPlayer.GetComponent<MainPlayer>().playBagSound();
						}					
						break;
				}
				break;
			//Man needs supplies
			case 4:
				// Asks for 1..3 of replacementItem and pays 25..54 dollars only if the player
				// holds at least that many. For example, needing 3 food with invFood 2 takes
				// nothing and pays nothing.
				int neededItemAmount 					= Random.Range(1,4);
				int cashCardFaderGain 					= Random.Range(25,55);
				
				// Question 4 holds the marker, so Start has set replacementItem to one of the four
				// names tested in this chain.
				if (replacementItem == "food")
				{
					//Item needed, has enough, subtract
					if (mainPlayer.GetComponent<MainPlayer>().invFood >= neededItemAmount)
					{
						mainPlayer.GetComponent<MainPlayer>().invFood -= neededItemAmount;
						infoPopupPanelMessage.Text 			= "You carefully walk up to the man and quickly notice he probably has not eaten in days. He doesn't say much but does thank you for the "+neededItemAmount+" extra food you gave him. He gives you $"+cashCardFaderGain+" for helping him.";
						
						lootImage.SpriteName 				= "CashCard";
						lootAmount.Text 					= "$"+cashCardFaderGain;
						infoPopupPanelTween.Play();
						lootImageTweenGroup.Play();
						mainPlayer.GetComponent<MainPlayer>().playBuySound();
						mainPlayer.GetComponent<MainPlayer>().cash += cashCardFaderGain;
						
					} else {
						//Item needed, not enough
						infoPopupPanelMessage.Text 			= "You dig through your bags only to realize you do not have any food to spare. As the man thanks you anyways and walks away, you realize he will be dead by dawn.";
						infoPopupPanelTween.Play();
						
					}
					
				} else if (replacementItem == "gas") {
					if (mainPlayer.GetComponent<MainPlayer>().invGas >= neededItemAmount)
					{
						mainPlayer.GetComponent<MainPlayer>().invGas -= neededItemAmount;
						
						infoPopupPanelMessage.Text 			= "You approach the man to see that he seems to have run out of gas. His wife and child are still in the car. Knowing it is getting dark soon, you give them "+neededItemAmount+" gallons of gas. The man gives you $"+cashCardFaderGain+" in return.";
						
						lootImage.SpriteName 				= "CashCard";
						lootAmount.Text 					= "$"+cashCardFaderGain;
						infoPopupPanelTween.Play();
						lootImageTweenGroup.Play();
						mainPlayer.GetComponent<MainPlayer>().playBuySound();
						mainPlayer.GetComponent<MainPlayer>().cash += cashCardFaderGain;
						
					} else {
						infoPopupPanelMessage.Text 			= "You approach the man near the car and tell him you wish you could help, but you do not have enough gas to spare. His wife and child, smile anyway and thank you for trying. You wish them the best of luck and move on.";
						infoPopupPanelTween.Play();
					}
					
				} else if (replacementItem == "water") {
						
					if (mainPlayer.GetComponent<MainPlayer>().invWater >= neededItemAmount)
					{
						mainPlayer.GetComponent<MainPlayer>().invWater -= neededItemAmount;
					
						infoPopupPanelMessage.Text 			= "Reaching into your bag, you hand the man "+neededItemAmount+" bottles of water. He immediately starts drinking one and manages a 'Thank you'. He then slips you $"+cashCardFaderGain+" and takes off.";
					
						lootImage.SpriteName 				= "CashCard";
						lootAmount.Text 					= "$"+cashCardFaderGain;
						infoPopupPanelTween.Play();
						lootImageTweenGroup.Play();
						mainPlayer.GetComponent<MainPlayer>().playBuySound();
						mainPlayer.GetComponent<MainPlayer>().cash += cashCardFaderGain;
						
					} else {
						
						infoPopupPanelMessage.Text 			= "You show the man your empty water bottle. He smiles, his lips dry from dehydration, and walks away. He'll be dead in a few hours...";
						infoPopupPanelTween.Play();
						
					}
					
				} else if (replacementItem == "medicine") {
					
					if (mainPlayer.GetComponent<MainPlayer>().invMeds >= neededItemAmount)
					{
						
						// Helping with medicine takes the bottles but gives no cash, only the
						// message.
						mainPlayer.GetComponent<MainPlayer>().invMeds -= neededItemAmount;
						
						infoPopupPanelMessage.Text 			= "Approaching carefully, you see a man with his small, sick, boy. He tells you he has no money and his boy has been sick for days. You immediately give this man "+neededItemAmount+" bottles of antibiotics. The man hugs you and tells you that he will repay you one day. You just saved his childs life.";
						
						infoPopupPanelTween.Play();
						
					} else {
						infoPopupPanelMessage.Text 			= "Approaching carefully, you see this man has a small, sick, boy with him. Your stomach turns to knots as you realize you have no extra medicine. You apologize and go on your way. Thinking the zombies are the least of this worlds problems sometimes anymore...";
						infoPopupPanelTween.Play();
						
					}
					
				}
				break;
			//Outside wilderness thing
			case 5:
				// Half the time the player flees with nothing; otherwise generateItems adds one to
				// three random items.
				switch (Random.Range(0,2))
				{
					//Get Shot at and kicked off the land
					case 0:
						infoPopupPanelMessage.Text 			= "As you move closer you see a security team gathering people and stripping them of their supplies! It wont be long till they spot you. You take off runnning.";
						infoPopupPanelTween.Play();
							
						break;
					//search place for loot
					case 1:
						infoPopupPanelMessage.Text 			= "Looks like this was one of the camps the Government set up when this all started. You collect some supplies.";
						infoPopupPanelTween.Play();
						
						generateItems(Random.Range(1,4));	
						break;
				}
				break;
			//military crate
			case 6:
				// Range(0,3) gives one chance in three of loot. Cases 1 and 2 both find the crate
				// empty.
				switch (Random.Range(0,3))
				{
					case 0:
						//Loot Items
						int howManyItemsToMake01 			= Random.Range(1,4);
						generateItems(howManyItemsToMake01);
						infoPopupPanelMessage.Text 			= "You carefully walk over and pry open the crate. Looks like you found something.";
						infoPopupPanelTween.Play();
						break;
					case 1:
					case 2:
						infoPopupPanelMessage.Text 			= "You quickly rush over and pry open the crate... but it is completely empty.";
						infoPopupPanelTween.Play();	
						break;
									
				}
				break;
			//sheriff asks for help
			case 7:
				mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
				mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
				mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
				mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= true;
				// sheriffReward marks this fight's reward as the sheriff's. The other yes/no fight
				// answers clear it, because the flag could still be set from an earlier event.
				mainPlayer.GetComponent<MainPlayer>().sheriffReward					= true;
								
				Application.LoadLevelAsync("Travel_Loader");
				break;
			//downed airplane
			case 8:
				// Range(200,700) gives 200..699 dollars, shown in the first loot slot and added to
				// cash.
				int lootThisMuchCash 					= Random.Range(200,700);
				infoPopupPanelMessage.Text 			= "As you walk closer to the downed plane, you notice the strong smell of fuel. This crash must have happened recently. You see a large piece missing from the side of the plane. Inside, you find a bag of cold hard cash. This was most likely a smugglers plane...";
				infoPopupPanelTween.Play();
				lootImage.SpriteName 				= "CashCard";
				lootAmount.Text 					= "$"+lootThisMuchCash;
				lootImageTweenGroup.Play();
				mainPlayer.GetComponent<MainPlayer>().playBuySound();
				mainPlayer.GetComponent<MainPlayer>().cash							+= lootThisMuchCash;
				break;
			//man barricading himself, distract zombies so he can
			case 9:
				mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
				mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
				mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
				mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= true;
				mainPlayer.GetComponent<MainPlayer>().sheriffReward					= false;
								
				Application.LoadLevelAsync("Travel_Loader");
				break;
			//Take shot at deer
			case 10:
				// takeDeerShot 0, one chance in three, also sets up a fight with no reward
				// afterwards. Food of 1..2 is added in both branches.
				int takeDeerShot 						= Random.Range(0,3);
				int lootThisMuchFood 					= Random.Range(1,3);
				
				//walkers notice
				if (takeDeerShot == 0)
				{
					infoPopupPanelMessage.Text 			= "You took the shot and nailed the deer, killing it. You got some good meat from it but you failed to notice the group of walkers heading your way!";
					infoPopupPanelTween.Play();
					lootImage.SpriteName 				= "Food1";
					lootAmount.Text 					= "+ "+lootThisMuchFood.ToString();
					lootImageTweenGroup.Play();
					addItemToPlayerInventory("food",lootThisMuchFood);
					mainPlayer.GetComponent<MainPlayer>().playBagSound();
					
					
					
					// The flags are set, but no scene is loaded here. The fight begins when the
					// info popup's okay button loads Travel_Loader.
					mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
					mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
					mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
					mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= false;
					mainPlayer.GetComponent<MainPlayer>().sheriffReward					= false;
					
				//loot food	
				} else { 
					
					infoPopupPanelMessage.Text 			= "You took the shot and nailed the deer, killing it. You got some good meat from it but you better careful, the sound of gunfire can attract the undead.";
					infoPopupPanelTween.Play();
					lootImage.SpriteName 				= "Food1";
					lootAmount.Text 					= "+ "+lootThisMuchFood.ToString();
					addItemToPlayerInventory("food",lootThisMuchFood);
					lootImageTweenGroup.Play();
					mainPlayer.GetComponent<MainPlayer>().playBagSound();
					
				}
				break;
			//Sick family member - use meds.
			case 11:
				// Needs one medicine. Without it, the player loses a tenth of their health
				// instead.
				if (mainPlayer.GetComponent<MainPlayer>().invMeds >= 1)	
				{
					mainPlayer.GetComponent<MainPlayer>().invMeds					-= 1;
					
					infoPopupPanelMessage.Text 			= "You had to use some of your own medicine supply to save your friend. Even though medicine is expensive, it was worth it.";
					infoPopupPanelTween.Play();
				} else {
					
					// Integer maths rounds down: health 57 gives 570/100 = 5, leaving 52. With
					// health below 10, nothing is lost.
					int removeThisHealth 			= mainPlayer.GetComponent<MainPlayer>().health * 10/100;
					mainPlayer.GetComponent<MainPlayer>().health					-= removeThisHealth;
					infoPopupPanelMessage.Text 			= "You were short on medicine and could not help your friend... he lived but he'll never be the same.";
					infoPopupPanelTween.Play();
				}
				break;
				
				
			//Go around dead bodies - end the Detour scene
			case 12:
				// Yes means going around the bodies, so the detour ends at once with no popup.
				Application.LoadLevelAsync("Travel_Loader");
				break;
			//Storm approaches
			case 13:
				infoPopupPanelMessage.Text 			= "Good choice staying. The next morning you hear about a group that pushed through the storm, they lost a lot of gear and supplies due to flooding.";
				infoPopupPanelTween.Play();	
				// Staying costs a day and changes nothing else.
				mainPlayer.GetComponent<MainPlayer>().dayNumber++;
				break;	
			//Survivors need help at mall
			case 14:
				infoPopupPanelMessage.Text 			= "It was hard work and took the entire day but you guys cleared the entire mall. It is now a safe area. While securing the mall, you took a moment to check out the vault in the bank... nice!";
				infoPopupPanelTween.Play();
				mainPlayer.GetComponent<MainPlayer>().dayNumber++;
				// Range(340,709) gives 340..708 dollars. The mall also costs a day.
				int moneyToLootAtDepository 		= Random.Range(340,709);
				lootImage.SpriteName 				= "CashCard";
				lootAmount.Text 					= "$"+moneyToLootAtDepository.ToString();
				lootImageTweenGroup.Play();
				mainPlayer.GetComponent<MainPlayer>().cash							+= moneyToLootAtDepository;
				mainPlayer.GetComponent<MainPlayer>().playBagSound();
				break;
			//Look around abandoned shop
			//Find that place that did not get looted!
			case 15:
				// The gun and four ammo are always gained. A shopFightRoll of 0, half the time,
				// also sets up a fight with no reward, which starts when the popup is closed.
				int shopFightRoll 				= Random.Range(0,2);
				infoPopupPanelMessage.Text 			= "You look through the back window and see a gun and some ammo on a table. No walkers appear to be around. You decide to break the window and sneak in.";
				infoPopupPanelTween.Play();
				lootImage.SpriteName 				= "Guns1";
				lootAmount.Text 					= "+ 1";
				lootImage02.SpriteName 				= "Ammo1";
				lootAmount02.Text 					= "+ 4";
				lootImageTweenGroup.Play();
				lootImageTweenGroup02.Play();
				addItemToPlayerInventory("weapons",1);
				addItemToPlayerInventory("ammo",4);
				mainPlayer.GetComponent<MainPlayer>().playBagSound();
				if (shopFightRoll == 0)
				{
					mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
					mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
					mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
					mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= false;
					mainPlayer.GetComponent<MainPlayer>().sheriffReward					= false;
				}
				break;
			//Find a Rouge Muilitary Corps hijacking supplies
			case 16:
				// One random index names the item in both parallel arrays, so the icon shown
				// matches the item added.
				int rougeMuiltary_lootType2				= pickRandomItem();
				int rougeMuiltary_lootAmount2			= Random.Range(1,4);
				
				int justMakeFight						= Random.Range(0,2);
				justMakeFight							= 0;
				if (justMakeFight == 0)
				{
					//alert them
					infoPopupPanelMessage.Text 			= "You see some "+itemStringName[rougeMuiltary_lootType2]+" laying on the ground. As you pick it up, you hear someone order you to 'Stop!'";
					infoPopupPanelTween.Play();
					lootImage.SpriteName 				= itemIconStringName[rougeMuiltary_lootType2];
					lootAmount.Text 					= "+ "+rougeMuiltary_lootAmount2.ToString();
					lootImageTweenGroup.Play();
					addItemToPlayerInventory(itemStringName[rougeMuiltary_lootType2],rougeMuiltary_lootAmount2);
					mainPlayer.GetComponent<MainPlayer>().playBagSound();
					
					mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
					// isLooterFight is set only here, alongside the usual detour flags.
					mainPlayer.GetComponent<MainPlayer>().isLooterFight					= true;
					mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
					mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
					mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= false;
					mainPlayer.GetComponent<MainPlayer>().sheriffReward					= false;
				} else {
					infoPopupPanelMessage.Text 			= "These rogue military folk are some crude folks. At least they left behind some "+itemStringName[rougeMuiltary_lootType2]+".";
					infoPopupPanelTween.Play();
					lootImage.SpriteName 				= itemIconStringName[rougeMuiltary_lootType2];
					lootAmount.Text 					= "+ "+rougeMuiltary_lootAmount2.ToString();
					lootImageTweenGroup.Play();
					addItemToPlayerInventory(itemStringName[rougeMuiltary_lootType2],rougeMuiltary_lootAmount2);
					mainPlayer.GetComponent<MainPlayer>().playBagSound();
				}
				
				break;
				
			//Help put out truck on fire
			case 17:
				infoPopupPanelMessage.Text 			= "You look around for something to help put out the fire. You see a gas station. It's pretty destroyed but you see a fire extinguisher and try to put out the fire. You were too late, the poor soul who was driving didn't make it.";
				infoPopupPanelTween.Play();
				// One random item, 1..3 of it, shown in the first loot slot.
				int fireLootType						= pickRandomItem();
				int fireLootAmount						= Random.Range(1,4);
				lootImage.SpriteName 				= itemIconStringName[fireLootType];
				lootAmount.Text 					= "+ "+fireLootAmount.ToString();
				lootImageTweenGroup.Play();
				addItemToPlayerInventory(itemStringName[fireLootType],fireLootAmount);
				mainPlayer.GetComponent<MainPlayer>().playBagSound();
				break;
			//Searchs for a news chopper
			case 18:
				infoPopupPanelMessage.Text 			= "The blades are still spinning but no one is around, including the pilot. After watching it for over an hour, no one comes back. You decide to get closer. You slide open the back door and see a duffle bag.";
				infoPopupPanelTween.Play();
				// Range(1,3) gives one or two items here, where other outcomes allow up to three.
				generateItems (Random.Range(1,3));
				break;
			//Search abandon car pile up
			case 19:
				infoPopupPanelMessage.Text 			= "It ended up taking longer than you expected, but you found some great stuff.";
				infoPopupPanelTween.Play();
				generateItems (Random.Range(1,4));
				break;
		}
	}
	
	/// <summary>
	/// Only questions 12 and 13 have their own no outcome. Declining any other question leaves for
	/// Travel_Loader at once.
	/// </summary>
	void yesNoEvent_NOAnswer()
	{
		switch (pickEvent)
		{
			//Go through dead bodies
			case 12:
				
				infoPopupPanelMessage.Text 			= "You decide to carefully move through the smoldering bodies as best as you can... but turns out some of them are still very much alive";
				infoPopupPanelTween.Play();
				
				// Going through the bodies leads to a fight with a reward. It starts when the info
				// popup is closed.
				mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
				mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
				mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
				mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= true;
				mainPlayer.GetComponent<MainPlayer>().sheriffReward					= false;
				break;
			//Storm approaches
			case 13:
				// Range(100,200) gives a 100..199 dollar repair cost, taken from cash.
				int repairCostToDriveThnough 	= Random.Range(100,200);
				infoPopupPanelMessage.Text 			= "You decided to push through the night in the storm. You took on some damage and had to spend $"+repairCostToDriveThnough+" on some repairs.";
				infoPopupPanelTween.Play();
				mainPlayer.GetComponent<MainPlayer>().cash							-= repairCostToDriveThnough;
				break;
			default:
				Application.LoadLevelAsync("Travel_Loader");
				
				break;
		}	
	}
	
	
	/// <summary>
	/// Handles only pickEvent 0. For any other event this button changes nothing.
	/// </summary>
	void fightRunEvent_YESAnswer()
	{
		switch ( pickEvent )
		{
			//People being Attacked
			case 0:
				mainPlayer.GetComponent<MainPlayer>().loadFightDetour 				= true;
				mainPlayer.GetComponent<MainPlayer>().setFutureZone("FightScene");
				mainPlayer.GetComponent<MainPlayer>().transferedInFromDetour		= true;
				mainPlayer.GetComponent<MainPlayer>().futureRewardAfterFight		= true;
				
				Application.LoadLevelAsync("Travel_Loader");
				break;
		}
	}
	/// <summary>
	/// Handles only pickEvent 0, which shows the popup and adds one to three random items.
	/// </summary>
	void searchRunEvent_YESAnswer()
	{
		switch ( pickEvent )
		{
			case 0:
				infoPopupPanelMessage.Text 			= "It ended up taking longer than you expected, but you found some great stuff.";
				infoPopupPanelTween.Play();
				generateItems (Random.Range(1,4));
				break;
		}
	}
	
	/// <summary>
	/// Running always leaves straight for Travel_Loader with no popup.
	/// </summary>
	void fightRunEvent_NOAnswer()
	{
		Application.LoadLevelAsync("Travel_Loader");	
	}
	
	void searchRunEvent_NOAnswer()
	{
		Application.LoadLevelAsync("Travel_Loader");	
	}
	
	/// <summary>
	/// Returns 0..Length-1 of itemStringName. This is also a valid index into itemIconStringName
	/// while both arrays keep the same length.
	/// </summary>
	public int pickRandomItem()
	{
		return Random.Range(0,itemStringName.Length);
	}
	
	
	/// <summary>
	/// Shows and adds howManyItemsToMake random items; any count other than 1, 2 or 3 does nothing.
	/// Each item is picked on its own, so the same item can fill two slots and be added twice. Each
	/// slot rolls its own amount of 1..2.
	/// </summary>
	void generateItems (int howManyItemsToMake)
	{
		int randomItem 		= pickRandomItem();
		int randomItem02 	= pickRandomItem();
		int randomItem03 	= pickRandomItem();
		
		// Amount for the first slot used. It is rolled again before each later slot.
		int lootThisMuch 	= Random.Range(1,3);
		
		switch (howManyItemsToMake)
		{
			case 1:
				lootImage02.SpriteName 				= itemIconStringName[randomItem02];
				lootAmount02.Text 					= "+ "+lootThisMuch.ToString();
				lootImageTweenGroup02.Play();
				addItemToPlayerInventory(itemStringName[randomItem02],lootThisMuch);
				mainPlayer.GetComponent<MainPlayer>().playBagSound();
				break;
			case 2:
				lootImage.SpriteName 				= itemIconStringName[randomItem];
				lootAmount.Text 					= "+ "+lootThisMuch.ToString();
				lootImageTweenGroup.Play();
				addItemToPlayerInventory(itemStringName[randomItem],lootThisMuch);
				
				lootThisMuch 						= Random.Range(1,3);
				lootImage02.SpriteName 				= itemIconStringName[randomItem02];
				lootAmount02.Text 					= "+ "+lootThisMuch.ToString();
				lootImageTweenGroup02.Play();
				addItemToPlayerInventory(itemStringName[randomItem02],lootThisMuch);
				
				mainPlayer.GetComponent<MainPlayer>().playBagSound();
				break;
			case 3:
				lootImage.SpriteName 				= itemIconStringName[randomItem];
				lootAmount.Text 					= "+ "+lootThisMuch.ToString();
				lootImageTweenGroup.Play();
				addItemToPlayerInventory(itemStringName[randomItem],lootThisMuch);
				
				lootThisMuch 						= Random.Range(1,3);
				lootImage02.SpriteName 				= itemIconStringName[randomItem02];
				lootAmount02.Text 					= "+ "+lootThisMuch.ToString();
				lootImageTweenGroup02.Play();
				addItemToPlayerInventory(itemStringName[randomItem02],lootThisMuch);
				
				lootThisMuch 						= Random.Range(1,3);
				lootImage03.SpriteName 				= itemIconStringName[randomItem03];
				lootAmount03.Text 					= "+ "+lootThisMuch.ToString();
				lootImageTweenGroup03.Play();
				addItemToPlayerInventory(itemStringName[randomItem03],lootThisMuch);
				
				mainPlayer.GetComponent<MainPlayer>().playBagSound();
				break;
		}
	}
	
	/// <summary>
	/// Adds itemAmount to the MainPlayer counter for itemName. The keys match itemStringName, and
	/// an unknown name adds nothing.
	/// </summary>
	public void addItemToPlayerInventory(string itemName, int itemAmount)
	{
		switch (itemName)
		{
			case "food":
				mainPlayer.GetComponent<MainPlayer>().invFood 		+= itemAmount;
				break;
			case "water":
				mainPlayer.GetComponent<MainPlayer>().invWater 		+= itemAmount;
				break;
			case "gas":
				mainPlayer.GetComponent<MainPlayer>().invGas 		+= itemAmount;
				break;
			case "ammo":
				mainPlayer.GetComponent<MainPlayer>().invAmmo 		+= itemAmount;
				break;
			case "weapons":
				mainPlayer.GetComponent<MainPlayer>().invWeapons 	+= itemAmount;
				break;
			case "lux":
				mainPlayer.GetComponent<MainPlayer>().invLux 		+= itemAmount;
				break;
			case "vice":
				mainPlayer.GetComponent<MainPlayer>().invVices 		+= itemAmount;
				break;
			case "medicine":
				mainPlayer.GetComponent<MainPlayer>().invMeds 		+= itemAmount;
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
