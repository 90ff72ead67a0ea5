// Stand-in for the game server of one room of the table game (game 42). It lets in the players the
// lobby server logged in (their id and token) and runs the table's rounds from TableData: a
// betting time counted down to everyone at the table with the table's totals, a result drawn at
// random, then the payouts at the round's odds, into the lobby server's balances. A player who
// joins during a round waits for the next one.
using System;
using System.Collections.Generic;
using System.Threading;
using Game.Network.Message;

public class GameServer : ServerBase
{
    public const int GameId = 42;
    private const int AreaCount = 12;
    private const sbyte StatusBet = 1;
    private const sbyte StatusWaitResult = 2;
    // Errors of a bet, a continue or a cancel.
    private const sbyte ErrorNotNow = 1;
    private const sbyte ErrorRequest = 2;
    private const sbyte ErrorMoney = 3;
    private const sbyte ErrorLimit = 4;

    private class Player
    {
        public LobbyData.Account Account;
        public bool InRound;
        public int Rounds;
        public int[] Bets = new int[AreaCount];
        public int[] LastBets = new int[AreaCount];
    }

    private readonly TableData data;
    private readonly LobbyData lobby;
    public readonly RoomDetailInfo Room;
    private readonly Dictionary<Session, Player> players = new Dictionary<Session, Player>();
    private readonly Random random = new Random();
    // The last ten results, newest first, as the history shows them.
    private readonly List<sbyte> history = new List<sbyte>();
    private sbyte status = StatusWaitResult;
    private int count;
    private int gameNum;
    private int[] prizes = new int[AreaCount];
    private sbyte[][] dials = new sbyte[3][];
    private bool running;

    public GameServer(TableData data, LobbyData lobby, RoomDetailInfo room)
    {
        this.data = data;
        this.lobby = lobby;
        Room = room;
        for (int i = 0; i < 10; i++)
        {
            history.Add((sbyte)random.Next(10));
        }
    }

    /// <summary>
    /// Listens, then runs rounds until Stop.
    /// </summary>
    public new void Start(int port)
    {
        base.Start(port);
        running = true;
        Thread thread = new Thread(Run);
        thread.IsBackground = true;
        thread.Start();
    }

    public new void Stop()
    {
        running = false;
        base.Stop();
    }

    /// <summary>
    /// Creature kind k wins its own area and the area of its half of the board, 10 or 11.
    /// </summary>
    private static int[] Areas(int kind)
    {
        return new int[] { kind, 10 + kind / 5 };
    }

    /// <summary>
    /// The bonus of one dial: the prize of its first longest line of at least two equal slots.
    /// </summary>
    private static int LineScore(sbyte[] dial, int[] linePrizes)
    {
        int best = 1;
        for (int start = 0; start < dial.Length; start++)
        {
            int end = start + 1;
            while (end < dial.Length && dial[end] == dial[start])
            {
                end++;
            }
            best = Math.Max(best, end - start);
        }
        return best >= 2 ? linePrizes[best - 2] : 0;
    }

    private void Run()
    {
        while (running)
        {
            lock (sync)
            {
                BeginRound();
            }
            for (int c = data.BetSeconds - 1; c > 0 && running; c--)
            {
                Thread.Sleep(data.TickMilliseconds);
                lock (sync)
                {
                    count = c;
                    SendTable(false);
                }
            }
            Thread.Sleep(data.TickMilliseconds);
            lock (sync)
            {
                EndRound();
            }
            for (int c = data.ShowSeconds; c > 0 && running; c--)
            {
                Thread.Sleep(data.TickMilliseconds);
            }
        }
    }

    protected override void OnDisconnect(Session session)
    {
        players.Remove(session);
    }

    protected override void Handle(Session session, byte type, byte[] body)
    {
        Player player;
        players.TryGetValue(session, out player);
        switch (type)
        {
            case GameMsg.AUTHEN_REQ_MSG:
                Authen(session, Read<GameMsg.AuthenReqDef>(body));
                break;
            case GameMsg.PLAYER_BET_REQ_MSG:
                if (player != null)
                {
                    Bet(session, player, Read<GameMsg.PlayerBetReqDef>(body));
                }
                break;
            case GameMsg.CON_OR_CANCEL_BET_REQ:
                if (player != null)
                {
                    ContinueOrCancel(session, player, Read<GameMsg.ConOrCancelReqDef>(body));
                }
                break;
            default:
                Console.WriteLine("GameServer: no handler for message " + type);
                break;
        }
    }

