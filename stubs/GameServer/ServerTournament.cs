// Stand-in for the game server's tournament and match modes: one period from the server's start, sign-up fees and rewards from the config tables in its Cfg folder.
using System;
using System.Collections.Generic;
using System.IO;
using com.golf.proto;
using Google.ProtocolBuffers;

public class ServerTournament
{
    const long hour = 3600000L;
    const int periodId = 1;

    // One player's part in the period: the grade signed up for and the qualifying round.
    public class Entry
    {
        public string id;
        public string name;
        public int grade = -1;
        public int state;
        public int holeCnt;
        public int clubCnt;
        public int curScore;
        public bool rewarded;
    }

    readonly ServerData data;
    readonly ServerShop shop;
    readonly ServerTable types, grades, vsModes, rewardCfg;
    readonly long periodStart;
    public readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();

    // tnmt_room: the other players of the period, "id:name:grade:holes:strokes:score" joined by ';'.
    public ServerTournament(ServerData data, string cfgPath, ServerShop shop)
    {
        this.data = data;
        this.shop = shop;
        Func<string, ServerTable> table = name => new ServerTable(Path.Combine(cfgPath, name + ".csv"), "Id");
        types = table("TnmtTypeCfg");
        grades = table("TnmtGradeCfg");
        vsModes = table("VsModeCfg");
        rewardCfg = table("TnmtRewardCfg");
        periodStart = data.Now() - hour;
        foreach (string s in data.Get("tnmt_room").Split(';'))
        {
            string[] f = s.Split(':');
            entries[f[0]] = new Entry { id = f[0], name = f[1], grade = int.Parse(f[2]), state = TnmtState.play_signup,
                holeCnt = int.Parse(f[3]), clubCnt = int.Parse(f[4]), curScore = int.Parse(f[5]) };
        }
    }

    public Entry EntryOf(ServerAccount account)
    {
        Entry e;
        if (!entries.TryGetValue(account.id, out e))
        {
            e = new Entry { id = account.id, name = account.name };
            entries[account.id] = e;
        }
        return e;
    }

    // Q1 to Q3, the knockout, the final and the rest, a day apart; only Q1 carries the player's part.
    CCTournamentState State(Entry e, int type, int nth, int day, int days)
    {
        CCTournamentState.Builder b = CCTournamentState.CreateBuilder().SetType(type).SetNth(nth)
            .SetStartTime(periodStart + day * 24 * hour).SetEndTime(periodStart + (day + days) * 24 * hour);
        if (type == 0 && nth == 0)
        {
            int promoteRank = types.GetInt(0, "PromoteRank");
            b.SetState(e.state).SetAllCnt(e.holeCnt).SetNeedShow(e.state == TnmtState.play_over && !e.rewarded)
                .SetIsPromoted(e.state == TnmtState.play_over && Rank(e) <= promoteRank);
        }
        return b.Build();
    }

    CCTournamentStatus Status(Entry e)
    {
        CCTournamentStatus.Builder b = CCTournamentStatus.CreateBuilder().SetPeriodId(periodId).SetGrade(e.grade);
        b.StatesList.Add(State(e, 0, 0, 0, 1));
        b.StatesList.Add(State(e, 0, 1, 1, 1));
        b.StatesList.Add(State(e, 0, 2, 2, 1));
        b.StatesList.Add(State(e, 1, 0, 3, 1));
        b.StatesList.Add(State(e, 2, 0, 4, 1));
        b.StatesList.Add(State(e, 3, 0, 5, 2));
        return b.Build();
    }

    List<Entry> Room(int grade)
    {
        List<Entry> room = new List<Entry>();
        foreach (Entry e in entries.Values)
        {
            if (e.grade == grade && e.state != TnmtState.play_unsignup)
            {
                room.Add(e);
            }
        }
        return room;
    }

    int Rank(Entry e)
    {
        int rank = 1;
        foreach (Entry other in Room(e.grade))
        {
            if (other.curScore > e.curScore)
            {
                rank++;
            }
        }
        return rank;
    }

    public IMessage GetTournamentStatus(ServerSession session, byte[] content)
    {
        return CCGetTournamentStatusResponse.CreateBuilder().SetResult(ResultCode.ok).SetStatus(Status(EntryOf(session.account))).Build();
    }

