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
        SceneParticleUtil.PlayParticle(gameObject);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
