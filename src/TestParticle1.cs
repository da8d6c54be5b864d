/*
 * Debug keys act on the ParticleSystems under this object: Q pauses them, W plays any that are not
 * playing, and E stops them. Every frame it also logs a separator and each system's isPlaying
 * flag.
 */
using UnityEngine;

/// <summary>
/// Test particle1.
/// </summary>
public class TestParticle1 : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // The systems are looked up again on every key press, so a system added since the last
            // press is included.
            ParticleSystem[] parSys = GetComponentsInChildren<ParticleSystem>();

            for (int i = 0; i < parSys.Length; ++i)
            {
                parSys[i].Pause();
            }
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            ParticleSystem[] parSys = GetComponentsInChildren<ParticleSystem>();

            for (int i = 0; i < parSys.Length; ++i)
            {
                // Only systems reporting isPlaying false, for example stopped or paused ones, are
                // told to play.
                if (!parSys[i].isPlaying)
                {
                    parSys[i].Play();
                }
            }
        }




        if (Input.GetKeyDown(KeyCode.E))
        {
            ParticleSystem[] parSys = GetComponentsInChildren<ParticleSystem>();

            for (int i = 0; i < parSys.Length; ++i)
            {
                parSys[i].Stop();

                Debug.LogError("Stop QQQQQQQQQQQQQQQQQQQQQQQQQ");
            }
        }


        // This runs every frame whatever key is pressed, so the console gets one separator plus
        // one line per system per frame.
        Debug.LogError("=======================");						
		ParticleSystem[] parSys1 = GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < parSys1.Length; ++i)
		{
			Debug.LogError("parSys[i].isPlaying=" + parSys1[i].isPlaying);
		}
	}


}
