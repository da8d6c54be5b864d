using UnityEngine;

/// <summary>
/// Sits on an outfit part's skinned mesh and points its bones at the shared player skeleton.
/// </summary>
public class RebindSkeleton : MonoBehaviour
{
    public void UpdateBones(GameObject skeletonGo)
    {
        TestUpdateAvatar.ShareSkeletonInstanceWith(GetComponent<SkinnedMeshRenderer>(), skeletonGo);
    }
}
