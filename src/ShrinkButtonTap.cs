/*
 * Animates a dfControl's size on press and release: OnMouseDown and OnMouseUp record the current
 * scale factor and a target, and Update lerps height and width from the stored original size over
 * timeLength seconds. ZOrder is raised to zActive while pressed, and release also plays the tick
 * sound through MainPlayer.
 */
using UnityEngine;

public class ShrinkButtonTap : MonoBehaviour {

	private dfControl myControl;
	//Set original height/width and current height
	private float height, width, sizeNow, sizeTarget, timeStart;
	public float sizeDefault = 1f, sizeOver = 1.1f, sizePressed = 1.1f, timeLength = 0.25f;
	public int zDefault, zActive = 1;
	private bool over = false;
	private GameObject mainPlayer;

	// Use this for initialization
	void Start () {
		myControl = GetComponent<dfControl> ();
		myControl.ZOrder = zDefault;
		// Original size is taken once in Start; every later size is a factor of it.
		height = myControl.Height;
		width = myControl.Width;
		sizeNow = sizeDefault;
		sizeTarget = sizeDefault;
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
	}

	public void OnMouseEnter(dfControl control, dfMouseEventArgs mouseEvent){}

	public void OnMouseLeave(dfControl control, dfMouseEventArgs mouseEvent){
	}

	public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent){
		// Starting from the current factor lets a new animation pick up mid-way, e.g. original
		// height 100 and current height 105 give 1.05.
		sizeNow = myControl.Height/height;
		sizeTarget = sizePressed;
		timeStart = Time.time;
		myControl.ZOrder = zActive;
	}	
	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent){
		//play tick even if its disabled
		mainPlayer.GetComponent<MainPlayer>().playTick();
		sizeNow = myControl.Height/height;
		if(over){
			sizeTarget = sizeOver;
			myControl.ZOrder = zActive;
		}
		else{
			sizeTarget = sizeDefault;
			myControl.ZOrder = zDefault;
		}

		timeStart = Time.time;
	}
			
	// Update is called once per frame
	void Update () {
		if(timeStart >= Time.time-timeStart+timeLength){
			myControl.Height = (int)height * Mathf.Lerp(sizeNow, sizeTarget, (Time.time-timeStart)/timeLength);
			myControl.Width = (int)width * Mathf.Lerp(sizeNow, sizeTarget, (Time.time-timeStart)/timeLength);
		}
	}
}
