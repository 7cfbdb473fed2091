/*
 * Walks a loader zombie forward along its local z axis, looping the walk animation while state is
 * funnierWalk.
 */
using UnityEngine;

public class TravelLoaderZombie : MonoBehaviour {
	public string state;

	private float timer;
	private float rnd;


	void Start(){

		state = "funnierWalk";

	}

	void Update(){
		if(timer > 0) timer -= Time.deltaTime * 30;//slow factor down

		if(state == "idle_scratchHead") timer = 30f;

		if(state == "funnierWalk"){
			if(timer <= 0){
				// The int overload gives 1 to 99; 1 to 89 keeps walking, 91 to 99 switches to
				// idle_normal, and 90 matches neither, so the roll repeats next frame.
				rnd = Random.Range(1, 100);
				if(rnd > 0 && rnd < 90){
					state = "funnierWalk";
					timer = 30f;
				}
				if(rnd > 90f && rnd < 100f){
					state = "idle_normal";
					timer = 30f;
				}
			}
		}

		if(state == "funnierWalk"){
			transform.Translate(0, 0, 1f * Time.deltaTime);
		}

		if(state == "funnierWalk" && !animation.IsPlaying("funnierWalk")){
			animation.CrossFade("funnierWalk", 0.2f);
		}

	}

}
