/*
 * Loads particle prefabs by Resources path, places them at a position, and starts or stops every
 * ParticleSystem inside them.
 */
using UnityEngine;

/// <summary>
/// Makes and plays the particle effects kept under Resources/Particle.
/// </summary>
public class SceneParticleUtil
{
	public const string effect_unLock = "Particle/effect_unLock";
	public const string effect_Scenery = "Particle/effect_Scenery";
	public const string effect_Scenery01 = "Particle/effect_Scenery01";

	// Hit effect strengths, set each frame by GolfHitEftFactor.
	public static float velocity_power_big = 3f;
	public static float velocity_power_middle = 2f;
	public static float velocity_power_little = 1f;

	public static GameObject GetParticle(string name, Vector3 position)
	{
		// The asset is loaded and instantiated on each call; a path with no asset makes
		// Resources.Load return null and Instantiate throw.
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(name));
		go.transform.position = position;
		return go;
	}

	public static void PlayParticle(GameObject go)
	{
		// Passing true includes systems under inactive children as well.
		ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Play();
		}
	}

	public static void StopParticle(GameObject go)
	{
		// The same search as PlayParticle, so every system it started is stopped.
		ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Stop();
		}
	}
}
