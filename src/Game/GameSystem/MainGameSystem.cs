/*
 * Reacts to server messages once they are stored in GameData and acts only on the round-end
 * bet-table notice. When that notice carries extra info, the handler reads the quit code from
 * StartGameInfo. It records the leave reason and shows the matching message, with a callback that
 * either quits or sends a leave request. Setting NeedQuit to 100 latches the state, so later
 * notices return at once. A separate balance check can also force an exit.
 */
using UnityEngine;
using static Game.Network.Message.GameMsg;
using Game.GameSystem.SubSystem;

namespace Game.GameSystem
{
	public class MainGameSystem : GameSystemBase {
		private bool debugEnable = false;
		
		/// <summary>
		/// Message type 18 is the only one handled, and every other type is ignored.
		/// </summary>
		protected override void HandleOnRecvData(byte cMsgType) {
			switch (cMsgType) {
			case BET_TABLE_INFO_NOTICE_MSG:
				HandleBetTableInfoNotice();
				break;
			default: break;
			}
		}

		private void HandleBetTableInfoNotice() {
			if (debugEnable) {
				DEBUG.System("MainGameSystem.HandleBetTableInfoNotice");
			}
			GameData gameData = GameData.Instance;
			// Returns early when there is no local player node or a quit is already latched at
			// 100. This keeps one forced-leave prompt from being shown repeatedly.
			if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100) {
				return;
			}
            
			BetTableInfoNoticeDef betTableInfo = gameData.BetTableInfo;
			// Quit codes are read only when WithExtraInfo is 1. Codes other than 1, 2 and 3 set
			// nothing.
			if (betTableInfo.WithExtraInfo == 1)
			{
				StartGameInfoDef startGameInfo = gameData.StartGameInfo;
				sbyte quitCode = startGameInfo.NeedQuit;
				if (quitCode == 1)
				{
					gameData.TheLeaveGameReason = GameData.LeaveGameReason.LGR_NO_ENOUGH_MONEY;
					gameData.NeedQuit = 100;
					// Low balance uses QuitGame as the message callback, which quits the program.
					// Room closing and maintenance use SendLeaveGameReq instead.
					UIMgr.GetInstance().GetUIMessageView().Show(Data.TextConst.LESS_LIMIT, TitlePanelSystem.QuitGame);
				}
				else if (quitCode == 2)
				{
					gameData.TheLeaveGameReason = GameData.LeaveGameReason.LGR_ROOM_CLOSED;
					gameData.NeedQuit = 100;
					UIMgr.GetInstance().GetUIMessageView().Show(Data.TextConst.ROOM_WILL_CLOSE, TitlePanelSystem.SendLeaveGameReq);
				}
				else if (quitCode == 3)
				{
					gameData.TheLeaveGameReason = GameData.LeaveGameReason.LGR_GAME_MAINTAIN;
					gameData.NeedQuit = 100;
					UIMgr.GetInstance().GetUIMessageView().Show(Data.TextConst.GAME_WILL_MAINTAIN, TitlePanelSystem.SendLeaveGameReq);
                }

				Data.UserInfoPanelData userInfoPanelData = gameData.UserInfoPanelData;
				// This check runs whatever the quit code was and sets the 100 latch too. With code 1
				// and FirstMoney at 100000, Show is called twice and TheLeaveGameReason ends as
				// LGR_TOO_MUCH_FIRSTMONEY.
				if (userInfoPanelData.Money_FirstMoney >= GameConstants.SHOULD_CHANGE_1ST_MONEY_NUM)
				{
					gameData.TheLeaveGameReason = GameData.LeaveGameReason.LGR_TOO_MUCH_FIRSTMONEY;
					gameData.NeedQuit = 100;
					UIMgr.GetInstance().GetUIMessageView().Show(Data.TextConst.MORE_FIRST_MONEY, TitlePanelSystem.QuitGame);
					return;
				}
			}
		}
	}
}
