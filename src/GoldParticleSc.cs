/*
 * Runs a two-part reward burst: the particle system on this object and one on its direct child
 * effect_star, each paired with a ParticleFlyToTarget that is added if absent. SetParticleInfo and
 * SetTargetTransform configure both parts, and Play passes the target on before starting both
 * systems.
 */
using UnityEngine;

public class GoldParticleSc : MonoBehaviour
{
    private ParticleSystem goldParticleSys;
    private ParticleFlyToTarget goldFlyToTarget;
    private ParticleSystem starParticleSys;
    private ParticleFlyToTarget starFlyToTarget;

    private Transform targetTransform;

    void Awake()
    {
        goldParticleSys = GetComponent<ParticleSystem>();
        // World simulation space keeps particles already in flight from following the emitter if
        // it moves.
        goldParticleSys.simulationSpace = ParticleSystemSimulationSpace.World;
        goldFlyToTarget = GetComponent<ParticleFlyToTarget>();
        if (goldFlyToTarget == null)
        {
            goldFlyToTarget = this.gameObject.AddComponent<ParticleFlyToTarget>();
        }

        GameObject starObj = this.transform.Find("effect_star").gameObject;
        starParticleSys = starObj.GetComponent<ParticleSystem>();
        starParticleSys.simulationSpace = ParticleSystemSimulationSpace.World;
        starFlyToTarget = starObj.GetComponent<ParticleFlyToTarget>();
        if (starFlyToTarget == null)
        {
            starFlyToTarget = starObj.AddComponent<ParticleFlyToTarget>();
        }

        // Only active children are returned here, so a system under an inactive child keeps its
        // own sorting order.
        ParticleSystem[] allPareticleSys = this.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < allPareticleSys.Length; i++)
        {
            allPareticleSys[i].renderer.sortingOrder = 3;
        }
    }

    void Start()
    {
        UpdateScaleAndTargetInfo();
    }

    public void SetParticleInfo(int goldMaxCnt, int startLifeTime, float bTime, float alphaTime)
    {
        // The count goes only to the fly component; the emitter's own rate is left as set on the
        // asset.
        goldFlyToTarget.SetParticleInfo(goldMaxCnt, startLifeTime, bTime, alphaTime);
        starFlyToTarget.SetParticleInfo(startLifeTime, bTime, alphaTime);
    }

    public void SetTargetTransform(Transform targetTransform)
    {
        this.targetTransform = targetTransform;
    }

    public void Play()
    {
        // Passing the target again here covers a target set after Start ran.
        UpdateScaleAndTargetInfo();
        goldParticleSys.Play();
        starParticleSys.Play();
    }

    void UpdateScaleAndTargetInfo()
    {
        if (this.targetTransform != null)
        {
            goldFlyToTarget.UpdateTargetTransform(this.targetTransform);
            starFlyToTarget.UpdateTargetTransform(this.targetTransform);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Hide()
    {
        // Stops and clears each active system so no emitted particles remain; the object is not
        // deactivated.
        ParticleSystem[] allPareticleSys = this.GetComponentsInChildren<ParticleSystem>();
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
}
