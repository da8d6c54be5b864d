using UnityEngine;

/// <summary>
/// Calls OnTime every interval seconds of real time (once when not looping), counted in Update.
/// </summary>
public class SimpleTimer {
	public delegate void OnTimeDelegate();

	public event OnTimeDelegate OnTime;

	private float interval;
	private bool isLoop;
	private float time;
	private bool isRunning;

	public SimpleTimer(float interval, bool isLoop = true) {
		this.interval = interval;
		this.isLoop = isLoop;
	}

	public void Init() {
		time = 0f;
		isRunning = false;
	}

	// isFireNow runs OnTime at once as well.
	public void Restart(bool isFireNow) {
		time = 0f;
		isRunning = true;
		if (isFireNow) {
			Fire();
		}
	}

	public void Update() {
		if (!isRunning) {
			return;
		}
		time += Time.unscaledDeltaTime;
		if (time >= interval) {
			time -= interval;
			isRunning = isLoop;
			Fire();
		}
	}

	void Fire() {
		if (OnTime != null) {
			OnTime();
		}
	}
}
