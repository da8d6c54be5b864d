/*
 * Splits an audio clip into five equal segments and plays the one chosen by this object's vertical
 * position while it is dragged. Play seeks to the segment and records stopTime, and Update stops
 * the source once playback passes it. A new segment starts only when nothing is playing.
 */
using UnityEngine;


/// <summary>
/// Test string audio.
/// </summary>
public class TestStringAudio : MonoBehaviour 
{
	private AudioSource audioSource;
	
	private float stopTime;
	
	private float minDragDistance = -400;
	private float maxDragDistance = 400;
	private int playStep = 1; //默认是第一个声音

	// Use this for initialization
	void Start () 
	{
		audioSource = GetComponent<AudioSource>();
		
		float clipLen = audioSource.clip.length;
		Debug.LogError(clipLen);
		
		float step5Len = clipLen / 5.0f;

	    for (int i = 1; i <= 5; ++i)
		{
			
			float startTime = (i - 1) * step5Len;
			
			float endTime = startTime + step5Len;
		}
		
	}


	// Update is called once per frame
	void Update () 
	{
		if (audioSource.isPlaying && audioSource.time >= stopTime)
		{
			audioSource.Stop();
			
			stopTime = 0;
		}
	}

	public void Play(int step)
	{
		Debug.LogError(step);
		
		step = Mathf.Clamp(step, 1, 5);
		 
		if (audioSource.isPlaying && playStep == step)
		{
			return;
		}

		if (audioSource.isPlaying)
		{	
			return;
		}

		playStep = step;
		audioSource.time = (playStep - 1) * audioSource.clip.length / 5.0f;
		
		audioSource.Play();
		
		stopTime = audioSource.time + audioSource.clip.length / 5.0f;
	}

	void OnDrag()
	{
		float yy = this.transform.localPosition.y;

		if (yy >= minDragDistance && yy <= maxDragDistance)
		{
			float stepDis = (maxDragDistance - minDragDistance) / 5;

			// stepDis is 160. At y = -400 the step is (0+160)/160 = 1; at y = 0 it is 560/160 =
			// 3.5, cast to 3; at y = 400 it is 6, which Play clamps to 5.
			int step = (int)((yy - minDragDistance + stepDis) / stepDis);

			Play(step);
		}
	}
}
