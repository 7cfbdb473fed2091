/*
 * Flickers the light: a random intensity from 0.1 to 0.5, held for 0.25 to 1 second, then repeated
 * by a fresh coroutine.
 */
using UnityEngine;
using System.Collections;

public class BlinkLight : MonoBehaviour {
	void Start () 
	{
		StartCoroutine( changeLight() );
	}
	
	void Update () 
	{
		
	}
	private IEnumerator changeLight()
	{
		light.intensity = Random.Range(0.1f, 0.5f);
		yield return new WaitForSeconds(Random.Range(0.25f, 1.0f));
		StartCoroutine( changeLight() );
	}
}
