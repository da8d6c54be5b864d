using UnityEngine;

/// <summary>
/// Particle prefabs under Resources, instantiated at a position.
/// </summary>
public class SceneParticleUtil
{
    public const string effect_Scenery = "Particle/effect_Scenery";
    public const string effect_Scenery01 = "Particle/effect_Scenery01";

    // Hit effect strength by ball speed, tuned by GolfHitEftFactor.
    public static float velocity_power_big = 3f;
    public static float velocity_power_middle = 2f;
    public static float velocity_power_little = 1f;

    public static GameObject GetParticle(string rsPath, Vector3 pos)
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load(rsPath));
        go.transform.position = pos;
        return go;
    }

    // Plays or stops every particle system on go and below it.
    public static void PlayParticle(GameObject go)
    {
        foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Play();
        }
    }

    public static void StopParticle(GameObject go)
    {
        foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Stop();
        }
    }
}
