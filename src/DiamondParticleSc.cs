/*
 * Runs a two-part reward burst: the particle system on this object and one on its direct child
 * effect_star, each paired with a ParticleFlyToTarget that is added if absent. Callers set count
 * and timing with SetParticleInfo and a destination with SetTargetTransform, then call Play, which
 * passes the target to both fly components before starting both systems.
 */
using UnityEngine;

public class DiamondParticleSc : MonoBehaviour
{
    private ParticleSystem diamondParticleSys;
    private ParticleFlyToTarget diamondFlyToTarget;
    private ParticleSystem starParticleSys;
    private ParticleFlyToTarget starFlyToTarget;

    private Transform targetTransform;

    void Awake()
    {
        diamondParticleSys = GetComponent<ParticleSystem>();
        // World simulation space lets emitted particles move independently of this object's
        // transform, so moving the emitter does not drag particles already in flight.
        diamondParticleSys.simulationSpace = ParticleSystemSimulationSpace.World;
        diamondFlyToTarget = GetComponent<ParticleFlyToTarget>();
        if (diamondFlyToTarget == null)
        {
            diamondFlyToTarget = this.gameObject.AddComponent<ParticleFlyToTarget>();
        }

        // Find searches direct children only; without a child named effect_star this line throws.
        GameObject starObj = this.transform.Find("effect_star").gameObject;
        starParticleSys = starObj.GetComponent<ParticleSystem>();
        starParticleSys.simulationSpace = ParticleSystemSimulationSpace.World;
        starFlyToTarget = starObj.GetComponent<ParticleFlyToTarget>();
        if (starFlyToTarget == null)
        {
            starFlyToTarget = starObj.AddComponent<ParticleFlyToTarget>();
        }
        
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

    public void SetSingleParticleFinishFlyCallBack(System.Action flyToTargetCallBack)
    {
        diamondFlyToTarget.SetSingleParticleFinishFlyCallBack(flyToTargetCallBack);
    }

    /// <summary>
    /// Maps an amount to a particle count: one per unit up to 20, 21 to 100 scaled linearly onto 20
    /// to 30, and a fixed 35 above 100. For 60: 20 + (40 / 80) * 10 = 25; 100 gives 30, so 101
    /// jumps to 35.
    /// </summary>
    public static int CalculateDiamondNum(long diamondMaxCnt)
    {
        int diamondCntInt = (int)diamondMaxCnt;
        if (diamondCntInt <= 20)
        {
            return diamondCntInt;
        }
        else if (diamondCntInt <= 100)
        {
            return 20 + (int)(((diamondCntInt - 20)*1.0f / 80) * 10);
        }
        else
        {
            return 35;
        }
    }
    public void SetParticleInfo(int daimondMaxCnt, int startLifeTime, float bTime, float alphaTime)
    {
        // Only the diamond emitter's rate comes from the count; the star system receives timing
        // alone.
        diamondParticleSys.emissionRate = daimondMaxCnt;
        diamondFlyToTarget.SetParticleInfo(daimondMaxCnt, startLifeTime, bTime, alphaTime);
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
        diamondParticleSys.Play();
        starParticleSys.Play();
    }

    void UpdateScaleAndTargetInfo()
    {
        if (this.targetTransform != null)
        {
            diamondFlyToTarget.UpdateTargetTransform(this.targetTransform);
            starFlyToTarget.UpdateTargetTransform(this.targetTransform);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Hide()
    {
        // Clearing after stopping removes particles already emitted, so nothing stays on screen,
        // though the object itself stays active.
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
