/*
 * Rebinds a skinned mesh to another skeleton. UpdateBones takes the first SkinnedMeshRenderer
 * under this object. ShareSkeletonInstanceWith then replaces each of its bones with the same-named
 * transform found under the target root.
 */
using UnityEngine;


/// <summary>
/// Test update avatar.
/// </summary>
public class TestUpdateAvatar : MonoBehaviour 
{
		public void UpdateBones(GameObject bodyRootBoneGo)
		{
			
			SkinnedMeshRenderer srcRender = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();

			ShareSkeletonInstanceWith(srcRender, bodyRootBoneGo);


		}

	//上面这样做不会让服装的Material发生更改
	public static void ShareSkeletonInstanceWith(SkinnedMeshRenderer selfSkin, GameObject target)
	{
		Transform[] avatarBones = new Transform[selfSkin.bones.Length];
		for (int i = 0; i < selfSkin.bones.GetLength(0); i++)
		{
			var go = selfSkin.bones[i].gameObject;
			// A bone with no matching name under target becomes null in the new array.
			avatarBones[i] = TestUpdateAvatar.FindChildRecursion(target.transform, go.name);
		}
		
		selfSkin.bones = avatarBones;
	}

	public static Transform FindChildRecursion(Transform t, string name)
	{
		// Each child is checked before its own subtree is searched, so the first match in
		// depth-first order wins.
		foreach (Transform child in t)
		{
			if (child.name == name)
			{
				return child;
			}
			
			
			Transform target = FindChildRecursion(child, name);
			
			if (target != null)
			{
				return target;
			}
		}
		return null;
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
