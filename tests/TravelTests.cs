/*
 * Drives the map, travel loader, fight scene and roadside scene through the Play harness, and
 * forces each random outcome by seeding UnityEngine.Random. Seed searches System.Random seeds
 * until a predicate that replays the expected Next calls returns true. That seed is then set just
 * before the click or scene start that draws those rolls. The helpers build on each other: Trip
 * picks a town with a chosen event roll, and FightReady fixes both zones. Fight and Roadside load
 * their scenes with a matching seed, and WinDetour plays a detour fight up to its reward popup.
 */
using System;
using UnityEngine;
using Xunit;

public class TravelTests {
	/// <summary>The first seed whose rolls pass the check (the engine's Random is System.Random; int Range is Next).</summary>
	static int Seed(Func<System.Random, bool> rolls) {
		int seed = 0;
		while (!rolls(new System.Random(seed))) {
			seed++;
		}
		return seed;
	}

	/// <summary>Loads a scene and seeds Random just before its scripts start.</summary>
	static void Load(string scene, int seed) {
		Application.LoadLevel(scene);
		Host.Wait(Host.Frame);
		UnityEngine.Random.seed = seed;
		Play.Run("wait 0.5");
	}

	/// <summary>The trip's event roll: -1 for none, else the 0..8 pick (0 fight, 1 looters, 2+ roadside).</summary>
	static int TripEvent(System.Random r) {
		// Next(1, 7) gives 1..6 and || stops at the first hit, so a trip draws one to three rolls.
		// For example, rolls of 4 and then 2 give an event, and a fourth roll, Next(0, 9), picks
		// 0..8. Rolls of 4, 5 and 1 give -1 with no pick.
		return r.Next(1, 7) == 3 || r.Next(1, 7) == 2 || r.Next(1, 7) == 6 ? r.Next(0, 9) : -1;
	}

	static void Trip(string town, int tripEvent) {
		Play.Run("click MapButton", "wait 1");
		// The seed is set after the map has loaded and just before the town click, so the rolls
		// the click draws are the first ones in the sequence.
		UnityEngine.Random.seed = Seed(r => TripEvent(r) == tripEvent);
		Play.Run("click " + town, "wait 2");
	}

	[Fact]
	public void MapMarksTheTownAndAnotherTownTravelsADayOnWithInterestAndTheAlertCount() {
		MainPlayer p = Play.NewGame();
		p.eventData.isAlertActive = true;
		Play.Run("click MapButton", "wait 1");
		Assert.Equal("Map", Application.loadedLevelName);
		Change_Zone map = Play.Find<Change_Zone>("Map_Code");
		Vector3 evans = map.EvansCityButton.Position;
		// The you-are-here marker sits 80 units left of and 45 below the current town's button.
		Assert.Equal(new Vector3(evans.x - 80, evans.y - 45, evans.z).ToString(), map.youAreHereSprite.Position.ToString());

		UnityEngine.Random.seed = Seed(r => TripEvent(r) == -1);
		Play.Run("click DukesPointButton");
		// One day of travel is applied before the loader scene shows: day 2, the new-game loan of
		// 2200 grows to 2240, and the alert counter reaches 1.
		Assert.Equal(2, p.dayNumber);
		Assert.Equal(2240, p.loanAmount);
		Assert.Equal(1, p.eventData.daysSinceAlertActive);
		Play.Run("wait 0.1");
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Play.Run("wait 2");
		Assert.Equal("DukesPoint3D", Application.loadedLevelName);
		Assert.Equal("Dukes Point", p.cityNameLabel.Text);
	}

