/*
 * Runs the loading screen between zones. Awake reads the destination and last zone from
 * MainPlayer, switches to the fight-detour screen and music when loadFightDetour is set, then
 * either rolls a travel event through beginEvent or loads the destination directly, and picks a
 * random tip. LoadLevelAsync starts the load with activation held back; Update feeds the progress
 * bar and lets the scene activate once loading reaches 0.9 and fightTween has stopped. Start
 * clears the detour flag or, on a normal trip, sets the day label and one of three loader
 * animations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TravelLoader : MonoBehaviour {
	public dfProgressBar loaderProgressBar;
	public dfLabel tipLabel;
	private GameObject mainPlayer;
	private string futureZone, previousZone;
	private AsyncOperation sceneLoadingOperation;
	private float menuLoadTime;
	public dfLabel dayNumberLabel;

	private bool showBadGuy;
	private int whichLoadingScreen;
	public GameObject runningZombie;
	public GameObject runningLooter;
	public GameObject scratchHeadZombie;

	public GameObject detourLoading, defaultNormalLoading;
	public dfTweenVector3 getReadyForTween, fightTween;
	public AudioClip thud;
	public AudioClip fightDetourMusic;

	string[] tips = new string[9]{"While running from a fight might save you from dying, remember, you can still take damage.", "Buy low, sell high!",
		"Make sure you pay off your debt early, you never know who will come after you.",
		"Zombies do not smell good.", "The more people you have in your group, the more powerful you are.", "Detours that you come across, while may have a great reward, may also have great dangers.", "Hordes of zombies are the toughest to take down, make sure you prepare by having armor at all times!","Make sure you always leave extra room in your trunk just in case you find some supplies while traveling.","Cars increase your trunk space which means you can carry more supplies!"};
	
	void Awake(){
		menuLoadTime = 0;
		mainPlayer = GameObject.FindGameObjectWithTag("Player");

		futureZone = mainPlayer.GetComponent<MainPlayer>().futureZone;
		previousZone = mainPlayer.GetComponent<MainPlayer>().getLastZone();


		// Read here and cleared in Start, so the detour flag holds for this loading screen only.
		if(mainPlayer.GetComponent<MainPlayer>().loadFightDetour){
			MusicManager.stop(0);
			MusicManager.play(fightDetourMusic);
			detourLoading.SetActive(true);
			defaultNormalLoading.SetActive(false);

		}

		if(mainPlayer.GetComponent<MainPlayer>().didTravel()){
			beginEvent();
		}
		else {		
			StartCoroutine(LoadLevelAsync(futureZone));
		}


		// Integer Random.Range excludes the upper bound, giving indexes 0 to 8 over the nine tips.
		int random = Random.Range(0, tips.Length);
		tipLabel.Text = tips[random];

		showBadGuy = Random.Range(0,2)==0 ? false : true;


	}

	void Start(){
	

		if(mainPlayer.GetComponent<MainPlayer>().loadFightDetour){
			mainPlayer.GetComponent<MainPlayer>().loadFightDetour = false;
		}
		else{
			MusicManager.stop(2);
			if(mainPlayer.GetComponent<MainPlayer>().dayNumber == 0){
				dayNumberLabel.Text = string.Empty;
			}
			else{
				dayNumberLabel.Text = "Day " + mainPlayer.GetComponent<MainPlayer>().dayNumber.ToString();

			}
			whichLoadingScreen = Random.Range(0, 3);
			switch(whichLoadingScreen){
			case 0:
				runningZombie.SetActive(true);
				break;
			case 1:
				runningZombie.SetActive(true);
				runningLooter.SetActive(true);
				break;
			case 2:
				scratchHeadZombie.SetActive(true);
				break;
				
			}


		}
	}

	void Update(){
		if(sceneLoadingOperation == null) return;
		// With allowSceneActivation false the load stops at 0.9, so that value means loaded and
		// waiting, and the bar shows full.
		if(sceneLoadingOperation.progress >= 0.9f) {
			loaderProgressBar.Value = 1;
		if(!fightTween.IsPlaying)sceneLoadingOperation.allowSceneActivation = true;
		}
		else {
			loaderProgressBar.Value = sceneLoadingOperation.progress;
		}
	}

	IEnumerator LoadLevelAsync (string sceneName) {
		// The one-second wait keeps the loading screen up for at least that long before loading
		// starts.
		yield return new WaitForSeconds(1);

		sceneLoadingOperation = Application.LoadLevelAsync(sceneName);
		sceneLoadingOperation.allowSceneActivation = false;
		
		while(!sceneLoadingOperation.isDone && sceneLoadingOperation.progress < 0.9f) {
			menuLoadTime += Time.deltaTime;
			yield return 0;
		}
		
	}
	
	void beginEvent(){
		bool force10ForTest = false;
		bool isTest = false;
		
		// && binds before ||, so this reads (day over 30 and loan unpaid) or force10ForTest.
		if(mainPlayer.GetComponent<MainPlayer>().dayNumber > 30 && !mainPlayer.GetComponent<MainPlayer>().isLoanPaid || force10ForTest){
			//if player is out of time / game is over, go straight to fight
			mainPlayer.GetComponent<MainPlayer>().setLastZone(futureZone);
			StartCoroutine(LoadLevelAsync("FightScene"));
			
			
			
			
		}
		else if(Random.Range(1,7) == 3 || Random.Range(1,7) == 2 || Random.Range(1,7) == 6  || isTest){
			// Values 0 to 8: 0 gives a regular fight, 1 a looter fight and 2 to 8 the random
			// scene, so 1/9, 1/9 and 7/9.
			int fightRandom = Random.Range (0 , 9);			
			mainPlayer.GetComponent<MainPlayer>().setLastZone(futureZone);
			
			if (fightRandom == 0){ //Some % chance to get a regular fight
				StartCoroutine(LoadLevelAsync("FightScene"));
			}
			else if(fightRandom == 1){ //Some % chance to encounter looters
				mainPlayer.GetComponent<MainPlayer>().isLooterFight = true;
				StartCoroutine(LoadLevelAsync("FightScene"));
			}
			else if(fightRandom >= 2){ //All other chances for he random event
				StartCoroutine(LoadLevelAsync("RandomScene"));
			}
		}	
		else {
			// With no event the last zone stays previousZone and the destination loads directly.
			mainPlayer.GetComponent<MainPlayer>().setLastZone(previousZone);
			StartCoroutine(LoadLevelAsync(futureZone));
		}
	}	
}
