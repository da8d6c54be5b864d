// Stand-in for NGUI's SpringPosition: eases localPosition toward a target, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Vector3 pos = NGUIMath.SpringLerp(transform.localPosition, target, strength, Time.deltaTime);
		if ((pos - target).sqrMagnitude < 0.01f)
		{
			pos = target;
			// Stops without calling any onFinished delegates, which NGUI's SpringPosition runs
			// when it arrives.
			enabled = false;
		}
		transform.localPosition = pos;
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}
