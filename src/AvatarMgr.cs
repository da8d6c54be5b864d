using UnityEngine;

/// <summary>
/// Makes the avatar nodes (head picture) that windows add under their avatar parents.
/// </summary>
public class AvatarMgr {
	private static AvatarMgr instance;

	public static AvatarMgr Instance {
		get {
			if (instance == null) {
				instance = new AvatarMgr();
			}
			return instance;
		}
	}

	public AvatarNodeSc GenAvatarNode() {
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("AvatarNode"));
		return go.GetComponent<AvatarNodeSc>();
	}
}
