// Stand-in for UnityEngine's LayerMask (real bit mask; layer names from a table).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        // Unity's built-in layers; a name not yet known takes the next free user layer (8..31), as the project's layer settings would.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
        static readonly string[] layerNames = new string[32];
        static int nextUserLayer = 8;

        static LayerMask()
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == null) continue;
                layers[names[i]] = i;
                layerNames[i] = names[i];
            }
        }

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (layers)
            {
                int layer;
                if (layers.TryGetValue(layerName, out layer)) return layer;
                // Unity gives -1 for any undefined name; here -1 comes only once layers 8 to 31
                // are taken, so even a misspelt name gets a layer.
                if (nextUserLayer > 31) return -1;
                layer = nextUserLayer++;
                layers[layerName] = layer;
                layerNames[layer] = layerName;
                return layer;
            }
        }

        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer > 31) return "";
            lock (layers) return layerNames[layer] ?? "";
        }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
    }
}
