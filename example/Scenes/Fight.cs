// FightScene: FightManager with its two cameras and their hidden enemy models, the Fight and Run
// buttons, and the hidden reward popup with the spinning sunburst behind it; a blinking light.
using UnityEngine;

public static partial class Scenes {
	public static void Fight() {
		FightManager fight = Host.Add<FightManager>(Host.Make("FightManager"));
		// Every object but FightLight hangs under the manager's object; the enemy models hang one
		// level lower, under the two camera objects.
		GameObject root = fight.gameObject;
		fight.camera1 = Host.Make("Camera1", root);
		fight.camera2 = Host.Make("Camera2", root);
		fight.camera1.AddComponent<Camera>();
		fight.camera2.AddComponent<Camera>();
		// The single, group and herd models come in pairs, one under each camera; the two looters
		// exist only under camera2.
		fight.single1 = FightEnemy("single1", fight.camera1);
		fight.group1 = FightEnemy("group1", fight.camera1);
		fight.herd1 = FightEnemy("herd1", fight.camera1);
		fight.single2 = FightEnemy("single2", fight.camera2);
		fight.group2 = FightEnemy("group2", fight.camera2);
		fight.herd2 = FightEnemy("herd2", fight.camera2);
		fight.looter01 = FightEnemy("looter01", fight.camera2);
		fight.groupLooter01 = FightEnemy("groupLooter01", fight.camera2);
		Host.Control<dfButton>("FightButton", root);
		Host.Control<dfButton>("RunButton", root);

		Host.Add<SunburstSpinner>(Host.Make("Sunburst", root));
		fight.rewardPopupPanel = Host.Control<dfPanel>("RewardPopupPanel", root);
		fight.rewardPopupPanel.IsVisible = false;
		// The label, the sprite and the okay button are children of the reward panel, not of the
		// root.
		fight.rewardDetails = Host.Control<dfLabel>("RewardDetails", fight.rewardPopupPanel.gameObject);
		fight.rewardItemSprite = Host.Control<dfSprite>("RewardItemSprite", fight.rewardPopupPanel.gameObject);
		Host.Control<dfButton>("LootOkayButton", fight.rewardPopupPanel.gameObject);

		GameObject light = Host.Make("FightLight");
		light.AddComponent<Light>();
		Host.Add<BlinkLight>(light);
	}

	/// <summary>
	/// Each enemy is made with false under its camera, like the other hidden parts, gets the same
	/// "attack" clip and an AnimateZombieAttack, and is returned for the manager's field.
	/// </summary>
	static GameObject FightEnemy(string name, GameObject camera) {
		GameObject enemy = Host.Make(name, camera, false);
		enemy.AddComponent<Animation>().clip = "attack";
		Host.Add<AnimateZombieAttack>(enemy);
		return enemy;
	}
}
