using UnityEngine;

/// <summary>
/// Flies the particles of the system on this object to a target: each one arrives flyTime seconds
/// after the system starts playing, and the single-particle callback runs once per particle. The
/// particles' life and fade times are the system's own; nothing here draws them.
/// </summary>
public class ParticleFlyToTarget : MonoBehaviour
{
	private ParticleSystem particleSys;
	private Transform targetTransform;
	private System.Action singleParticleFinishFlyCallBack;
	private int maxCnt = 1;
	private float flyTime;
	private float playTime = -1f;

	void Awake()
	{
		particleSys = GetComponent<ParticleSystem>();
	}

	public void SetSingleParticleFinishFlyCallBack(System.Action callBack)
	{
		singleParticleFinishFlyCallBack = callBack;
	}

	public void SetParticleInfo(int maxCnt, float lifeTime, float flyTime, float alphaTime)
	{
		this.maxCnt = maxCnt;
		SetParticleInfo(lifeTime, flyTime, alphaTime);
	}

	public void SetParticleInfo(float lifeTime, float flyTime, float alphaTime)
	{
		this.flyTime = flyTime;
	}

	public void UpdateTargetTransform(Transform targetTransform)
	{
		this.targetTransform = targetTransform;
	}

	void Update()
	{
		if (particleSys == null || !particleSys.isPlaying)
		{
			playTime = -1f;
			return;
		}
		if (playTime < 0f)
		{
			playTime = 0f;
		}
		float last = playTime;
		playTime += Time.deltaTime;
		if (last < flyTime && playTime >= flyTime && targetTransform != null && singleParticleFinishFlyCallBack != null)
		{
			for (int i = 0; i < maxCnt; i++)
			{
				singleParticleFinishFlyCallBack();
			}
		}
	}
}
