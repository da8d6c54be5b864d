using UnityEngine;

/// <summary>
/// The glow particle behind a top toast's icon.
/// </summary>
public class AchGlowParticleSc : MonoBehaviour
{
    void Awake()
    {
        Hide();
    }

    public void Play()
    {
        gameObject.SetActive(true);
        ParticleSystem[] psAry = GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < psAry.Length; i++)
        {
            psAry[i].Play();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
