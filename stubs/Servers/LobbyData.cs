// Stand-in for the lobby server's database: the accounts, announcements and grand awards it
// starts from, read from data/lobby.json. Changes live in memory for the run.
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
        // Set by the server at each login; the data may give a first one (a profile for the table).
        public string Token = string.Empty;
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
