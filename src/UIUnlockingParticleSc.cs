using UnityEngine;

/// <summary>
/// The unlock effect on a match-mode card: shown while it plays, hidden after.
/// </summary>
public class UIUnlockingParticleSc : MonoBehaviour
{
	public void Play()
	{
		NGUITools.SetActive(gameObject, true);
		SceneParticleUtil.PlayParticle(gameObject);
	}

	public void Hide()
	{
		SceneParticleUtil.StopParticle(gameObject);
		NGUITools.SetActive(gameObject, false);
	}
}
