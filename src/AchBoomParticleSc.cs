using UnityEngine;

/// <summary>
/// The burst particle of a top toast: plays once when the toast completes.
/// </summary>
public class AchBoomParticleSc : MonoBehaviour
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