    private void Authen(Session session, GameMsg.AuthenReqDef req)
    {
        req.NormalizeMarshaledString();
        LobbyData.Account account = lobby.Accounts.Find(a => a.UserId == req.UserId);
        GameMsg.AuthenResDef res = new GameMsg.AuthenResDef();
        if (account == null || !account.Player)
        {
            res.Error = GameMsg.RUAR_CAN_NOT_FIND_USER_ID;
        }
        else if (account.Token.Length == 0 || account.Token != req.UserToken)
        {
            res.Error = GameMsg.RUAR_TOKEN_ERROR;
        }
        else if (account.Disabled)
        {
            res.Error = GameMsg.RUAR_ACCOUNT_DISABLE;
        }
        res.PlayServerId = Room.id;
        res.PlayServerName = Room.roomName ?? string.Empty;
        session.Send(GameMsg.AUTHEN_RES_MSG, res.MsgHeadInfo, res);
        if (res.Error != 0)
        {
            return;
        }
        session.UserId = account.UserId;
        players[session] = new Player { Account = account };

        GameMsg.PlayerSingleInfoDef info = new GameMsg.PlayerSingleInfoDef();
        info.UserId = account.UserId;
        info.UserName = account.Name;
        info.NickName = account.NickName ?? string.Empty;
        info.FirstMoney = account.FirstMoney;
        info.SecondMoney = account.SecondMoney;
        info.ThirdMoney = account.GoldYuan;
        info.SexType = (sbyte)account.Sex;
        info.ExpValue = (account.Level - 1) * 1000;
        info.RoomType = Room.roomtype_id;
        info.RoomMoneyType = Room.romm_limit_money_type;
        info.BgLinePrizeTable = (int[])data.LinePrizes.Clone();
        info.FiveJokerPrize = data.FiveJokerPrize;
        session.Send(GameMsg.PLAYER_SINGLE_INFO_MSG, info.MsgHeadInfo, info);

        GameMsg.TableHistoryInfoDef table = new GameMsg.TableHistoryInfoDef();
        history.CopyTo(table.LastResult);
        table.PlayMoneyType = (sbyte)Room.romm_limit_money_type;
        session.Send(GameMsg.TABLE_HISTORY_INFO_MSG, table.MsgHeadInfo, table);

        if (data.Bull.Length > 0)
        {
            GameMsg.BullServerBullNoticeDef bull = new GameMsg.BullServerBullNoticeDef();
            bull.BullInfo.Content = data.Bull;
            bull.BullInfo.GameId = GameId;
            bull.BullInfo.ServerId = Room.id;
            bull.BullInfo.RoomMoneyType = Room.romm_limit_money_type;
            session.Send((byte)GameMsg.BULL_SERVER_BULL_NOTICE, bull.MsgHeadInfo, bull);
        }
    }

    private void Bet(Session session, Player player, GameMsg.PlayerBetReqDef req)
    {
        GameMsg.PlayerBetNoticeDef notice = new GameMsg.PlayerBetNoticeDef();
        notice.GameStatus = status;
        notice.TimeCount = (sbyte)count;
        notice.BetIndex = req.BetIndex;
        notice.BetNum = req.BetNum;
        if (!player.InRound || status != StatusBet)
        {
            notice.Error = ErrorNotNow;
        }
        else if (req.BetIndex < 0 || req.BetIndex >= AreaCount || req.BetNum <= 0)
        {
            notice.Error = ErrorRequest;
        }
        else if (Money(player) < req.BetNum)
        {
            notice.Error = ErrorMoney;
        }
        else if (player.Bets[req.BetIndex] + req.BetNum > Room.room_max_chip)
        {
            notice.Error = ErrorLimit;
        }
        else
        {
            player.Bets[req.BetIndex] += req.BetNum;
            Pay(player, -req.BetNum);
        }
        session.Send(GameMsg.PLAYER_BET_NOTICE_MSG, notice.MsgHeadInfo, notice);
    }

    private void ContinueOrCancel(Session session, Player player, GameMsg.ConOrCancelReqDef req)
    {
        GameMsg.ConOrCancelResDef res = new GameMsg.ConOrCancelResDef();
        res.ReqType = req.ReqType;
        res.CancleIndex = req.CancleIndex;
        int last = Sum(player.LastBets);
        if (!player.InRound || status != StatusBet)
        {
            res.Error = ErrorNotNow;
        }
        else if (req.ReqType == GameMsg.COC_CONTINUE)
        {
            if (Sum(player.Bets) > 0 || last == 0)
            {
                res.Error = ErrorRequest;
            }
            else if (Money(player) < last)
            {
                res.Error = ErrorMoney;
            }
            else
            {
                player.LastBets.CopyTo(player.Bets, 0);
                Pay(player, -last);
            }
        }
        else if (req.ReqType == GameMsg.COC_CANCEL && req.CancleIndex >= -1 && req.CancleIndex < AreaCount)
        {
            for (int i = 0; i < AreaCount; i++)
            {
                if (req.CancleIndex == -1 || req.CancleIndex == i)
                {
                    Pay(player, player.Bets[i]);
                    player.Bets[i] = 0;
                }
            }
        }
        else
        {
            res.Error = ErrorRequest;
        }
        session.Send(GameMsg.CON_OR_CANCEL_BET_RES, res.MsgHeadInfo, res);
    }

    /// <summary>
    /// Everyone at the table takes part; a new round's notice carries its StartGameInfo.
    /// </summary>
    private void BeginRound()
    {
        status = StatusBet;
        count = data.BetSeconds;
        gameNum++;
        prizes = data.PrizeTables[random.Next(data.PrizeTables.Count)];
        int dialCount = random.NextDouble() < data.BonusChance ? random.Next(1, 4) : 0;
        for (int d = 0; d < dials.Length; d++)
        {
            dials[d] = new sbyte[5];
            for (int i = 0; i < 5; i++)
            {
                dials[d][i] = (sbyte)(d < dialCount ? random.Next(6) : -1);
            }
        }
        foreach (Player player in players.Values)
        {
            player.InRound = true;
            player.Rounds++;
            Array.Clear(player.Bets, 0, AreaCount);
        }
        SendTable(true);
    }

