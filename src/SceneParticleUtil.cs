using UnityEngine;

/// <summary>
/// Particle prefabs under Resources, instantiated at a position.
/// </summary>
public class SceneParticleUtil
{
    public const string effect_Scenery = "Particle/effect_Scenery";
    public const string effect_Scenery01 = "Particle/effect_Scenery01";

    public static GameObject GetParticle(string rsPath, Vector3 pos)
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load(rsPath));
        go.transform.position = pos;
        return go;
    }
}
