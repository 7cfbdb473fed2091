// Travel_Loader: the loading screen between zones, with its bar, tip and day labels, the detour
// (fight) screen and the normal screen with its three zombies, one or two shown per trip.
using UnityEngine;

public static partial class Scenes {
	public static void TravelLoader() {
		TravelLoader loader = Host.Add<TravelLoader>(Host.Make("TravelLoader"));
		GameObject root = loader.gameObject;
		loader.loaderProgressBar = Host.Control<dfProgressBar>("LoaderProgressBar", root);
		loader.tipLabel = Host.Control<dfLabel>("TipLabel", root);
		loader.detourLoading = Host.Make("DetourLoading", root, false);
		loader.defaultNormalLoading = Host.Make("DefaultNormalLoading", root);
		loader.dayNumberLabel = Host.Control<dfLabel>("TravelDayLabel", loader.defaultNormalLoading);
		loader.runningZombie = Zombie("RunningZombie", loader.defaultNormalLoading);
		loader.runningLooter = Zombie("RunningLooter", loader.defaultNormalLoading);
		loader.scratchHeadZombie = Zombie("ScratchHeadZombie", loader.defaultNormalLoading);

		// The fight tween runs by itself on the detour screen (an auto-run tween in the scene file);
		// the loader holds the next scene back until it has played.
		loader.fightTween = Host.Control<dfTweenVector3>("FightTween", loader.detourLoading);
		loader.fightTween.Length = 2.5f;
		if (GameObject.FindGameObjectWithTag("Player").GetComponent<MainPlayer>().loadFightDetour) {
			loader.fightTween.Play();
		}
	}

	static GameObject Zombie(string name, GameObject parent) {
		GameObject zombie = Host.Make(name, parent, false);
		Host.Add<TravelLoaderZombie>(zombie);
		zombie.AddComponent<Animation>();
		return zombie;
	}
}
