/*
 * Groups child particle systems and NGUI widgets for a display shown above the rest of the UI.
 * Awake attaches a ParticleRenderQ and raises widget depths; Play and Hide toggle the object and
 * its particles together, and IsPlaying reports whether any active system is still running.
 */
using UnityEngine;

public class OpenBoxNewStuffContainerSc : MonoBehaviour
{
    [System.NonSerialized]
    public ParticleRenderQ particleRenderQ;

    void Awake()
    {
        particleRenderQ = this.gameObject.AddComponent<ParticleRenderQ>();

        //将gui 层级加大，屏蔽ui按钮
        UIWidget[] allWidgets = this.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < allWidgets.Length; i++)
        {
            // Depths up to 500 gain 500 so these widgets draw over other UI buttons: depth 10
            // becomes 510, while depth 600 is left unchanged.
            if (allWidgets[i].depth <= 500)
            {
                allWidgets[i].depth += 500;
            }
        }
    }

    void Start()
    {

    }

    void Update()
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
            if (allPareticleSys[i].isPlaying == false)
            {
                allPareticleSys[i].Play();
            }
        }
    }

    public bool IsPlaying()
    {
        // An inactive object counts as not playing without checking its systems; otherwise one
        // running active child is enough to return true.
        if (this.gameObject.activeSelf == false)
            return false;

        ParticleSystem[] allPareticleSys = this.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < allPareticleSys.Length; i++)
        {
            if (allPareticleSys[i].isPlaying)
            {
                return true;
            }
        }
        return false;
    }
}
