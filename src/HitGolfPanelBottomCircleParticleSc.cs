/*
 * Sets up a particle effect on the golfTwo_down layer that starts hidden. Show activates it and
 * plays it; Hide stops it but leaves it active; Reset stops it and deactivates it.
 */
using UnityEngine;

public class HitGolfPanelBottomCircleParticleSc : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        ParticleSystem[] allParticleSystems = this.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < allParticleSystems.Length; i++)
        {
            allParticleSystems[i].renderer.sortingOrder = 3;
            // With playOnAwake off, activating the object in Show does not start the systems;
            // playback waits for PlayParticle.
            allParticleSystems[i].playOnAwake = false;
        }

        // NGUITools.SetLayer applies the layer to this object and all its children.
        NGUITools.SetLayer(this.gameObject, LayerMask.NameToLayer("golfTwo_down"));

        Reset();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Reset()
    {
        if (this.gameObject.activeSelf)
        {
            SceneParticleUtil.StopParticle(this.gameObject);
        }
        this.gameObject.SetActive(false);
    }

    public void Show()
    {
        if (this.gameObject.activeSelf == false)
        {
            this.gameObject.SetActive(true);
        }
        SceneParticleUtil.PlayParticle(this.gameObject);
    }

    public void Hide()
    {
        if (this.gameObject.activeSelf)
        {
            SceneParticleUtil.StopParticle(this.gameObject);
        }
    }
}
