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
        SceneParticleUtil.PlayParticle(gameObject);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
