/*
 * Groups child particle systems that Play activates and starts together and Hide deactivates,
 * stops and clears. A ParticleRenderQ is attached in Awake and exposed to callers.
 */
using UnityEngine;

public class OpenBoxContainerSc : MonoBehaviour
{
    [System.NonSerialized]
    public ParticleRenderQ particleRenderQ;

	void Awake()
    {
        particleRenderQ = this.gameObject.AddComponent<ParticleRenderQ>();
    }

	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    public void Hide()
    {
        this.gameObject.SetActive(false);

        // The true argument is needed because the object was just deactivated; without it no
        // systems would be found.
        ParticleSystem[] allPareticleSys = this.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < allPareticleSys.Length; i++)
        {
            if (allPareticleSys[i].isPlaying)
            {
                allPareticleSys[i].Stop();
            }
            if (allPareticleSys[i].IsAlive())
            {
                allPareticleSys[i].Clear();
            }
        }
    }

    public void Play()
    {
        this.gameObject.SetActive(true);

        ParticleSystem[] allPareticleSys = this.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < allPareticleSys.Length; i++)
        {
            // Systems already running are left alone rather than restarted.
            if (allPareticleSys[i].isPlaying == false)
            {
                allPareticleSys[i].Play();
            }
        }
    }
}
