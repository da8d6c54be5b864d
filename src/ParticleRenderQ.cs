using UnityEngine;

/// <summary>
/// Puts the particle renderers under this object in front of the UI panels.
/// </summary>
public class ParticleRenderQ : MonoBehaviour
{
	public int renderQ = 3100;

	void Start()
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].material.renderQueue = renderQ;
		}
	}
}
