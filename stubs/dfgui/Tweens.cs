// Stand-in for the df GUI library: tweens. A tween runs for Length seconds of game time;
// nothing is bound to a property.
using UnityEngine;

public class dfTweenPlayableBase : MonoBehaviour {
	float started, pausedAt;
	bool playing, paused;
	public float Length { get; set; } = 1f;

	float Elapsed {
		get { return (paused ? pausedAt : Time.time) - started; }
	}

	public bool IsPlaying {
		get { return playing && Elapsed < Length; }
	}

	public bool IsPaused {
		get { return paused && IsPlaying; }
	}

	public void Play() {
		started = Time.time;
		playing = true;
		paused = false;
	}

	public void Pause() {
		if (IsPlaying && !paused) {
			pausedAt = Time.time;
			paused = true;
		}
	}

	/// <summary>Back to the start, unpaused.</summary>
	public void Reset() {
		started = Time.time;
		paused = false;
	}

	public void Stop() {
		playing = false;
		paused = false;
	}
}

public class dfTweenFloat : dfTweenPlayableBase {
}

public class dfTweenVector3 : dfTweenPlayableBase {
	public Vector3 StartValue { get; set; }
	public Vector3 EndValue { get; set; }
}

public class dfTweenGroup : dfTweenPlayableBase {
}
