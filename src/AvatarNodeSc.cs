using UnityEngine;
using com.golf.proto;

/// <summary>
/// A player's avatar picture.
/// </summary>
public class AvatarNodeSc : MonoBehaviour
{
	public UITexture defaultAvatarTex;
	public UILabel nameLabel;

	public void UpdateInfo(CCBaseData baseData, bool isShowName)
	{
		nameLabel.text = baseData.Name;
		NGUITools.SetActive(nameLabel.gameObject, isShowName);
	}
}
