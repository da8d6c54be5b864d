// Stand-in for the game server's store: settings and accounts, seeded from server-data.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using com.golf.proto;

public class ServerData
{
    readonly Dictionary<string, string> settings = new Dictionary<string, string>();
    public readonly Dictionary<string, ServerAccount> accounts = new Dictionary<string, ServerAccount>();
    // The verification code last sent to each email address or phone number.
    public readonly Dictionary<string, string> codes = new Dictionary<string, string>();
    readonly Random random = new Random();
    // Pushed at login: showType|doneType|endTimeDoneType|endInSeconds|title|content|endTimeContent.
    public readonly List<string> notices = new List<string>();
    // Every recorded stroke, in the seed's order (the robots play them in turn).
    public readonly List<CCOperateData> strokes = new List<CCOperateData>();
    public int robotTurn;
    int nextId = 100001;

    public ServerData(string path)
    {
        foreach (string line in File.ReadAllLines(path))
        {
            int eq = line.IndexOf('=');
            if (line.StartsWith("#") || eq < 0)
            {
                continue;
            }
            string key = line.Substring(0, eq).Trim();
            string value = line.Substring(eq + 1).Trim();
            if (key == "account")
            {
                string[] f = value.Split(',');
                ServerAccount a = new ServerAccount { id = f[0], token = f[1], name = f[2], coin = long.Parse(f[3]),
                    gem = long.Parse(f[4]), cup = long.Parse(f[5]), leagueLv = int.Parse(f[6]), renameCards = int.Parse(f[7]) };
                accounts[a.id] = a;
            }
            else if (key == "replay")
            {
                // replay=accountId,match index,combId,name,time,faved,stroke type,ball frames
                string[] f = value.Split(',');
                ServerAccount a = accounts[f[0]];
                while (a.contests.Count <= int.Parse(f[1])) a.contests.Add(new List<CCUserReplayItem>());
                CCUserReplayItem round = CCUserReplayItem.CreateBuilder().SetUserId(f[0]).SetCombId(f[2]).SetName(f[3])
                    .SetTime(long.Parse(f[4])).SetFaved(f[5] == "true").Build();
                a.contests[int.Parse(f[1])].Add(round);
                a.strokes[round.CombId] = Stroke(round, int.Parse(f[6]), f[7]);
                strokes.Add(a.strokes[round.CombId]);
            }
            else if (key == "seven_hole")
            {
                // seven_hole=accountId,progress,boxes owned
                string[] f = value.Split(',');
                accounts[f[0]].sevenHoleProgress = int.Parse(f[1]);
                accounts[f[0]].sevenHoleOwnCnt = int.Parse(f[2]);
            }
            else if (key == "time_box")
            {
                // time_box=accountId,box id,state,seconds from now to the end of its unlocking
                string[] f = value.Split(',');
                accounts[f[0]].timeBoxes.Add(CCTimeBoxItem.CreateBuilder().SetId(int.Parse(f[1])).SetState(int.Parse(f[2]))
                    .SetUnlockEndTime(Now() + long.Parse(f[3]) * 1000).Build());
            }
            else if (key == "trophy")
            {
                // trophy=accountId,type (0 world, 1 tournament),grade,rank,start,end,level
                string[] f = value.Split(',');
                ServerAccount a = accounts[f[0]];
                CCHistoryRankStatus.Builder history = a.historyRankStatus.ToBuilder();
                if (f[1] == "0")
                {
                    history.AddWorldLdbdItems(CCWorldLdbdHistoryRankItem.CreateBuilder().SetRank(int.Parse(f[3])).SetSt(long.Parse(f[4]))
                        .SetEt(long.Parse(f[5])).SetLevel(int.Parse(f[6])).Build());
                }
                else
                {
                    history.AddTnmtItems(CCTnmtHistoryRankItem.CreateBuilder().SetGrade(int.Parse(f[2])).SetRank(int.Parse(f[3]))
                        .SetSt(long.Parse(f[4])).SetEt(long.Parse(f[5])).SetLevel(int.Parse(f[6])).Build());
                }
                a.historyRankStatus = history.Build();
            }
            else if (key == "suit")
            {
                // suit=accountId,suitId,sex,parts (type_id_num joined by "__"); the account's first suit is worn
                string[] f = value.Split(',');
                ServerAccount a = accounts[f[0]];
                CCSuitItem.Builder suit = CCSuitItem.CreateBuilder().SetId(int.Parse(f[1])).SetSex(int.Parse(f[2]));
                foreach (CCItem part in ServerTable.ParseItems(f[3]))
                {
                    suit.AddParts(CCSuitPartItem.CreateBuilder().SetType(part.Type).SetId(part.Id).SetNum((int)part.Num).Build());
                }
                CCSuitData.Builder suits = a.suitData.ToBuilder().AddSuits(suit.Build());
                a.suitData = (a.suitData.SuitsCount == 0 ? suits.SetCurId(int.Parse(f[1])) : suits).Build();
            }
            else if (key == "mail")
            {
                // accountId|mailId|state|title|content|attachments
                string[] f = value.Split('|');
                CCMailItem.Builder mail = CCMailItem.CreateBuilder().SetMailId(long.Parse(f[1])).SetState(int.Parse(f[2]))
                    .SetTitle(f[3]).SetContent(f[4]);
                foreach (CCItem item in ServerTable.ParseItems(f[5]))
                {
                    mail.AddAttachment(item);
                }
                accounts[f[0]].mails.Add(mail.Build());
            }
            else if (key == "item_detail")
            {
                // accountId|time|behavior|cost items|got items
                string[] f = value.Split('|');
                CCItemDetail.Builder detail = CCItemDetail.CreateBuilder().SetTime(long.Parse(f[1])).SetBehavior(int.Parse(f[2]));
                foreach (CCItem item in ServerTable.ParseItems(f[3]))
                {
                    detail.AddCostItems(item);
                }
                foreach (CCItem item in ServerTable.ParseItems(f[4]))
                {
                    detail.AddGetItems(item);
                }
                accounts[f[0]].itemDetails.Add(detail.Build());
            }
            else if (key == "notice")
            {
                notices.Add(value);
            }
            else
            {
                settings[key] = value;
            }
        }
        foreach (ServerAccount a in accounts.Values)
        {
            ServerShop.Seed(a, this);
        }
    }

