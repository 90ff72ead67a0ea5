// Stand-in for the lobby server's database: the accounts, announcements and grand awards it
// starts from, read from data/lobby.json. Changes live in memory for the run.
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
        // Set by the server while it runs: the login's token, the free claims of FreeClaimDay.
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

    public List<Account> Accounts = new List<Account>();
    public List<Bull> Bulls = new List<Bull>();
    public List<GrandAward> GrandAwards = new List<GrandAward>();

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
        return data;
    }
}
