/*
 * Sets the music volume from saved settings at startup and picks a music track for each scene as
 * it loads, handing both to MusicManager.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioClip mainMenuTheme, detourTheme, deathTheme, creditsTheme, citySounds01, citySounds02;
	public float defaultVolume = 0.15f;
	// Use this for initialization

	void Start () 
	{
		float currVol = PlayerPrefs.GetFloat("Settings_Volume");
		// A missing setting reads back as 0, so on a first run, or with a stored value of 0 or
		// below, defaultVolume is used and also saved for later runs.
		if(currVol <= 0.0f)
		{
			PlayerPrefs.SetFloat("Settings_Volume", defaultVolume);
			MusicManager.setVolume(defaultVolume, 0.0f);
		}
		else
		{
			MusicManager.setVolume(currVol, 0.0f);
		}
	}
	
	void OnLevelWasLoaded() 
	{
		// Scenes not listed here, and the intro scene, keep whatever track is already playing.
		switch (Application.loadedLevelName) 
		{
			case "EvdaNixIntro":
				break;
			case "MenuScreen":
				MusicManager.play(mainMenuTheme, 0.0f, 0.0f);
				break;
			case "RandomScene":
				MusicManager.stop(1.0f);
				MusicManager.play(detourTheme, 0.75f, 1.0f);
				break;
			case "Credits":
				MusicManager.play(creditsTheme, 3.0f, 3.0f);
				break;
			case "GameOver":
				MusicManager.play(deathTheme, 3.0f, 3.0f);
				break;
			case "EvansCity3D":
			case "AnthemCity3D":
			case "CoalHollow3D":
			case "DukesPoint3D":
				MusicManager.stop(1.0f);
				MusicManager.play(citySounds01, 2.0f, 2.0f);
				break;
			case "DenboCounty3D":
			case "EHickory3D":
			case "WHickory3D":
				MusicManager.stop(1.0f);
				MusicManager.play(citySounds02, 2.0f, 2.0f);
				break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
