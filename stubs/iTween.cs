// Stand-in for iTween: moves its object to a position over a time, then sends its oncomplete
// message to its own object.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	static List<iTween> running = new List<iTween>();
	public Vector3 position;
	public float time = 1f;
	public string oncomplete;
	Vector3 from;
	float elapsed;

	void Start() {
		from = transform.position;
		running.Add(this);
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp(elapsed / time, 0f, 1f);
		transform.position = from + (position - from) * t;
		if (t >= 1f) {
			running.Remove(this);
			enabled = false;
			if (oncomplete != "") {
				gameObject.SendMessage(oncomplete);
			}
		}
	}

	/// <summary>Ends every running tween where it is.</summary>
	public static void Stop() {
		foreach (iTween tween in running) {
			tween.enabled = false;
		}
		running.Clear();
	}
}
