// Stand-in for the game's server: answers the client's frames on 127.0.0.1 and serves the config files over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using com.golf.proto;
using Google.ProtocolBuffers;
using RenvoRa;

public class GameServer
{
    // The answer to a request, sent back with the request's code + 1000; null sends nothing.
    public delegate IMessage Answer(ServerSession session, byte[] content);

    public readonly ServerData data;
    public readonly ServerTournament tournament;
    readonly ServerShop shop;
    readonly Dictionary<int, Answer> answers = new Dictionary<int, Answer>();
    readonly List<Socket> sockets = new List<Socket>();
    readonly string cfgPath;
    TcpListener listener;
    HttpListener http;

    public int Port { get; private set; }
    public int HttpPort { get; private set; }

    public GameServer(string dataFile, string cfgPath)
    {
        data = new ServerData(dataFile);
        this.cfgPath = cfgPath;
        answers[(int)MessageCode.cs_check_resource_req] = CheckResource;
        answers[(int)MessageCode.cs_create_account_req] = CreateAccount;
        answers[(int)MessageCode.cs_login_req] = Login;
        answers[(int)MessageCode.cs_heartbeat_req] = Heartbeat;
        answers[(int)MessageCode.cs_get_contest_record_req] = ContestRecord;
        answers[(int)MessageCode.cs_favorite_replay_req] = (s, c) => FavoriteReplay(s, new[] { CCFavoriteReplayRequest.ParseFrom(c).CombId }, true);
        answers[(int)MessageCode.cs_unfavorite_replay_req] = (s, c) => FavoriteReplay(s, CCUnFavoriteReplayRequest.ParseFrom(c).CombIdsList, false);
        answers[(int)MessageCode.cs_change_replay_name_req] = RenameReplay;
        answers[(int)MessageCode.cs_get_replay_data_req] = ReplayData;
        answers[(int)MessageCode.cs_get_robot_operate_req] = RobotOperate;
        answers[(int)MessageCode.cs_select_club_suit_in_game_req] = (s, c) => MatchRequest(s, CCSelectClubSuitInGameRequest.ParseFrom(c),
            CCSelectClubSuitInGameResponse.CreateBuilder().SetResult(ResultCode.ok).Build());
        answers[(int)MessageCode.cs_quit_game_req] = (s, c) => MatchRequest(s, CCQuitGameRequest.ParseFrom(c), null);
        answers[(int)MessageCode.cs_strick_req] = (s, c) => MatchRequest(s, CCStrickRequest.ParseFrom(c), null);
        answers[(int)MessageCode.cs_adjust_landing_point_req] = (s, c) => MatchRequest(s, CCAdjustLandingPointRequest.ParseFrom(c), null);
        answers[(int)MessageCode.cs_adjust_strick_req] = (s, c) => MatchRequest(s, CCAdjustStrickRequest.ParseFrom(c), null);
        answers[(int)MessageCode.cs_adjust_ball_req] = (s, c) => MatchRequest(s, CCAdjustBallRequest.ParseFrom(c), null);
        answers[(int)MessageCode.cs_chat_req] = (s, c) => MatchRequest(s, CCChatRequest.ParseFrom(c), null);
        answers[(int)MessageCode.cs_update_setting_req] = UpdateSetting;
        answers[(int)MessageCode.cs_get_mails_req] = GetMails;
        answers[(int)MessageCode.cs_handle_mails_req] = HandleMails;
        answers[(int)MessageCode.cs_get_item_change_details_req] = GetItemChangeDetails;
        answers[(int)MessageCode.cs_support_req] = Support;
        answers[(int)MessageCode.cs_get_leaderboard_req] = GetLeaderboard;
        answers[(int)MessageCode.cs_get_history_rank_status_req] = GetHistoryRankStatus;
        answers[(int)MessageCode.cs_get_seven_hole_reward_status_req] = GetSevenHoleRewardStatus;
        answers[(int)MessageCode.cs_get_seven_hole_reward_req] = GetSevenHoleReward;
        answers[(int)MessageCode.cs_get_third_token_req] = GetThirdToken;
        answers[(int)MessageCode.cs_link_third_account_req] = LinkThirdAccount;
        answers[(int)MessageCode.cs_restore_account_req] = RestoreAccount;
        shop = new ServerShop(data, cfgPath);
        tournament = new ServerTournament(data, cfgPath, shop);
        answers[(int)MessageCode.cs_get_tournament_status_req] = tournament.GetTournamentStatus;
        answers[(int)MessageCode.cs_sign_up_tournament_req] = tournament.SignUpTournament;
        answers[(int)MessageCode.cs_get_tournament_room_user_items_req] = tournament.GetTournamentRoomUserItems;
        answers[(int)MessageCode.cs_get_tournament_reward_req] = tournament.GetTournamentReward;
        answers[(int)MessageCode.cs_get_vs_mode_status_req] = tournament.GetVsModeStatus;
        answers[(int)MessageCode.cs_get_vs_mode_room_status_req] = tournament.GetVsModeRoomStatus;
        answers[(int)MessageCode.cs_get_store_daily_special_req] = shop.GetStoreDailySpecial;
        answers[(int)MessageCode.cs_buy_item_req] = shop.BuyItem;
        answers[(int)MessageCode.cs_open_box_req] = shop.OpenBox;
        answers[(int)MessageCode.cs_get_free_bonus_req] = shop.GetFreeBonus;
        answers[(int)MessageCode.cs_change_item_req] = shop.ChangeItem;
    }

