// Stand-in for the lobby server's database: the accounts, announcements, grand awards and
// companies it starts from, read from data/lobby.json. Changes live in memory for the run.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

public class LobbyData
{
    public class Account
    {
        public int UserId;
        public string Name;
        public string Password;
        public bool Disabled;
        public bool Player;
        public string NickName;
        public byte Sex;
        public int FirstMoney;
        public int SecondMoney;
        public int GoldYuan;
        public int Level = 1;
        public int GiftBag;
        public string SecondPassword = string.Empty;
        // Set by the server while it runs: the login's token (the data may give a first one, for a
        // profile of the table), the free claims of FreeClaimDay.
        public string Token = string.Empty;
        public DateTime FreeClaimDay;
        public int FreeClaims;
    }

    public class Bull
    {
        public string Content;
        public int Weight = 1;
    }

    public class GrandAward
    {
        public string NickName;
        public string Content;
        public string Time;
    }

    // Free silver: the amount of a claim and the claims a day; silver per gold of an exchange;
    // the range of gold a gift bag holds.
    public int FreeSilver = 30000;
    public int FreeClaimsPerDay = 5;
    public int SilverPerGold = 1000;
    public int GiftBagGoldMin = 100;
    public int GiftBagGoldMax = 1000;

    /// <summary>
    /// A company ("society"): its owner's and members' account names, the members' contacts,
    /// the funds, the messages of its players' mailboxes (applications go to the owner's) and the
    /// donations and reliefs. The owner is a member too.
    /// </summary>
    public class Company
    {
        public int SocietyId;
        public string Name;
        public string Owner;
        public string Notice = string.Empty;
        public int Level = 1;
        public int Funds;
        public List<Member> Members = new List<Member>();
        public List<Message> Messages = new List<Message>();
        public List<Record> History = new List<Record>();
    }

    public class Member
    {
        public string Name;
        public string Contact = string.Empty;
    }

    /// <summary>
    /// A message in the mailbox of To, from the player From; Type is a SocietyMsgType, Amount
    /// the silver of a donation or a relief, Time in seconds since 1970.
    /// </summary>
    public class Message
    {
        public int Id;
        public int Type;
        public string To;
        public string From;
        public int Amount;
        public int Time;
    }

    /// <summary>
    /// A donation of the player Name (Money above 0) or a relief to it (below 0).
    /// </summary>
    public class Record
    {
        public string Name;
        public int Money;
        public int Time;
    }

    public List<Account> Accounts = new List<Account>();
    public List<Bull> Bulls = new List<Bull>();
    public List<GrandAward> GrandAwards = new List<GrandAward>();
    public List<Company> Companies = new List<Company>();

    private int lastMessageId;

    public int NewMessageId()
    {
        return ++lastMessageId;
    }

    /// <summary>
    /// data/lobby.json beside the server program.
    /// </summary>
    public static string DefaultPath
    {
        get { return Path.Combine(System.AppContext.BaseDirectory, "data", "lobby.json"); }
    }

    public static LobbyData Load(string path)
    {
        LobbyData data = JsonConvert.DeserializeObject<LobbyData>(File.ReadAllText(path));
        for (int i = 0; i < data.Accounts.Count; i++)
        {
            if (data.Accounts[i].UserId == 0)
            {
                data.Accounts[i].UserId = 10001 + i;
            }
        }
        for (int i = 0; i < data.Companies.Count; i++)
        {
            Company company = data.Companies[i];
            company.SocietyId = company.SocietyId == 0 ? i + 1 : company.SocietyId;
            if (!company.Members.Exists(m => m.Name == company.Owner))
            {
                company.Members.Insert(0, new Member { Name = company.Owner });
            }
            foreach (Message message in company.Messages)
            {
                message.Id = data.NewMessageId();
            }
        }
        return data;
    }
}