    // The grade's fee is paid in coins.
    public IMessage SignUpTournament(ServerSession session, byte[] content)
    {
        int grade = CCSignUpTournamentRequest.ParseFrom(content).Grade;
        Entry e = EntryOf(session.account);
        if (!grades.Has(grade) || e.state != TnmtState.play_unsignup)
        {
            return CCSignUpTournamentResponse.CreateBuilder().SetResult(ResultCode.err_invalid).Build();
        }
        CCItem fee = CCItem.CreateBuilder().SetType(0).SetId(ItemId.crcy_coin).SetNum(grades.GetInt(grade, "SignUpCoin")).Build();
        int result = shop.Pay(session.account, fee, new List<CCItem>(), new List<CCRewardItem>(), ServerAccount.behavior_sign_up);
        if (result != ResultCode.ok)
        {
            return CCSignUpTournamentResponse.CreateBuilder().SetResult(result).Build();
        }
        e.grade = grade;
        e.state = TnmtState.play_signup;
        return CCSignUpTournamentResponse.CreateBuilder().SetResult(ResultCode.ok).SetGrade(grade)
            .SetTnmtState(State(e, 0, 0, 0, 1)).SetBaseData(session.account.ToUserData().BaseData).Build();
    }

    public IMessage GetTournamentRoomUserItems(ServerSession session, byte[] content)
    {
        CCGetTournamentRoomUserItemsRequest req = CCGetTournamentRoomUserItemsRequest.ParseFrom(content);
        CCTournamentSpec spec = CCTournamentSpec.CreateBuilder().SetPeriodId(req.PeriodId).SetGrade(req.Grade)
            .SetType(req.Type).SetNth(req.Nth).Build();
        CCGetTournamentRoomUserItemsResponse.Builder b = CCGetTournamentRoomUserItemsResponse.CreateBuilder()
            .SetResult(ResultCode.ok).SetSpec(spec);
        foreach (Entry e in Room(req.Grade))
        {
            CCTournamentSocreData score = CCTournamentSocreData.CreateBuilder().SetHoleCnt(e.holeCnt).SetClubCnt(e.clubCnt).Build();
            b.AddItems(CCExTournamentRoomUserItem.CreateBuilder()
                .SetUserItem(CCTournamentRoomUserItem.CreateBuilder().SetCurScore(e.curScore).SetTScoreData(score).Build())
                .SetSUserData(CCSimpleUserData.CreateBuilder().SetId(e.id).SetName(e.name).Build()).Build());
        }
        return b.Build();
    }

    // A finished round's reward (its items) is given once.
    public IMessage GetTournamentReward(ServerSession session, byte[] content)
    {
        Entry e = EntryOf(session.account);
        if (e.state != TnmtState.play_over || e.rewarded)
        {
            return CCGetTournamentRewardResponse.CreateBuilder().SetResult(ResultCode.err_rewarded).Build();
        }
        e.rewarded = true;
        CCGetTournamentRewardResponse.Builder b = CCGetTournamentRewardResponse.CreateBuilder().SetResult(ResultCode.ok);
        int rank = Rank(e) - 1;
        for (int i = 0; rewardCfg.Has(i); i++)
        {
            if (rewardCfg.GetInt(i, "Grade") == e.grade && rewardCfg.GetInt(i, "Rank") == rank)
            {
                List<CCRewardItem> rewards = new List<CCRewardItem>();
                shop.Give(session.account, ServerAccount.behavior_match_reward, new List<CCItem>(), rewardCfg.GetItems(i, "Rewards"), rewards);
                rewards.ForEach(r => b.AddRitems(r));
            }
        }
        return b.SetState(State(e, 0, 0, 0, 1)).SetUserData(session.account.ToUserData()).Build();
    }

    // The individual modes; one opens once the player's cups reach its UnlockCup.
    public IMessage GetVsModeStatus(ServerSession session, byte[] content)
    {
        CCVsModeStatus.Builder b = CCVsModeStatus.CreateBuilder();
        foreach (int id in VsModeCfgData.idvd_ids)
        {
            b.MstatesList.Add(CCVsModeState.CreateBuilder().SetModeId(id).SetCup((int)session.account.cup)
                .SetUlck(session.account.cup >= vsModes.GetInt(id, "UnlockCup")).Build());
        }
        return CCGetVsModeStatusResponse.CreateBuilder().SetResult(ResultCode.ok).SetStatus(b.Build()).Build();
    }

    // vs_mode_rooms: the open rooms of each individual mode, joined by '_'.
    public IMessage GetVsModeRoomStatus(ServerSession session, byte[] content)
    {
        CCGetVsModeRoomStatusResponse.Builder b = CCGetVsModeRoomStatusResponse.CreateBuilder().SetResult(ResultCode.ok);
        string[] cnts = data.Get("vs_mode_rooms").Split('_');
        for (int i = 0; i < VsModeCfgData.idvd_ids.Length; i++)
        {
            b.StatusList.Add(CCVsModeRoomStatus.CreateBuilder().SetVsModeId(VsModeCfgData.idvd_ids[i]).SetCnt(int.Parse(cnts[i])).Build());
        }
        return b.Build();
    }
}
