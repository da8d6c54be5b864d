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
                    gem = long.Parse(f[4]), cup = long.Parse(f[5]), leagueLv = int.Parse(f[6]) };
                accounts[a.id] = a;
            }
            else if (key == "replay")
            {
                // replay=accountId,match index,combId,name,time,faved
                string[] f = value.Split(',');
                List<List<CCUserReplayItem>> contests = accounts[f[0]].contests;
                while (contests.Count <= int.Parse(f[1])) contests.Add(new List<CCUserReplayItem>());
                contests[int.Parse(f[1])].Add(CCUserReplayItem.CreateBuilder().SetUserId(f[0]).SetCombId(f[2]).SetName(f[3])
                    .SetTime(long.Parse(f[4])).SetFaved(f[5] == "true").Build());
            }
            else if (key == "mail")
            {
                // accountId|mailId|state|title|content|attachments
                string[] f = value.Split('|');
                CCMailItem.Builder mail = CCMailItem.CreateBuilder().SetMailId(long.Parse(f[1])).SetState(int.Parse(f[2]))
                    .SetTitle(f[3]).SetContent(f[4]);
                foreach (CCItem item in ParseItems(f[5]))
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
                foreach (CCItem item in ParseItems(f[3]))
                {
                    detail.AddCostItems(item);
                }
                foreach (CCItem item in ParseItems(f[4]))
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

    // type:id:num;type:id:num
    static List<CCItem> ParseItems(string text)
    {
        List<CCItem> items = new List<CCItem>();
        foreach (string part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] f = part.Split(':');
            items.Add(CCItem.CreateBuilder().SetType(int.Parse(f[0])).SetId(int.Parse(f[1])).SetNum(long.Parse(f[2])).Build());
        }
        return items;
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
            if ((type == 1 ? a.mailAddr : a.phoneNo) == id)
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
            name = "Guest" + nextId, coin = GetInt("new_account_coin"), gem = GetInt("new_account_gem") };
        accounts[a.id] = a;
        ServerShop.Seed(a, this);
        return a;
    }
}
