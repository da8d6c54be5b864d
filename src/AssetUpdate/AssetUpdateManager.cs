/*
 * Hosts the asset-download coroutines on one component object so they keep running across scene
 * loads, and can stop them all at once.
 */
using System.Collections;
using UnityEngine;

namespace AssetUpdate
{
    /// <summary>
    /// Runs the download coroutines; it outlives scene loads.
    /// </summary>
    public class AssetUpdateManager : SingletonDontDestoryUnity<AssetUpdateManager>
    {
        public static void Run(IEnumerator routine)
        {
            // With no instance yet, a new object carrying this component is made, so callers need
            // not set one up before starting a download.
            if (!Exists)
            {
                new GameObject("AssetUpdateManager").AddComponent<AssetUpdateManager>();
            }
            Instance.StartCoroutine(routine);
        }

        public static void ClearCoroutine()
        {
            if (Exists)
            {
                // Stops every coroutine this manager runs, including unfinished downloads; with no
                // instance there is nothing to stop.
                Instance.StopAllCoroutines();
            }
        }
    }
}
