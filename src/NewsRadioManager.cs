/*
 * Drives a slide-up radio panel that scrolls a breaking-news line while it is raised. setNewsAlert
 * stores the text and area and flashes a light. Opening the panel stops the flashing. Update
 * restarts the scroll tween whenever it finishes and pauses it while the panel is down. A toggle
 * button alternates the panel between up and down using a click counter.
 */
using UnityEngine;

public class NewsRadioManager : MonoBehaviour {

    /// <summary>
    /// Counts toggle presses: 1 means raised, and reaching 2 lowers the panel and resets it to 0.
    /// </summary>
    int click;
    bool isCBRadioUp;

    public dfTweenVector3 slideDownTween;
    public dfTweenVector3 slideUpTween;
    
    public dfLabel breakingNewsLabel;

    public dfTweenVector3 breakingNewsTween;

    public GameObject mainPlayer;

    public string breakingNewsMessage;

    public AudioClip newsTickerFX;

    public bool doWeHaveNews;

    public dfSprite lightFlasher;
    public dfTweenFloat lightFlasherTween;
    public dfLabel areaNameLabel;




	// Use this for initialization
	void Start () {
	
	}

    public void setNewsAlert(string message, string area)
    {
        areaNameLabel.Text = area;
        // The message is only copied to the label when the scroll tween restarts in Update.
        breakingNewsMessage = message;
        lightFlasher.IsVisible = true;
        lightFlasherTween.Play();
    }

	
	void OnLevelWasLoaded(){
		
	}
	// Update is called once per frame
	void Update () {

        if (isCBRadioUp)
        {
            if(!breakingNewsTween.IsPlaying)
            {
                breakingNewsLabel.Text = breakingNewsMessage;
                // The end x is the negative label width, e.g. a 400-wide label ends at x -400,
                // keeping the start y and z, so the text slides fully past its start.
                breakingNewsTween.EndValue = new Vector3(breakingNewsLabel.Width * -1, breakingNewsTween.StartValue.y, breakingNewsTween.StartValue.z);
                breakingNewsTween.Play();
            }
            else if (breakingNewsTween.IsPaused)
            {
                // A tween left paused from lowering the panel is reset here.
                breakingNewsTween.Reset();
            }
        }
        else if (!isCBRadioUp)
        {
            breakingNewsTween.Pause();
        }
	}

    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {
        mainPlayer.GetComponent<MainPlayer>().playTick();
        if (control.name == "ShowHideButton")
        {
            click++;
            if (click == 1)
            {
                slideUpTween.Play();
                isCBRadioUp = true;
                // Raising the panel counts as reading the alert, so the flasher is stopped and
                // hidden.
                if (lightFlasherTween.IsPlaying)
                {
                    lightFlasherTween.Stop();
                    lightFlasher.IsVisible = false;
                }
            }

            if (click == 2)
            {
                slideDownTween.Play();
                click = 0;
                isCBRadioUp = false;
                
            }
        }
    }
}
