using Game.Data;
using Game.Network.Message;
using Helper;

/// <summary>
/// The connection to the game server of the table. Once it is up it authenticates the player the
/// lobby saved in the profile. Each message received is stored in GameData, then its type is
/// handed to the systems; the systems fill a request in GameData and call SendNetMessage with its
/// code.
/// </summary>
public class GameNetMgr : NetMgrBase
{
    public void SendNetMessage(int type)
    {
        GameData gameData = GameData.Instance;
        switch (type)
        {
            case GameMsg.AUTHEN_REQ_MSG:
                GameMsg.AuthenReqDef authen = new GameMsg.AuthenReqDef();
                authen.UserId = PlayerProfile.s_Settings.UserID;
                authen.UserToken = PlayerProfile.s_Settings.UserToken;
                Send(GameMsg.AUTHEN_REQ_MSG, authen.MsgHeadInfo, authen);
                break;
            case GameMsg.PLAYER_BET_REQ_MSG:
                Send(GameMsg.PLAYER_BET_REQ_MSG, gameData.PlayerBetReq.MsgHeadInfo, gameData.PlayerBetReq);
                break;
            case GameMsg.CON_OR_CANCEL_BET_REQ:
                Send(GameMsg.CON_OR_CANCEL_BET_REQ, gameData.ConOrCancelReq.MsgHeadInfo, gameData.ConOrCancelReq);
                break;
            default:
                DEBUG.System("GameNetMgr.SendNetMessage: no request " + type);
                break;
        }
    }

    protected override void OnConnected()
    {
        SendNetMessage(GameMsg.AUTHEN_REQ_MSG);
    }

    /// <summary>
    /// A game server that cannot be reached makes way for the next one of the signup's list.
    /// </summary>
    protected override void OnConnectFailed()
    {
        base.OnConnectFailed();
        SystemMgr.Instance.ServerSystem.ChooseGameServerToConnect();
    }

    protected override void OnReceive(byte[] body)
    {
        GameData gameData = GameData.Instance;
        byte type = body[1];
        int offset = 0;
        switch (type)
        {
            case GameMsg.AUTHEN_RES_MSG:
                gameData.AuthenRes = SerializeHelper.BytesToStruct<GameMsg.AuthenResDef>(body, ref offset);
                gameData.AuthenRes.NormalizeMarshaledString();
                break;
            case GameMsg.PLAYER_SINGLE_INFO_MSG:
                gameData.PlayerSingleInfo = SerializeHelper.BytesToStruct<GameMsg.PlayerSingleInfoDef>(body, ref offset);
                gameData.PlayerSingleInfo.NormalizeMarshaledString();
                StorePlayer(gameData, gameData.PlayerSingleInfo);
                break;
            case GameMsg.TABLE_HISTORY_INFO_MSG:
                gameData.TableHistoryInfo = SerializeHelper.BytesToStruct<GameMsg.TableHistoryInfoDef>(body, ref offset);
                break;
            case GameMsg.PLAYER_BET_NOTICE_MSG:
                gameData.PlayerBetNotices = SerializeHelper.BytesToStruct<GameMsg.PlayerBetNoticeDef>(body, ref offset);
                break;
            case GameMsg.BET_TABLE_INFO_NOTICE_MSG:
                gameData.BetTableInfo = SerializeHelper.BytesToStruct<GameMsg.BetTableInfoNoticeDef>(body, ref offset);
                // A new round's StartGameInfo follows the notice only when WithExtraInfo is 1.
                if (gameData.BetTableInfo.WithExtraInfo == 1)
                {
                    gameData.StartGameInfo = SerializeHelper.BytesToStruct<GameMsg.StartGameInfoDef>(body, ref offset);
                    gameData.StartGameInfo.NormalizeMarshaledString();
                }
                break;
            case GameMsg.GAME_RESULT_NOTICE_MSG:
                gameData.GameResult = SerializeHelper.BytesToStruct<GameMsg.GameResultNoticeDef>(body, ref offset);
                break;
            case GameMsg.CON_OR_CANCEL_BET_RES:
                gameData.ConOrCancelRes = SerializeHelper.BytesToStruct<GameMsg.ConOrCancelResDef>(body, ref offset);
                break;
            case GameMsg.BULL_SERVER_BULL_NOTICE:
                GameMsg.BullServerBullNoticeDef bull = SerializeHelper.BytesToStruct<GameMsg.BullServerBullNoticeDef>(body, ref offset);
                bull.BullInfo.NormalizeMarshaledString();
                gameData.BullPanelData.PanelShow = true;
                gameData.BullPanelData.BullContent = bull.BullInfo.Content;
                break;
            default:
                DEBUG.System("GameNetMgr: unknown message " + type);
                return;
        }
        SystemMgr.Instance.RecvData(type);
    }

    /// <summary>
    /// The player's own info: the player node, the balances, and waiting until the next round
    /// begins.
    /// </summary>
    private static void StorePlayer(GameData gameData, GameMsg.PlayerSingleInfoDef info)
    {
        PlayerNodeDef node = new PlayerNodeDef();
        node.UserId = info.UserId;
        node.UserName = info.UserName;
        node.NickName = info.NickName;
        node.SexType = info.SexType;
        node.VipType = info.VipType;
        node.ExpValue = info.ExpValue;
        node.FirstMoney = info.FirstMoney;
        node.SecondMoney = info.SecondMoney;
        node.ThirdMoney = info.ThirdMoney;
        gameData.MyPlayerNode = node;

        UserInfoPanelData userInfo = gameData.UserInfoPanelData;
        userInfo.NickName = info.NickName;
        userInfo.UserLevel = gameData.GetUserLevel(info.ExpValue);
        userInfo.Money_FirstMoney = info.FirstMoney;
        userInfo.Money_SecondMoney = info.SecondMoney;
        userInfo.Money_GoldYuan = info.ThirdMoney;

        gameData.WaitBegin = true;
    }
}