	[Fact]
	public void TheCurrentTownAndExitGoStraightBackWithNoDayPassing() {
		MainPlayer p = Play.NewGame();
		Play.Run("click MapButton", "wait 1", "click EvansCityButton", "wait 0.1");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);
		Play.Run("click MapButton", "wait 1", "click ExitButton", "wait 0.1");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);
		// Neither the current town nor Exit passes a day or adds interest.
		Assert.Equal(1, p.dayNumber);
		Assert.Equal(2200, p.loanAmount);
	}

	[Fact]
	public void TheSignTravelsOnlyOnceATownIsPicked() {
		MainPlayer p = Play.NewGame();
		Play.Run("click MapButton", "wait 1", "click SignButton", "wait 0.1");
		Assert.Equal("Map", Application.loadedLevelName);
		// The sign does nothing until Map_Code holds a futureZone; once one is set, the sign
		// travels there and moves the day on.
		Play.Find<Change_Zone>("Map_Code").futureZone = "CoalHollow3D";
		Play.Run("click SignButton", "wait 0.1");
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Assert.Equal("CoalHollow3D", p.futureZone);
		Assert.Equal(2, p.dayNumber);
	}

	[Fact]
	public void ArrowKeysMoveTheMapCamera() {
		Play.NewGame();
		Play.Run("click MapButton", "wait 1");
		Transform camera = Camera.main.transform;
		Assert.Equal(-10f, camera.position.z);
		float x = camera.position.x, y = camera.position.y;
		// Holding right for 1 second and down for 0.5 seconds moves x by 100..115 and lowers y by
		// 50..58.
		Play.Run("key right 1", "key down 0.5");
		Assert.InRange(camera.position.x - x, 100f, 115f);
		Assert.InRange(y - camera.position.y, 50f, 58f);
	}

	[Theory]
	[InlineData(-1, "DukesPoint3D")]
	[InlineData(0, "FightScene")]
	[InlineData(1, "FightScene")]
	[InlineData(4, "RandomScene")]
	public void ATripRollsAFightLootersARoadsideSceneOrTheDestination(int tripEvent, string scene) {
		MainPlayer p = Play.NewGame();
		Trip("DukesPointButton", tripEvent);
		Assert.Equal(scene, Application.loadedLevelName);
		// Only pick 1 sets isLooterFight, and getLastZone stays the starting town only when the
		// trip goes straight to the destination.
		Assert.Equal(tripEvent == 1, p.isLooterFight);
		Assert.Equal("DukesPoint3D", p.futureZone);
		Assert.Equal(tripEvent == -1 ? "EvansCity3D" : "DukesPoint3D", p.getLastZone());
	}

	[Theory]
	[InlineData(false, "FightScene")]
	[InlineData(true, "DukesPoint3D")]
	public void PastDayThirtyWithTheLoanUnpaidEveryTripIsAFight(bool paid, string scene) {
		MainPlayer p = Play.NewGame();
		p.dayNumber = 30;
		p.isLoanPaid = paid;
		// Trip asks for the no-event roll, so any fight here can only come from day 30 with the
		// loan unpaid.
		Trip("DukesPointButton", -1);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void AFightDetourShowsItsScreenAndMusicAndWaitsForTheFightTween() {
		MainPlayer p = Play.NewGame();
		// loadFightDetour makes the loader show the detour screen and music, and clear the flag.
		// The fight tween is playing by 1.5 seconds, and the fight scene loads only after another
		// 1.5 seconds.
		p.loadFightDetour = true;
		p.setFutureZone("FightScene");
		Application.LoadLevel("Travel_Loader");
		Play.Run("wait 0.1");
		TravelLoader loader = Play.Find<TravelLoader>("TravelLoader");
		Assert.True(loader.detourLoading.activeInHierarchy);
		Assert.False(loader.defaultNormalLoading.activeInHierarchy);
		Assert.Same(loader.fightDetourMusic, MusicManager.playing);
		Assert.False(p.loadFightDetour);
		Play.Run("wait 1.5");
		Assert.True(loader.fightTween.IsPlaying);
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Play.Run("wait 1.5");
		Assert.Equal("FightScene", Application.loadedLevelName);
	}

	static MainPlayer FightReady() {
		MainPlayer p = Play.NewGame();
		// Both zones are set to Dukes Point so that a won or escaped fight has a town to go on to.
		p.setLastZone("DukesPoint3D");
		p.setFutureZone("DukesPoint3D");
		return p;
	}

	/// <summary>The fight scene with its camera, group size (1 single, 2 group, 3 horde) and enemy HP of at least minHP.</summary>
	static FightManager Fight(int camera, int size, int minHP = 0) {
		// Enemy HP is Next(low, high) for the size: single 10..25, group 20..35, horde 40..45. For
		// example, Fight(1, 1, 20) needs a camera roll of 1, a size roll of 1 and an HP roll of
		// 20..25, which matches the range asserted after it.
		int[] low = { 10, 20, 40 }, high = { 26, 36, 46 };
		Load("FightScene", Seed(r => r.Next(1, 3) == camera && r.Next(1, 4) == size && r.Next(low[size - 1], high[size - 1]) >= minHP));
		return Play.Find<FightManager>("FightManager");
	}

	[Fact]
	public void FightDealsStrengthGunsAndClanTakesTheHitAndAWinGoesOn() {
		MainPlayer p = FightReady();
		p.clanGuns = 2;
		p.clanTotal = 1;
		FightManager fight = Fight(1, 1, 20);
		Assert.True(fight.single1.activeInHierarchy);
		Assert.Equal("SingleZed", fight.typeOfAttackImage.SpriteName);
		float hp = fight.enemyHP.Value;
		Assert.InRange(hp, 20, 25);

		// With these rolls the first click is a hit with no dodge: the enemy loses 8 and the
		// player loses 2, going from 100 to 98.
		UnityEngine.Random.seed = Seed(r => r.Next(1, 11) != 2 && r.Next(1, 6) != 2 && r.Next(1, 4) == 2);
		Play.Run("click FightButton");
		Assert.Equal(hp - 8, fight.enemyHP.Value);
		Assert.Equal(98, p.health);
		Assert.Equal(98, fight.playerHP.Value);

		// Rolls of 2 on both first draws give a dodge: the enemy loses 11 more, 19 in all, and
		// health stays at 98.
		UnityEngine.Random.seed = Seed(r => r.Next(1, 11) == 2 && r.Next(1, 6) == 2);
		Play.Run("click FightButton");
		Assert.Equal(hp - 19, fight.enemyHP.Value);
		Assert.Equal("You dodged!", fight.fightStatusLabel.Text);
		Assert.Equal(98, p.health);

		// No seed is set here. Enemy HP was at most 25, so at most 6 remains after 19 damage, and
		// the third click is expected to win and move on to Dukes Point.
		Play.Run("click FightButton", "wait 0.5");
		Assert.Equal("DukesPoint3D", Application.loadedLevelName);
		Assert.Equal(1, p.zombiesKilled);
		Assert.True(p.wonAttack);
	}

	[Fact]
	public void LootersFightOnCameraTwoAndCountAsLootersAndTheSheriffBringsAHorde() {
		MainPlayer p = FightReady();
		p.isLooterFight = true;
		p.strength = 100;
		FightManager fight = Fight(1, 2);
		// Looters show on camera 2 even though the camera roll was 1, and the size roll of 2 gives
		// a group with HP of 20..35.
		Assert.True(fight.camera2.activeInHierarchy);
		Assert.False(fight.camera1.activeInHierarchy);
		Assert.True(fight.groupLooter01.activeInHierarchy);
		Assert.Equal("GroupPpl", fight.typeOfAttackImage.SpriteName);
		Assert.InRange(fight.enemyHP.Value, 20, 35);
		Play.Run("click FightButton");
		Assert.Equal(2, p.lootersKilled);
		Assert.False(p.isLooterFight);

		// sheriffReward turns a size roll of 1 into a horde with HP of 40..45.
		p.sheriffReward = true;
		fight = Fight(1, 1);
		Assert.True(fight.herd1.activeInHierarchy);
		Assert.Equal("HordeZed", fight.typeOfAttackImage.SpriteName);
		Assert.InRange(fight.enemyHP.Value, 40, 45);
	}

	[Fact]
	public void ArmorTakesTheHitFirstAndTheOverflowComesFromHealth() {
		MainPlayer p = FightReady();
		p.armor = 2;
		FightManager fight = Fight(2, 3);
		// A run roll of 5 fails, and a damage roll of 7 follows. Worked through: armor 2 absorbs 2
		// and health loses 5, going from 100 to 95; armor 50 absorbs all 7 and drops to 43; armor
		// 2 with health 5 leaves health at 0 and ends the game.
		int failedRunFor7 = Seed(r => r.Next(1, 7) == 5 && r.Next(5, 12) == 7);
		UnityEngine.Random.seed = failedRunFor7;
		Play.Run("click RunButton");
		Assert.Equal("You could not out run them, fight or run again!", fight.fightStatusLabel.Text);
		Assert.Equal(0, p.armor);
		Assert.Equal(95, p.health);
		p.armor = 50;
		UnityEngine.Random.seed = failedRunFor7;
		Play.Run("click RunButton");
		Assert.Equal(43, p.armor);
		Assert.Equal(95, p.health);
		p.armor = 2;
		p.health = 5;
		UnityEngine.Random.seed = failedRunFor7;
		Play.Run("click RunButton", "wait 0.1");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, false, true)]
	[InlineData(2, false, false)]
	[InlineData(3, true, true)]
	public void RunEscapesFourTimesInSixBackThroughTravel(int roll, bool detour, bool escapes) {
		MainPlayer p = FightReady();
		p.transferedInFromDetour = detour;
		p.levelToTransferToWhenDone = "CoalHollow3D";
		Fight(1, 1);
		// Rolls 1 and 3 escape, and 2 does not. An escape keeps health at 100 and goes through the
		// travel loader. It heads to levelToTransferToWhenDone only when the fight came from a
		// detour, and it clears the detour flag.
		UnityEngine.Random.seed = Seed(r => r.Next(1, 7) == roll);
		Play.Run("click RunButton", "wait 0.1");
		Assert.Equal(escapes ? "Travel_Loader" : "FightScene", Application.loadedLevelName);
		Assert.Equal(escapes, p.escapedAttack);
		Assert.Equal(escapes && detour ? "CoalHollow3D" : "DukesPoint3D", p.futureZone);
		Assert.Equal(escapes, p.health == 100);
		Assert.Equal(detour && !escapes, p.transferedInFromDetour);
	}

	[Fact]
	public void HealthAtZeroEndsTheGame() {
		MainPlayer p = FightReady();
		p.health = 4;
		Fight(1, 3);
		// No dodge, so the horde's hit is expected to bring health from 4 to 0.
		UnityEngine.Random.seed = Seed(r => r.Next(1, 11) != 2 && r.Next(1, 6) != 2);
		Play.Run("click FightButton", "wait 0.5");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	/// <summary>A detour fight won with one shot, its reward rolled by the given check.</summary>
	static FightManager WinDetour(MainPlayer p, Func<System.Random, bool> reward) {
		p.transferedInFromDetour = true;
		p.futureRewardAfterFight = true;
		p.levelToTransferToWhenDone = "DukesPoint3D";
		p.strength = 100;
		FightManager fight = Fight(1, 1);
		// strength 100 makes one shot a win, and the reward rolls come after the no-dodge roll in
		// the same sequence.
		UnityEngine.Random.seed = Seed(r => r.Next(1, 11) != 2 && reward(r));
		Play.Run("click FightButton");
		Assert.True(fight.rewardPopupPanel.IsVisible);
		Assert.Equal("FightButton can't be clicked under the open popup", Play.Run("click FightButton"));
		return fight;
	}

	[Theory]
	[InlineData(0, 5, 5)]
	[InlineData(27, 5, 3)]
	public void ADetourWinRewardsGoodsThatFitTheTrunkThenGoesOnThroughTravel(int used, int amount, int given) {
		MainPlayer p = FightReady();
		p.cars.trunkSpaceUsed = used;
		// Reward rolls: 1 chooses goods, 1 chooses water, then 1..10 sets the amount. With 27 used
		// only 3 of the 5 are given, and the full-trunk rows at 30 and 32 give none.
		FightManager fight = WinDetour(p, r => r.Next(0, 2) == 1 && r.Next(0, 8) == 1 && r.Next(1, 11) == amount);
		Assert.Equal(given, p.invWater);
		Assert.Equal("+ " + given, fight.rewardDetails.Text);
		Assert.Equal("Water3", fight.rewardItemSprite.SpriteName);
		Play.Run("click LootOkayButton", "wait 0.1");
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Assert.False(p.transferedInFromDetour);
		Play.Run("wait 2");
		Assert.Equal("DukesPoint3D", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(30)]
	[InlineData(32)]
	public void ADetourWinWithAFullTrunkSaysThereIsNoRoom(int used) {
		MainPlayer p = FightReady();
		p.cars.trunkSpaceUsed = used;
		FightManager fight = WinDetour(p, r => r.Next(0, 2) == 1);
		Assert.Equal("+ 0", fight.rewardDetails.Text);
		Assert.Equal(0, p.getInventoryTotal());
		Play.Run("click LootOkayButton");
		dfLabel alert = Play.Find<dfLabel>("AlertMessageLabel");
		Assert.Equal("You have no room to carry in your trunk to carry the extra supplies.", alert.Text);
		// The alert opens on LootOkay and stays visible after the town loads, until AlertOkay
		// closes it.
		Play.Run("wait 2");
		Assert.Equal("DukesPoint3D", Application.loadedLevelName);
		Play.Run("click AlertOkayButton");
		Assert.False(alert.IsVisible);
	}

	[Theory]
	[InlineData(false, 100, 199)]
	[InlineData(true, 400, 799)]
	public void ADetourWinRewardsCashTheSheriffsMore(bool sheriff, int min, int max) {
		MainPlayer p = FightReady();
		p.sheriffReward = sheriff;
		FightManager fight = WinDetour(p, r => r.Next(0, 2) == 0);
		// A new game starts with 2000 cash, so the difference is the reward: 100..199, or 400..799
		// for the sheriff.
		Assert.InRange(p.cash - 2000, min, max);
		Assert.Equal("$" + (p.cash - 2000), fight.rewardDetails.Text);
		Assert.Equal("CashCard", fight.rewardItemSprite.SpriteName);
	}

	[Fact]
	public void ACashRewardEndsTheDetourSoTheNextTripFightGoesOnToThePickedTown() {
		MainPlayer p = FightReady();
		WinDetour(p, r => r.Next(0, 2) == 0);
		Play.Run("click LootOkayButton", "wait 3");
		Assert.Equal("DukesPoint3D", Application.loadedLevelName);
		// Event 0 forces a fight on the next trip; winning it must reach the picked Coal Hollow,
		// not the Dukes Point stored for the earlier detour.
		Trip("CoalHollowButton", 0);
		Assert.Equal("FightScene", Application.loadedLevelName);
		Play.Run("click FightButton", "wait 0.5");
		Assert.Equal("CoalHollow3D", Application.loadedLevelName);
	}

	static Random_Event Roadside(MainPlayer p, int encounter) {
		p.setLastZone("DukesPoint3D");
		p.setFutureZone("DukesPoint3D");
		// The encounter index comes from Next(0, 20); encounter 4 also needs a further Next(0, 4)
		// roll of 0.
		Load("RandomScene", Seed(r => r.Next(0, 20) == encounter && (encounter != 4 || r.Next(0, 4) == 0)));
		return Play.Find<Random_Event>("Random_Event");
	}

	[Fact]
	public void ARoadsideEncounterAppliesItsOutcomeAndOkayGoesOnToTravel() {
		MainPlayer p = Play.NewGame();
		Random_Event roadside = Roadside(p, 2);
		Assert.Equal("detourTheme", MusicManager.playing.name);
		Assert.Equal("A man is trying to signal your attention, stop and check it out?", roadside.encounterLabel.Text);
		Play.Run("click YesButton");
		int gained = p.cash - 2000;
		Assert.InRange(gained, 20, 119);
		Assert.Contains("give you $" + gained + " and", roadside.infoPopupPanelMessage.Text);
		Assert.Equal("$" + gained, roadside.lootAmount.Text);
		Play.Run("click InfoPopupOkayButton", "wait 0.1");
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Play.Run("wait 2");
		Assert.Equal("DukesPoint3D", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(8, "YesButton", "cash", 200, 699)]
	[InlineData(14, "YesButton", "cash", 340, 708)]
	[InlineData(13, "YesButton", "day", 1, 1)]
	[InlineData(13, "NoButton", "cash", -199, -100)]
	[InlineData(17, "YesButton", "goods", 1, 3)]
	[InlineData(4, "YesButton", "goods", -3, -1)]
	[InlineData(11, "YesButton", "health", -10, -10)]
	public void EachRoadsideAnswerAppliesItsChange(int encounter, string button, string field, int min, int max) {
		MainPlayer p = Play.NewGame();
		// Five food gives the answers that lose goods something to take.
		p.invFood = 5;
		// Picks which player value the row measures: cash, day, health or the inventory total.
		Func<int> value = () => field == "cash" ? p.cash : field == "day" ? p.dayNumber : field == "health" ? p.health : p.getInventoryTotal();
		Roadside(p, encounter);
		int before = value();
		Play.Run("click " + button);
		Assert.InRange(value() - before, min, max);
		Assert.Equal("RandomScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "YesButton", true, false, false)]
	[InlineData(7, "YesButton", true, true, false)]
	[InlineData(12, "NoButton", true, false, false)]
	[InlineData(16, "YesButton", false, false, true)]
	public void RoadsideFightsGoThroughTheDetourToTheFightWithOrWithoutReward(int encounter, string button, bool reward, bool sheriff, bool looters) {
		MainPlayer p = Play.NewGame();
		p.sheriffReward = true; // left from an earlier sheriff encounter
		Roadside(p, encounter);
		Play.Run("click " + button, "click InfoPopupOkayButton", "wait 0.1");
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Assert.True(p.transferedInFromDetour);
		// The rows show which encounters set a reward, which keep sheriffReward (7) or clear it,
		// and which set looters.
		Assert.Equal(reward, p.futureRewardAfterFight);
		Assert.Equal(sheriff, p.sheriffReward);
		Assert.Equal(looters, p.isLooterFight);
		Assert.Equal("DukesPoint3D", p.levelToTransferToWhenDone);
		Play.Run("wait 3");
		Assert.Equal("FightScene", Application.loadedLevelName);
	}

	[Fact]
	public void ANoWithoutItsOwnOutcomeGoesStraightOn() {
		MainPlayer p = Play.NewGame();
		Roadside(p, 8);
		// Answering No to encounter 8 has no outcome of its own, so cash stays at the new-game
		// 2000 and travel goes on.
		Play.Run("click NoButton", "wait 0.1");
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Assert.Equal(2000, p.cash);
	}
}
