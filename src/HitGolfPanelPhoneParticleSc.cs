/*
 * Sets up a particle effect on the 2DUI layer that starts hidden. Show activates it and plays it;
 * Hide stops it but leaves it active; Reset stops it and deactivates it.
 */
using UnityEngine;

public class HitGolfPanelPhoneParticleSc : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        ParticleSystem[] allParticleSystems = this.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < allParticleSystems.Length; i++)
        {
            allParticleSystems[i].renderer.sortingOrder = 3;
            // With playOnAwake off, reactivation alone does not start playback; Show starts it
            // explicitly.
            allParticleSystems[i].playOnAwake = false;
        }

        NGUITools.SetLayer(this.gameObject, LayerMask.NameToLayer("2DUI"));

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
        // Deactivation follows the stop, so Start leaves the effect invisible until Show is
        // called.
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