    // The files beside the program: server-data.txt and the Cfg folder.
    public static GameServer FromOutputFolder()
    {
        string dir = AppContext.BaseDirectory;
        return new GameServer(Path.Combine(dir, "server-data.txt"), Path.Combine(dir, "Cfg"));
    }

    // Port 0 takes a free port.
    public void Start(int port, int httpPort)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        HttpPort = httpPort != 0 ? httpPort : FreePort();
        http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
        http.Start();
        Run(AcceptLoop);
        Run(HttpLoop);
        Console.WriteLine("[GameServer] listening on 127.0.0.1:" + Port + ", config files on http://127.0.0.1:" + HttpPort + "/Cfg/");
    }

    public void Stop()
    {
        listener.Stop();
        http.Close();
        lock (sockets)
        {
            foreach (Socket s in sockets)
            {
                s.Close();
            }
            sockets.Clear();
        }
    }

    static void Run(ThreadStart loop)
    {
        Thread thread = new Thread(loop);
        thread.IsBackground = true;
        thread.Start();
    }

    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    void AcceptLoop()
    {
        while (true)
        {
            Socket socket;
            try
            {
                socket = listener.AcceptSocket();
            }
            catch (Exception)
            {
                return;
            }
            lock (sockets)
            {
                sockets.Add(socket);
            }
            ServerSession session = new ServerSession { socket = socket };
            Run(() => Serve(session));
        }
    }

    // Frames as RenvoRa writes them: length (of code + content), code, content.
    void Serve(ServerSession session)
    {
        byte[] head = new byte[4];
        try
        {
            while (ReadFull(session.socket, head))
            {
                byte[] body = new byte[NetUtils.byteArrayToInt(head, 0)];
                if (!ReadFull(session.socket, body))
                {
                    break;
                }
                int code = NetUtils.byteArrayToInt(body, 0);
                byte[] content = new byte[body.Length - 4];
                Array.Copy(body, 4, content, 0, content.Length);
                Answer answer;
                if (!answers.TryGetValue(code, out answer))
                {
                    Console.WriteLine("[GameServer] no answer for code " + code);
                    continue;
                }
                IMessage resp;
                lock (data)
                {
                    resp = answer(session, content);
                }
                if (resp != null)
                {
                    session.socket.Send(new NetMessage(code + 1000, resp.ToByteArray()).PackWithLength());
                }
                foreach (NetMessage push in session.pushes)
                {
                    session.socket.Send(push.PackWithLength());
                }
                session.pushes.Clear();
            }
        }
        catch (Exception)
        {
        }
        session.socket.Close();
    }

    static bool ReadFull(Socket socket, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = socket.Receive(buffer, read, buffer.Length - read, SocketFlags.None);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    // GET /Cfg/<name> gives that file; /Cfg/RsInfoCfg.txt lists every file as name,size,md5.
    void HttpLoop()
    {
        while (true)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = http.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            string name = Path.GetFileName(ctx.Request.Url.AbsolutePath);
            string path = Path.Combine(cfgPath, name);
            byte[] bytes = null;
            if (name == "RsInfoCfg.txt")
            {
                bytes = Encoding.UTF8.GetBytes(RsInfoCfg());
            }
            else if (ctx.Request.Url.AbsolutePath.StartsWith("/Cfg/") && File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
            }
            if (bytes == null)
            {
                ctx.Response.StatusCode = 404;
            }
            else
            {
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            ctx.Response.Close();
        }
    }

    string RsInfoCfg()
    {
        StringBuilder sb = new StringBuilder();
        if (Directory.Exists(cfgPath))
        {
            foreach (string file in Directory.GetFiles(cfgPath))
            {
                byte[] bytes = File.ReadAllBytes(file);
                sb.Append(Path.GetFileName(file)).Append(',').Append(bytes.Length).Append(',')
                    .Append(BitConverter.ToString(MD5.HashData(bytes)).Replace("-", "")).Append('\n');
            }
        }
        return sb.ToString();
    }

    IMessage CheckResource(ServerSession session, byte[] content)
    {
        Version client = new Version(CCCheckResourceRequest.ParseFrom(content).ClientVersion);
        // 2: below the lowest version served, the upgrade is forced; 1: an upgrade is offered.
        int upgradeType = 0;
        if (client < new Version(data.Get("min_client_version")))
        {
            upgradeType = 2;
        }
        else if (client < new Version(data.Get("latest_client_version")))
        {
            upgradeType = 1;
        }
        CCItem item = CCItem.CreateBuilder().SetId(data.GetInt("upgrade_reward_item_id")).SetNum(data.GetInt("upgrade_reward_num")).Build();
        return CCCheckResourceResponse.CreateBuilder().SetResult(ResultCode.ok).SetUpgradeType(upgradeType)
            .SetReward(CCRewardItem.CreateBuilder().SetItem(item).Build())
            .SetRsUrl("http://127.0.0.1:" + HttpPort + "/Cfg/").Build();
    }

    IMessage CreateAccount(ServerSession session, byte[] content)
    {
        ServerAccount account = data.NewAccount();
        Console.WriteLine("[GameServer] created account " + account.id + " (" + CCCreateAccountRequest.ParseFrom(content).Country + ")");
        return CCCreateAccountResponse.CreateBuilder().SetResult(ResultCode.ok).SetUserAccount(account.ToUserAccount()).Build();
    }

    IMessage Login(ServerSession session, byte[] content)
    {
        CCLoginRequest req = CCLoginRequest.ParseFrom(content);
        ServerAccount account;
        if (!data.accounts.TryGetValue(req.Id, out account) || account.token != req.Token)
        {
            return CCLoginResponse.CreateBuilder().SetResult(ResultCode.err_invalid).Build();
        }
        session.account = account;
        Console.WriteLine("[GameServer] login " + account.id);
        CCTnmtConfig tnmtConfig = CCTnmtConfig.CreateBuilder().SetSignUpMustPlayCnt(data.GetInt("tnmt_sign_up_must_play_cnt"))
            .SetReserveTimeScale(data.GetFloat("tnmt_reserve_time_scale")).SetPromoteRankScale(data.GetFloat("tnmt_promote_rank_scale")).Build();
        CCConfig config = CCConfig.CreateBuilder().SetTcpThreadSleepTime(data.GetInt("tcp_thread_sleep_time"))
            .SetEnableResendOpData(data.GetBool("enable_resend_op_data")).SetEnableCompressOpData(data.GetBool("enable_compress_op_data"))
            .SetEnableSlowMotion(data.GetBool("enable_slow_motion")).SetLdbdPromoteRankScale(data.GetFloat("ldbd_promote_rank_scale"))
            .SetTnmtConfig(tnmtConfig).Build();
        foreach (string notice in data.notices)
        {
            session.pushes.Add(new NetMessage((int)MessageCode.cs_notice_resp, Notice(notice).ToByteArray()));
        }
        return CCLoginResponse.CreateBuilder().SetResult(ResultCode.ok).SetUserData(account.ToUserData()).SetConfig(config)
            .SetSettingStatus(account.settingStatus).SetServerTime(data.Now())
            .SetHeartbeatMaxMissTimes(data.GetInt("heartbeat_max_miss_times")).SetHeartbeatInterval(data.GetFloat("heartbeat_interval")).Build();
    }

    IMessage Heartbeat(ServerSession session, byte[] content)
    {
        return CCHeartbeatResponse.CreateBuilder().SetTime(CCHeartbeatRequest.ParseFrom(content).Time).Build();
    }

    // {end} in the texts is the end time: endInSeconds from now, in ms.
    CCNoticeResponse Notice(string line)
    {
        string[] f = line.Split('|');
        string end = (data.Now() + long.Parse(f[3]) * 1000).ToString();
        CCNoticeItem item = CCNoticeItem.CreateBuilder().SetShowType(int.Parse(f[0])).SetDoneType(int.Parse(f[1]))
            .SetEndTimeDoneType(int.Parse(f[2])).SetTitle(f[4]).SetContent(f[5].Replace("{end}", end))
            .SetEndTimeContent(f[6].Replace("{end}", end)).Build();
        return CCNoticeResponse.CreateBuilder().SetResult(ResultCode.ok).SetItem(item).Build();
    }

    // No answer: the client reads none.
    IMessage UpdateSetting(ServerSession session, byte[] content)
    {
        session.account.settingStatus = CCUpdateSettingRequest.ParseFrom(content).SettingStatus;
        return null;
    }

    IMessage GetMails(ServerSession session, byte[] content)
    {
        CCGetMailsResponse.Builder resp = CCGetMailsResponse.CreateBuilder().SetResult(ResultCode.ok).SetServerPush(false);
        foreach (CCMailItem mail in session.account.mails)
        {
            resp.AddExitems(CCExMailItem.CreateBuilder().SetItem(mail).Build());
        }
        return resp.Build();
    }

    // Type 0 reads, 1 claims the attachments into the account, 2 deletes; the ids done are returned.
    IMessage HandleMails(ServerSession session, byte[] content)
    {
        CCHandleMailsRequest req = CCHandleMailsRequest.ParseFrom(content);
        ServerAccount account = session.account;
        CCHandleMailsResponse.Builder resp = CCHandleMailsResponse.CreateBuilder().SetResult(ResultCode.ok).SetHandleType(req.HandleType);
        foreach (long id in req.MailIdsList)
        {
            int i = account.mails.FindIndex(m => m.MailId == id);
            if (i < 0)
            {
                continue;
            }
            CCMailItem mail = account.mails[i];
            if (req.HandleType == Var.HANDLE_MAILS_TYPE_DELETE)
            {
                account.mails.RemoveAt(i);
            }
            else if (req.HandleType == Var.HANDLE_MAILS_TYPE_GET_ATTACHMENT && mail.State != (int)MailItemState.RECVED)
            {
                foreach (CCItem item in mail.AttachmentList)
                {
                    account.AddItem(item);
                }
                if (mail.AttachmentList.Count > 0)
                {
                    account.Record(data.Now(), ServerAccount.behavior_mail, new CCItem[0], mail.AttachmentList);
                }
                account.mails[i] = mail.ToBuilder().SetState((int)MailItemState.RECVED).Build();
            }
            else if (req.HandleType == Var.HANDLE_MAILS_TYPE_READ && mail.State == (int)MailItemState.NOT_READ)
            {
                account.mails[i] = mail.ToBuilder().SetState((int)MailItemState.READ).Build();
            }
            resp.AddMailIds(id);
        }
        return resp.SetUserData(account.ToUserData()).Build();
    }

    IMessage GetItemChangeDetails(ServerSession session, byte[] content)
    {
        CCGetItemChangeDetailsResponse.Builder resp = CCGetItemChangeDetailsResponse.CreateBuilder().SetResult(ResultCode.ok);
        foreach (CCItemDetail detail in session.account.itemDetails)
        {
            resp.AddDetails(detail);
        }
        return resp.Build();
    }

    IMessage Support(ServerSession session, byte[] content)
    {
        Console.WriteLine("[GameServer] support message from " + session.account.id + ": " + CCSupportRequest.ParseFrom(content).Content);
        return CCSupportResponse.CreateBuilder().SetResult(ResultCode.ok).Build();
    }

    // In-match operations are taken in order; only a club-suit switch is answered.
    static IMessage MatchRequest(ServerSession session, object req, IMessage resp)
    {
        session.account.matchRequests.Add(req);
        return resp;
    }

    // Every recorded match, and the matches with favourite rounds holding only those.
    IMessage ContestRecord(ServerSession session, byte[] content)
    {
        CCGetContestRecordResponse.Builder resp = CCGetContestRecordResponse.CreateBuilder().SetResult(ResultCode.ok);
        foreach (List<CCUserReplayItem> rounds in session.account.contests)
        {
            CCExContestItem.Builder recent = CCExContestItem.CreateBuilder().SetContestItem(CCContestItem.DefaultInstance);
            CCExContestItem.Builder fav = CCExContestItem.CreateBuilder().SetContestItem(CCContestItem.DefaultInstance);
            foreach (CCUserReplayItem round in rounds)
            {
                recent.AddUrItems(round);
                if (round.Faved) fav.AddUrItems(round);
            }
            resp.AddRecentItems(recent.Build());
            if (fav.UrItemsList.Count > 0) resp.AddFavItems(fav.Build());
        }
        return resp.Build();
    }

    // Changes the rounds with these ids; the client has changed its copy already.
    static void ChangeRounds(ServerSession session, ICollection<string> combIds, Func<CCUserReplayItem, CCUserReplayItem> change)
    {
        foreach (List<CCUserReplayItem> rounds in session.account.contests)
        {
            for (int i = 0; i < rounds.Count; i++)
            {
                if (combIds.Contains(rounds[i].CombId)) rounds[i] = change(rounds[i]);
            }
        }
    }

    IMessage FavoriteReplay(ServerSession session, ICollection<string> combIds, bool faved)
    {
        ChangeRounds(session, combIds, r => r.ToBuilder().SetFaved(faved).Build());
        return null;
    }

    IMessage RenameReplay(ServerSession session, byte[] content)
    {
        CCChangeReplayNameRequest req = CCChangeReplayNameRequest.ParseFrom(content);
        ChangeRounds(session, new[] { req.CombId }, r => r.ToBuilder().SetName(req.Name).Build());
        return null;
    }

    // The replay of a recorded round: its stroke and ball frames.
    IMessage ReplayData(ServerSession session, byte[] content)
    {
        CCOperateData stroke;
        if (!session.account.strokes.TryGetValue(CCGetReplayDataRequest.ParseFrom(content).CombId, out stroke))
        {
            return CCGetReplayDataResponse.CreateBuilder().SetResult(ResultCode.err_invalid).Build();
        }
        return CCGetReplayDataResponse.CreateBuilder().SetResult(ResultCode.ok).SetData(stroke).Build();
    }

    // A robot plays the recorded strokes in turn.
    IMessage RobotOperate(ServerSession session, byte[] content)
    {
        if (data.strokes.Count == 0)
        {
            return CCGetRobotOperateResponse.CreateBuilder().SetResult(ResultCode.err_invalid).Build();
        }
        CCOperateData stroke = data.strokes[data.robotTurn++ % data.strokes.Count];
        return CCGetRobotOperateResponse.CreateBuilder().SetResult(ResultCode.ok).SetData(stroke).Build();
    }

    IMessage GetLeaderboard(ServerSession session, byte[] content)
    {
        CCLeagueLeaderboardState state = CCLeagueLeaderboardState.CreateBuilder().SetLeagueLv(session.account.leagueLv)
            .SetLeagueLvFinal(session.account.leagueLv).Build();
        CCLeaderboardStatus status = CCLeaderboardStatus.CreateBuilder().SetLwLeagueState(state).SetCwLeagueState(state).Build();
        return CCGetLeaderboardResponse.CreateBuilder().SetResult(ResultCode.ok).SetStatus(status).Build();
    }

    IMessage GetHistoryRankStatus(ServerSession session, byte[] content)
    {
        return CCGetHistoryRankStatusResponse.CreateBuilder().SetResult(ResultCode.ok)
            .SetBestStatus(session.account.BestHistoryRankStatus()).SetStatus(session.account.historyRankStatus).Build();
    }

    // The seven-hole event starts again each day (UTC); a box earned stays owned until claimed.
    CCSevenHoleRewardStatus SevenHoleStatus(ServerAccount account)
    {
        long day = 24 * 3600 * 1000L;
        return CCSevenHoleRewardStatus.CreateBuilder().SetProgress(account.sevenHoleProgress).SetTarget(data.GetInt("seven_hole_target"))
            .SetOwnCnt(account.sevenHoleOwnCnt).SetRefreshTime((data.Now() / day + 1) * day).Build();
    }

    IMessage GetSevenHoleRewardStatus(ServerSession session, byte[] content)
    {
        return CCGetSevenHoleRewardStatusResponse.CreateBuilder().SetResult(ResultCode.ok).SetStatus(SevenHoleStatus(session.account)).Build();
    }

    // Opens the owned box of the player's league (type 20, the seven-hole boxes from id 100).
    IMessage GetSevenHoleReward(ServerSession session, byte[] content)
    {
        ServerAccount account = session.account;
        if (account.sevenHoleOwnCnt <= 0)
        {
            return CCGetSevenHoleRewardResponse.CreateBuilder().SetResult(ResultCode.err_not_own).SetStatus(SevenHoleStatus(account)).Build();
        }
        account.sevenHoleOwnCnt--;
        CCItem box = CCItem.CreateBuilder().SetType(20).SetId(BoxInfoUtil.GetRealBoxIdByOffset(account.leagueLv)).SetNum(1).Build();
        List<CCRewardItem> rewards = new List<CCRewardItem>();
        shop.OpenSevenHoleBox(account, box, rewards);
        CCGetSevenHoleRewardResponse.Builder resp = CCGetSevenHoleRewardResponse.CreateBuilder().SetResult(ResultCode.ok)
            .SetStatus(SevenHoleStatus(account)).SetUserData(account.ToUserData());
        rewards.ForEach(r => resp.AddRitems(r));
        return resp.Build();
    }

    // Email (type 1) and phone (type 2) accounts: a code is "sent" (printed) to the address, then
    // linking or restoring checks it. Facebook (type 0) cannot be checked here.
    IMessage GetThirdToken(ServerSession session, byte[] content)
    {
        CCGetThirdTokenRequest req = CCGetThirdTokenRequest.ParseFrom(content);
        CCGetThirdTokenResponse.Builder resp = CCGetThirdTokenResponse.CreateBuilder().SetIsLink(req.IsLink);
        ServerAccount owner = data.LinkedTo(req.Type, req.Id);
        if (req.Type != (int)CCThirdAccountType.__TypeEmail && req.Type != (int)CCThirdAccountType.__TypePhone)
        {
            return resp.SetResult(ResultCode.err_third_account_invalid_type).Build();
        }
        if (req.IsLink && owner != null && owner != session.account)
        {
            return resp.SetResult(ResultCode.err_third_account_linked_to_another).SetSUserData(owner.ToSimpleUserData()).Build();
        }
        if (!req.IsLink && owner == null)
        {
            return resp.SetResult(ResultCode.err_third_account_not_linked).Build();
        }
        Console.WriteLine("[GameServer] verification code for " + req.Id + ": " + data.NewCode(req.Id));
        CCThirdAccountItem item = CCThirdAccountItem.CreateBuilder().SetType(req.Type).SetSubType(req.SubType).SetId(req.Id).Build();
        return resp.SetResult(ResultCode.ok).SetItem(item).Build();
    }

    // ok, or the error code of a wrong type or code.
    int CheckCode(int type, string id, string code)
    {
        string sent;
        if (type != (int)CCThirdAccountType.__TypeEmail && type != (int)CCThirdAccountType.__TypePhone)
        {
            return ResultCode.err_third_account_invalid_type;
        }
        if (!data.codes.TryGetValue(id, out sent) || sent != code)
        {
            return ResultCode.err_third_account_token_invalid;
        }
        return ResultCode.ok;
    }

    IMessage LinkThirdAccount(ServerSession session, byte[] content)
    {
        CCLinkThirdAccountRequest req = CCLinkThirdAccountRequest.ParseFrom(content);
        CCThirdAccountItem item = CCThirdAccountItem.CreateBuilder().SetType(req.Type).SetSubType(req.SubType).SetId(req.Id).Build();
        CCLinkThirdAccountResponse.Builder resp = CCLinkThirdAccountResponse.CreateBuilder().SetItem(item);
        ServerAccount account = session.account;
        ServerAccount owner = data.LinkedTo(req.Type, req.Id);
        int result = CheckCode(req.Type, req.Id, req.Token);
        if (result == ResultCode.ok && owner != null && owner != account)
        {
            result = ResultCode.err_third_account_linked_to_another;
        }
        else if (result == ResultCode.ok && (req.Type == (int)CCThirdAccountType.__TypeEmail ? account.mailAddr : account.phoneNo) != "nil")
        {
            result = ResultCode.err_cur_account_has_linked;
        }
        if (result != ResultCode.ok)
        {
            return resp.SetResult(result).Build();
        }
        data.codes.Remove(req.Id);
        if (req.Type == (int)CCThirdAccountType.__TypeEmail)
        {
            account.mailAddr = req.Id;
        }
        else
        {
            account.phoneNo = req.Id;
        }
        Console.WriteLine("[GameServer] account " + account.id + " linked to " + req.Id);
        return resp.SetResult(ResultCode.ok).SetUserAccount(account.ToUserAccount()).Build();
    }

    IMessage RestoreAccount(ServerSession session, byte[] content)
    {
        CCRestoreAccountRequest req = CCRestoreAccountRequest.ParseFrom(content);
        ServerAccount owner = data.LinkedTo(req.Type, req.Id);
        int result = CheckCode(req.Type, req.Id, req.Token);
        if (result == ResultCode.ok && owner == null)
        {
            result = ResultCode.err_third_account_not_linked;
        }
        if (result != ResultCode.ok)
        {
            return CCRestoreAccountResponse.CreateBuilder().SetResult(result).Build();
        }
        data.codes.Remove(req.Id);
        Console.WriteLine("[GameServer] account " + owner.id + " restored by " + req.Id);
        return CCRestoreAccountResponse.CreateBuilder().SetResult(ResultCode.ok).SetUserAccount(owner.ToUserAccount())
            .SetSUserData(owner.ToSimpleUserData()).Build();
    }
}
