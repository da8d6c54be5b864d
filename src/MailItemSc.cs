using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the mail list: title, sender, an unread flag and a flag for an attachment not yet
/// claimed. A click reads the mail and opens it.
/// </summary>
public class MailItemSc : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel senderLabel;
	public GameObject unReadFlagGo;
	public GameObject rewardFlagGo;

	private ExMailItemLocal exMailItem;

	void Start()
	{
		UIEventListener.Get(gameObject).onClick = OnClickItem;
	}

	public void UpdateInfo(ExMailItemLocal item)
	{
		exMailItem = item;
		titleLabel.text = item.Item.Title;
		senderLabel.text = item.SUserData.Name;
		NGUITools.SetActive(unReadFlagGo, item.Item.State == (int) MailItemState.NOT_READ);
		NGUITools.SetActive(rewardFlagGo, MailInfo.HasRewardToReceive(item));
	}

	void OnClickItem(GameObject go)
	{
		if (exMailItem.Item.State == (int) MailItemState.NOT_READ)
		{
			List<long> ids = new List<long>();
			ids.Add(exMailItem.Item.MailId);
			MailInfo.ReadMail(ids);
			NetMgr.Instance().SendMsgHandle.HandleMailRequest(Var.HANDLE_MAILS_TYPE_READ, exMailItem.Item.MailId, ids);
			UpdateInfo(exMailItem);
		}
		MainSceneWindowManager.instance.mailContentWindow.Show(exMailItem);
	}
}
