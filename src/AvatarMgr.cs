using UnityEngine;

/// <summary>
/// Makes the avatar nodes that show a player's picture.
/// </summary>
public class AvatarMgr
{
	public static readonly AvatarMgr Instance = new AvatarMgr();

	public AvatarNodeSc GenAvatarNode()
	{
		return ((GameObject)Object.Instantiate(Resources.Load("Prefab/AvatarNode"))).GetComponent<AvatarNodeSc>();
	}
}
