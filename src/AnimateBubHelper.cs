using UnityEngine;

/// <summary>
/// Plays the help bub's legacy animation clips by index.
/// </summary>
public class AnimateBubHelper : MonoBehaviour {

	public string[] bubAnimations;

	public void playBubAnimation(int index) {
		animation.Play(bubAnimations[index]);
	}
}
