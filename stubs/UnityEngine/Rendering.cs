// Stand-in for UnityEngine's renderers, materials, shaders, textures and meshes: plain value holders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new Material[] { value }; m_Instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = false; }
        }

        // Like Unity, reading material gives this renderer its own copies of the shared materials.
        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; m_Instanced = true; }
        }

        public Material[] materials { get { Instance(); return sharedMaterials; } }

        void Instance()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
        public bool updateWhenOffscreen { get; set; }
    }

    public class LineRenderer : Renderer { }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        internal Material() : this((Shader)null) { }

        public Material(Shader shader) { this.shader = shader; renderQueue = -1; }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            m_Values = new Dictionary<string, object>(source.m_Values);
        }

        internal override Object CloneShallow() { return new Material(this); }

        public Shader shader { get; set; }
        /// <summary>
        /// A material made from a shader reads back renderQueue -1 here; in Unity -1 means the
        /// shader's queue, and the getter returns that queue instead.
        /// </summary>
        public int renderQueue { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return Get<Texture>("_MainTex"); } set { SetTexture("_MainTex", value); } }

        T Get<T>(string name) { object v; return m_Values.TryGetValue(name, out v) && v is T ? (T)v : default(T); }

        public void SetFloat(string name, float value) { m_Values[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetColor(string name, Color value) { m_Values[name] = value; }
        public Color GetColor(string name) { return Get<Color>(name); }
        public void SetTexture(string name, Texture value) { m_Values[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { m_Values[name + "_ST.offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get<Vector2>(name + "_ST.offset"); }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader, so Find never returns null and two calls give different
        /// objects; Unity's returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>
        /// The data is ignored, the size stays as constructed and the result is always true; Unity
        /// decodes PNG or JPG data, resizes the texture to the image and returns false when
        /// decoding fails.
        /// </summary>
        public bool LoadImage(byte[] data) { return true; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            uv = new Vector2[0];
            colors32 = new Color32[0];
            triangles = new int[0];
        }
    }

    public class MeshFilter : Component
    {
        Mesh m_Mesh;

        // Like Unity, reading mesh gives a filter without one a new empty mesh.
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }
}