    private void SendTable(bool begin)
    {
        GameMsg.BetTableInfoNoticeDef notice = new GameMsg.BetTableInfoNoticeDef();
        notice.WithExtraInfo = (sbyte)(begin ? 1 : 0);
        notice.GameStatus = status;
        notice.TimeCount = (sbyte)count;
        foreach (Player player in players.Values)
        {
            for (int i = 0; i < AreaCount; i++)
            {
                notice.BetMoney[i] += player.Bets[i];
            }
        }
        foreach (KeyValuePair<Session, Player> entry in players)
        {
            if (begin)
            {
                entry.Key.Send(GameMsg.BET_TABLE_INFO_NOTICE_MSG, notice.MsgHeadInfo, notice, StartInfo(entry.Value));
            }
            else
            {
                entry.Key.Send(GameMsg.BET_TABLE_INFO_NOTICE_MSG, notice.MsgHeadInfo, notice);
            }
        }
    }

    /// <summary>
    /// The round as one player sees it: new players (level 1) get the guide in their first round;
    /// a balance below the room's limit asks the player to leave, as do the room's closing and
    /// maintenance.
    /// </summary>
    private GameMsg.StartGameInfoDef StartInfo(Player player)
    {
        GameMsg.StartGameInfoDef info = new GameMsg.StartGameInfoDef();
        info.HelpUserNum = player.Rounds == 1 && player.Account.Level == 1 ? 1 : 0;
        dials[0].CopyTo(info.Dial0, 0);
        dials[1].CopyTo(info.Dial1, 0);
        dials[2].CopyTo(info.Dial2, 0);
        info.NeedQuit = (sbyte)(data.QuitCode != 0 ? data.QuitCode : Money(player) < Room.room_limit_money ? 1 : 0);
        info.GameNum = Room.id + "-" + gameNum;
        for (int i = 0; i < AreaCount; i++)
        {
            info.CurPrizeTable[i] = (sbyte)prizes[i];
        }
        return info;
    }

    /// <summary>
    /// Draws the result, pays each player of the round its stakes on the winning areas times their
    /// odds and the round's bonus, and tells everyone at the table.
    /// </summary>
    private void EndRound()
    {
        status = StatusWaitResult;
        GameMsg.GameResultNoticeDef notice = new GameMsg.GameResultNoticeDef();
        List<int> results = new List<int>(data.Results);
        if (results.Count == 0)
        {
            int prizeCount = random.NextDouble() < data.MultiChance ? random.Next(2, 5) : 1;
            for (int i = 0; i < prizeCount; i++)
            {
                results.Add(random.Next(10));
            }
        }
        notice.PrizeCount = (sbyte)results.Count;
        for (int i = 0; i < results.Count; i++)
        {
            notice.Result[i] = (sbyte)results[i];
        }
        // The run goes once round the board before it stops on the first result.
        notice.TurnGap[0] = 1;
        notice.ResultShowTime = (ushort)data.ShowSeconds;
        history.Insert(0, (sbyte)(results.Count == 1 ? results[0] : 8 + results.Count));
        history.RemoveAt(history.Count - 1);

        int bonus = 0;
        foreach (sbyte[] dial in dials)
        {
            if (dial[0] >= 0)
            {
                bonus += LineScore(dial, data.LinePrizes);
            }
        }
        foreach (KeyValuePair<Session, Player> entry in players)
        {
            Player player = entry.Value;
            if (player.InRound)
            {
                int win = bonus;
                foreach (int kind in results)
                {
                    foreach (int area in Areas(kind))
                    {
                        win += player.Bets[area] * prizes[area];
                    }
                }
                Pay(player, win);
                if (Sum(player.Bets) > 0)
                {
                    player.Bets.CopyTo(player.LastBets, 0);
                }
            }
            entry.Key.Send(GameMsg.GAME_RESULT_NOTICE_MSG, notice.MsgHeadInfo, notice);
        }
    }

    /// <summary>
    /// The balance the room plays with: gold (2), new coins (9) or silver.
    /// </summary>
    private int Money(Player player)
    {
        switch (Room.romm_limit_money_type)
        {
            case 2:
                return player.Account.SecondMoney;
            case 9:
                return player.Account.GoldYuan;
            default:
                return player.Account.FirstMoney;
        }
    }

    private void Pay(Player player, int amount)
    {
        switch (Room.romm_limit_money_type)
        {
            case 2:
                player.Account.SecondMoney += amount;
                break;
            case 9:
                player.Account.GoldYuan += amount;
                break;
            default:
                player.Account.FirstMoney += amount;
                break;
        }
    }

    private static int Sum(int[] values)
    {
        int sum = 0;
        foreach (int v in values)
        {
            sum += v;
        }
        return sum;
    }
}
