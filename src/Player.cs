using UnityEngine;

/// <summary>
/// The golfer: the swing and putt animation events (forwarded by PlayerSkeletonSc) mark the
/// stroke's phases and play the swing sounds.
/// </summary>
public class Player : MonoBehaviour
{
	public AudioSource swing1Audio;
	public AudioSource swing2Audio;
	public AudioSource swing3Audio;

	public bool isSwinging;
	public bool isPutting;
	public bool hasHitGolf;

	public void StartSwingAnimEvent()
	{
		isSwinging = true;
		hasHitGolf = false;
	}

	// The club meets the ball.
	public void SwingAnimEvent()
	{
		hasHitGolf = true;
	}

	public void FinishSwingAnimEvent()
	{
		isSwinging = false;
	}

	public void StartPutterAnimEvent()
	{
		isPutting = true;
		hasHitGolf = false;
	}

	public void PutterAnimEvent()
	{
		hasHitGolf = true;
	}

	public void FinishPutterAnimEvent()
	{
		isPutting = false;
	}

	public void Play_Swing_1_Audio()
	{
		swing1Audio.Play();
	}

	public void Play_Swing_2_Audio()
	{
		swing2Audio.Play();
	}

	public void Play_Swing_3_Audio()
	{
		swing3Audio.Play();
	}
}
