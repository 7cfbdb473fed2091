/*
 * Plays sound effects for the ball and bricks and keeps a mute toggle that is saved in
 * PlayerPrefs. Start restores the saved state, and Update flips it when SoundButton is clicked.
 * The play methods use PlayOneShot on this object's AudioSource, so muting that source silences
 * all of them.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public AudioClip blip01;
	public AudioClip blip02;
	public AudioClip blip03;
	public AudioClip blip04;
	public AudioClip blip05;
	public AudioClip blip06;
	
	public AudioClip bounce01;
	public AudioClip bounce02;
	public AudioClip crash01;
	public AudioClip secretCode01;
	
	public SpriteRenderer soundButton;
	public Sprite soundOnSprite;
	public Sprite soundOffSprite;
	
	private bool soundOn = true;
	
	void Start()
	{
		// The stored value is 0 when nothing was saved, 1 for on and 2 for off; 0 keeps the
		// default of on and leaves the button sprite as it is.
		var savedSoundOn = PlayerPrefs.GetInt("player_soundOn");
		if (savedSoundOn >= 1) 
		{
			if (savedSoundOn == 1) 
			{
				soundOn = true;
			} 
			else 
			{
				soundOn = false;
			}
			
			GetComponent<AudioSource>().mute = !soundOn;
			
			if (soundOn) {
				soundButton.sprite = soundOnSprite;
			} else {
				soundButton.sprite = soundOffSprite;
			}
			
		}
	}

	void Update () {
		
		if (Input.GetMouseButtonDown(0)) 
		{
			 RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, LayerMask.NameToLayer("ButtonLayer"));
        
			
		if (hit && hit.collider.name == "SoundButton")
			{
			
				soundOn = !soundOn;
				
				GetComponent<AudioSource>().mute = !soundOn;
				
				// Set button sprite
				if (soundOn) {
					soundButton.sprite = soundOnSprite;
				} else {
					soundButton.sprite = soundOffSprite;
				}
				
				var soundOnInt = (soundOn) ? 1 : 2;
				PlayerPrefs.SetInt("player_soundOn", soundOnInt);
			}
			
		}
	

	}
	
	public void playBrickBlip(Color color)
	{
		if (color == Color.red) {
			audio.PlayOneShot (blip01);
		} 
		else if (color == Color.cyan) {
			audio.PlayOneShot (blip02);
		} 
		else if (color == Color.blue) {
			audio.PlayOneShot (blip03);
		} 
		else if (color == Color.green) {
			audio.PlayOneShot (blip04);
		} 
		else if (color == Color.yellow) {
			audio.PlayOneShot (blip05);
		} 
		else if (color == Color.white) {
			audio.PlayOneShot (blip06);
		}
	}
	
	/// <summary>
	/// Ball passes 1 for walls and 2 for the paddle; any other value plays nothing.
	/// </summary>
	public void playBounce(int type)
	{
		if (type == 1) {
			audio.PlayOneShot (bounce01);
		} else if (type == 2) {
			audio.PlayOneShot (bounce02);
		}
	}
	
		public void playCrash()
	{
		audio.PlayOneShot (crash01);
	}
	
	public void playCode()
	{
		audio.PlayOneShot (secretCode01);
	}
	
}
