using UnityEngine;

/// <summary>
/// Copies the three strengths into SceneParticleUtil every frame, so inspector changes apply at
/// once; the last enabled instance to run Update decides the values.
/// </summary>
public class GolfHitEftFactor : MonoBehaviour
{
	public float velocity_power_high = 3f;
	public float velocity_power_middle = 2f;
	public float velocity_power_little = 1f;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		SceneParticleUtil.velocity_power_big = velocity_power_high;
		SceneParticleUtil.velocity_power_middle = velocity_power_middle;
		SceneParticleUtil.velocity_power_little = velocity_power_little;
	}
}
