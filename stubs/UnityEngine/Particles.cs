// Stand-in for UnityEngine's ParticleSystem: plain settings and play state, no particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool playOnAwake { get; set; } = true;
        public float emissionRate { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public bool isPlaying { get; private set; }
        bool m_Paused;

        // Like Unity, these act on the child systems too.
        public void Play() { foreach (ParticleSystem p in All()) { p.isPlaying = true; p.m_Paused = false; } }
        public void Stop() { foreach (ParticleSystem p in All()) { p.isPlaying = false; p.m_Paused = false; } }
        public void Pause() { foreach (ParticleSystem p in All()) { p.isPlaying = false; p.m_Paused = true; } }

        public void Clear() { }

        public bool IsAlive()
        {
            foreach (ParticleSystem p in All()) if (p.isPlaying || p.m_Paused) return true;
            return false;
        }

        ParticleSystem[] All() { return GetComponentsInChildren<ParticleSystem>(true); }
    }

    // Like Unity's, it starts with the default particle material.
    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderer() { sharedMaterial = new Material(Shader.Find("Particles/Default")); }
    }

    public enum ParticleSystemSimulationSpace { Local = 0, World = 1 }
}
