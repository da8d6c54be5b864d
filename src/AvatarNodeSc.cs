using UnityEngine;
using com.golf.proto;

/// <summary>
/// A player's head picture. No custom or Facebook picture is loaded on this host, so every
/// player shows the default one.
/// </summary>
public class AvatarNodeSc : MonoBehaviour {
	public Texture defaultAvatarTex;
	public UITexture avatarTexture;

	void Awake() {
		defaultAvatarTex = Resources.Load<Texture>(UserInfoUtil.GetDefaultHeadIconTexName());
	}

	public void UpdateInfo(CCSimpleUserData sUserData, bool isOther) {
		avatarTexture.mainTexture = defaultAvatarTex;
	}

	public void UpdateInfo(CCBaseData baseData, bool isOther) {
		avatarTexture.mainTexture = defaultAvatarTex;
	}
}