    // A round's stroke and the ball's frames ("frameId:x:y:z" joined by ';', in 1/10000 units), the
    // last one where it stopped.
    static CCOperateData Stroke(CCUserReplayItem round, int type, string frames)
    {
        CCStrickRequest strick = CCStrickRequest.CreateBuilder().SetId(round.UserId).SetTime(round.Time)
            .SetStrickData(CCStrickData.CreateBuilder().SetType(type).Build()).Build();
        CCOperateDataBallMoves.Builder moves = CCOperateDataBallMoves.CreateBuilder();
        foreach (string frame in frames.Split(';'))
        {
            string[] t = frame.Split(':');
            CCVec3FloatToLong position = CCVec3FloatToLong.CreateBuilder().SetX(long.Parse(t[1])).SetY(long.Parse(t[2])).SetZ(long.Parse(t[3])).Build();
            moves.AddBallStatuses(CCBallStatus.CreateBuilder().SetFrameId(long.Parse(t[0])).SetPosition(position).Build());
        }
        CCBallStatus stop = moves.BallStatusesList[moves.BallStatusesList.Count - 1];
        return CCOperateData.CreateBuilder().SetStrick(CCOperateDataStrick.CreateBuilder().SetStrick(strick).Build())
            .SetBallMoves(moves.Build())
            .SetBallMoveStop(CCOperateDataBallMoveStop.CreateBuilder().SetBallStatusEx(CCBallStatusEx.CreateBuilder().SetStatus(stop).Build()).Build()).Build();
    }

    public string Get(string key)
    {
        return settings[key];
    }

    public void Set(string key, string value)
    {
        settings[key] = value;
    }

    public int GetInt(string key)
    {
        return int.Parse(settings[key]);
    }

    public float GetFloat(string key)
    {
        return float.Parse(settings[key], CultureInfo.InvariantCulture);
    }

    public bool GetBool(string key)
    {
        return settings[key] == "true";
    }

    // The server's clock: this machine's, moved by clock_offset_seconds (a device's clock may differ from the server's).
    public long Now()
    {
        return MyTimeUtil.CurrentTimeMillis() + GetInt("clock_offset_seconds") * 1000L;
    }

    public string NewCode(string id)
    {
        codes[id] = random.Next(100000, 1000000).ToString();
        return codes[id];
    }

    // The account an email address (type 1) or phone number (type 2) is linked to; null if none.
    public ServerAccount LinkedTo(int type, string id)
    {
        foreach (ServerAccount a in accounts.Values)
        {
            if ((type == (int)CCThirdAccountType.__TypeEmail ? a.mailAddr : a.phoneNo) == id)
            {
                return a;
            }
        }
        return null;
    }

    public ServerAccount NewAccount()
    {
        while (accounts.ContainsKey(nextId.ToString()))
        {
            nextId++;
        }
        ServerAccount a = new ServerAccount { id = nextId.ToString(), token = Guid.NewGuid().ToString("N"),
            name = "Guest" + nextId, coin = GetInt("new_account_coin"), gem = GetInt("new_account_gem"),
            renameCards = GetInt("new_account_rename_cards") };
        accounts[a.id] = a;
        ServerShop.Seed(a, this);
        return a;
    }
}
