using UnityEngine;

/// <summary>
/// Calls Play on the attached legacy Animation every frame, so the clip keeps looping without a
/// loop setting.
/// </summary>
public class AnimateZombieAttack : MonoBehaviour {

void Start() 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		animation.Play ();
	}
}
