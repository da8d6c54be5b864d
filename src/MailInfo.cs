/*
 * Keeps the client's mail list in one static list shared by every caller, filled from server mail
 * responses and read by the mail windows. SyncGetMailResp either merges pushed mails, replacing
 * any entry with the same MailId, or rebuilds the list from a full fetch. Either way it re-sorts
 * the list by descending MailId and refreshes the mail list window if it is showing.
 * SyncHandleMailResp applies the results of player actions on mails, while ReadMail, DelMail and
 * the count and reward queries read or change the same list by MailId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MailInfo
{
    /// <summary>
    /// Set by a successful get-mails response and reset only by Clear, so HasReceiveMailInfo tells
    /// whether the list holds server data yet.
    /// </summary>
    private static bool hasReceiveMailInfo = false;
    /// <summary>
    /// Shared by all instances and the static methods, and kept in descending MailId order after
    /// each get-mails sync; GetExMailItem indexes into it in that order.
    /// </summary>
    private static List<ExMailItemLocal> exMailItemList = new List<ExMailItemLocal>();

    /// <summary>
    /// Although this is an instance method, it resets the static state, so it empties the mail data
    /// for the whole client.
    /// </summary>
    public void Clear()
    {
        hasReceiveMailInfo = false;
        exMailItemList.Clear();
    }

    public static void SyncGetMailResp(com.golf.proto.CCGetMailsResponse resp)
    {
        if (resp.Result == ClientConst.EC_SUCCESS)
        {
            if (resp.ServerPush) //如果服务器是主动push
            {
                for (int i = 0; i < resp.ExitemsList.Count; i++)
                {
                    // Dropping the existing entry first keeps a MailId from appearing twice when
                    // the server pushes an updated copy of a mail already held.
                    MailInfo.RemoveOldMailInfo(resp.ExitemsList[i]); //需要先清除以前的老的数据
                    MailInfo.exMailItemList.Add(new ExMailItemLocal(resp.ExitemsList[i]));
                }

                // Pushed mails are appended at the end, so the list must be sorted again to
                // restore descending MailId order.
                MailInfo.exMailItemList.Sort(SorFunc); //时间从新到老
            }
            else
            {
                //一次性获取服务器的数据，重新清理本地表
                MailInfo.GenLocalMailList(resp.ExitemsList);
            }

            UnityEngine.Debug.LogError("total mail = "+exMailItemList.Count);
            hasReceiveMailInfo = true;
            // The window is refreshed only while it is displayed; otherwise it can read the list
            // later through GetMailCount and GetExMailItem.
            if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.mailListWindow.IsInNormalDisplay())
                MainSceneWindowManager.instance.mailListWindow.OnReceiveMailInfo();
        }
        else
        {
            Handle_GetMailNotOk();
        }
    }

    //删除老的邮件信息
    private static void RemoveOldMailInfo(com.golf.proto.CCExMailItem oldMailItem)
    {
        // Stops at the first match, which relies on each MailId appearing at most once in the
        // list.
        for (int i = 0; i < exMailItemList.Count; i++)
        {
            if (exMailItemList[i].Item.MailId == oldMailItem.Item.MailId)
            {
                exMailItemList.RemoveAt(i);
                return;
            }
            
        }
    }

    //一次拉取全部邮件信息情况下的处理
    private static void GenLocalMailList(IList<com.golf.proto.CCExMailItem> list)
    {
        exMailItemList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            exMailItemList.Add(new ExMailItemLocal(list[i]));
        }

        MailInfo.exMailItemList.Sort(SorFunc);
    }

    /// <summary>
    /// Comparison for List.Sort that puts larger MailIds first. Comparing 7 with 9 returns 1, so 9
    /// is placed before 7.
    /// </summary>
    private static int SorFunc(ExMailItemLocal left, ExMailItemLocal right)
    {
        if (left.Item.MailId < right.Item.MailId)
        {
            return 1;
        }
        else if (left.Item.MailId > right.Item.MailId)
        {
            return -1;
        }

        return 0;
    }

    public static void Handle_GetMailNotOk()
    {
        
    }

    //玩家操作邮件  1 领取奖励 2 删除邮件
    public static void SyncHandleMailResp(com.golf.proto.CCHandleMailsResponse resp)
    {
        if (resp.Result == ClientConst.EC_SUCCESS)
        {
            // The waiting window is hidden for every handle type, but only the attachment case
            // below changes local mail data.
            BaseWindowManager.HideWaitingServerRespWindow(RalvilorConfigure.MsgType.GET_USER_HANDLE_MAIL);
            if (resp.HandleType == Var.HANDLE_MAILS_TYPE_GET_ATTACHMENT)
            {
                //将金币的奖励  同步更新上来
                UserInfo.SyncCCUserData(resp.UserData);
                // Ids in the response that are not in the local list are skipped.
                for (int i = 0; i < resp.MailIdsList.Count; i++)
                {
                    long mailId = resp.MailIdsList[i];
                    ExMailItemLocal mailItemLocal = FindExMailItemLocal(mailId);
                    if (mailItemLocal != null)
                    {
                        mailItemLocal.Item.State = (int) MailItemState.RECVED; //state 设成2，表示附件已经被领取
                    }
                }

                if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.mailContentWindow.IsInNormalDisplay())
                    MainSceneWindowManager.instance.mailContentWindow.OnReceiveMailRewardResp(resp);
            }
        }
        else
        {
            Handle_HandleMailNotOk(resp.HandleType);
        }
    }

    //领取邮件奖励不成功的情况
    public static void Handle_HandleMailNotOk(RenvoRa.RequestMessage msg)
    {
        // The failure path has only the original request, so its bytes are parsed to recover which
        // handle type was sent.
        com.golf.proto.CCHandleMailsRequest req = com.golf.proto.CCHandleMailsRequest.ParseFrom(msg.content);
        Handle_HandleMailNotOk(req.HandleType);
    }

    private static void Handle_HandleMailNotOk(int handleType)
    {
        BaseWindowManager.HideWaitingServerRespWindow(RalvilorConfigure.MsgType.GET_USER_HANDLE_MAIL);
    }

    public static bool HasReceiveMailInfo()
    {
        return hasReceiveMailInfo;
    }

    public static int GetMailCount()
    {
        return exMailItemList.Count;
    }

    /// <summary>
    /// i must be between 0 and GetMailCount() - 1, or the list indexer throws.
    /// </summary>
    public static ExMailItemLocal GetExMailItem(int i)
    {
        return exMailItemList[i];
    }

    //获得可以删除的邮件,本地对象的邮件，ID 是从大到小 
    public static List<long> GetAllDelAbleMails()
    {
        // Walks the list in its sorted order, so the returned ids are also in descending MailId
        // order.
        List<long> idList = new List<long>();
        for (int i = 0; i < MailInfo.exMailItemList.Count; i++)
        {
            ExMailItemLocal mailItemLocal = MailInfo.exMailItemList[i];
            if (IsMailDelAble(mailItemLocal))
            {
                idList.Add(mailItemLocal.Item.MailId);
            }
        }

        return idList;
    }

    //判断邮件是否可以删除
    public static bool IsMailDelAble(ExMailItemLocal exMailItem)
    {
        if (exMailItem.Item.AttachmentList.Count == 0)
        {
            //无附件的邮件，已阅读的可以删
            if (exMailItem.Item.State == (int) MailItemState.READ)
            {
                return true;
            }
        }
        else
        {
            //有附件的邮件,已领取状态才可以删
            if (exMailItem.Item.State == (int) MailItemState.RECVED)
            {
                return true;
            }
        }

        return false;
    }

    //删除邮件
    public static void DelMail(IList<long> mailIdList)
    {
        for (int i = 0; i < mailIdList.Count; i++)
        {
            // An unknown id yields null, and removing null from this list removes nothing, so such
            // ids are ignored.
            ExMailItemLocal mailItem = FindExMailItemLocal(mailIdList[i]);
            exMailItemList.Remove(mailItem);
        }
    }

    //点击邮件，邮件状态改为已读
    public static void ReadMail(IList<long> mailIdList)
    {
        for (int i = 0; i < mailIdList.Count; i++)
        {
            ExMailItemLocal mailItem = FindExMailItemLocal(mailIdList[i]);
            if (mailItem != null)
            {
                // Only NOT_READ mails change state, so a mail already at RECVED is not moved back
                // to READ.
                if (mailItem.Item.State == (int) MailItemState.NOT_READ)
                {
                    mailItem.Item.State = (int) MailItemState.READ;
                }
            }
        }
    }

    private static ExMailItemLocal FindExMailItemLocal(long id)
    {
        for (int i = 0; i < exMailItemList.Count; i++)
        {
            if (exMailItemList[i].Item.MailId == id)
            {
                return exMailItemList[i];
            }
        }

        return null;
    }

    //读取未读邮件的数量
    public static int GetUnReadMailCnt()
    {
        int cnt = 0;
        for (int i = 0; i < exMailItemList.Count; i++)
        {
            ExMailItemLocal mailItem = exMailItemList[i];
            if (mailItem.Item.State == (int) MailItemState.NOT_READ)
            {
                cnt++;
            }
        }

        return cnt;
    }


    //是否有邮件奖励可以领取
    public static bool HasMailRewardToReceive()
    {
        for (int i = 0; i < exMailItemList.Count; i++)
        {
            ExMailItemLocal mailItem = exMailItemList[i];
            if (HasRewardToReceive(mailItem))
            {
                return true;
            }
        }

        return false;
    }

    public static bool HasRewardToReceive(ExMailItemLocal mailItem)
    {
        // A mail counts as having a reward while it carries attachments and its state is anything
        // other than RECVED, including READ.
        return mailItem.Item.AttachmentList.Count > 0 && mailItem.Item.State != (int) MailItemState.RECVED;
    }
}

/// <summary>
/// Wraps one server mail entry. The mail is held in a new MailItemLocal, whose State the methods
/// above change, and the sender's simple user data is kept as received.
/// </summary>
public class ExMailItemLocal {
	public MailItemLocal Item;
	public com.golf.proto.CCSimpleUserData SUserData;


	public ExMailItemLocal(com.golf.proto.CCExMailItem ccExmailItem){
		Item = new MailItemLocal (ccExmailItem.Item);
		SUserData = ccExmailItem.SUserData;	
	}
}
