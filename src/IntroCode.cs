using UnityEngine;
using System.Collections;

/// <summary>
/// Intro scene that moves to the menu on its own after a fixed wait.
/// </summary>
public class IntroCode : MonoBehaviour 
{
	
	void Start()
	{			//There's a three second delay for every new game
		StartCoroutine(loadNext());
	}

	IEnumerator loadNext()
	{
		// The scene holds for three seconds before the menu starts loading.
		yield return new WaitForSeconds(3);
		Application.LoadLevelAsync("MenuScreen");
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
