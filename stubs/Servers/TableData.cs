// Stand-in for the table game servers' settings: the signup refusal, the round timing, the odds
// and prizes, read from data/table.json. Changes made while the servers run apply from the next
// message or round.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

public class TableData
{
    // 0 lets players sign up; otherwise the USER_SIGNUP_RESULT every signup is refused with.
    public int SignupRefusal;
    // Length of one counted second of the rounds, in milliseconds.
    public int TickMilliseconds = 1000;
    public int BetSeconds = 20;
    public int ShowSeconds = 15;
    // Quit code sent with each new round: 0 none, 2 the room closes, 3 maintenance. Code 1 goes
    // to a player whose balance is below the room's limit.
    public int QuitCode;
    public string Bull = string.Empty;
    // One table of twelve odds is chosen for each round.
    public List<int[]> PrizeTables = new List<int[]>();
    // The bonus prizes of a line of 2, 3, 4 and 5 equal slots.
    public int[] LinePrizes = new int[4];
    public int FiveJokerPrize;
    public double MultiChance;
    public double BonusChance;
    // The next rounds' results (creature kinds 0..9); empty draws them at random.
    public List<int> Results = new List<int>();

    public static string DefaultPath
    {
        get { return Path.Combine(System.AppContext.BaseDirectory, "data", "table.json"); }
    }

    public static TableData Load(string path)
    {
        return JsonConvert.DeserializeObject<TableData>(File.ReadAllText(path));
    }
}
