/*
 * While the lobby is active, listens for the social list panel's create message. When it arrives,
 * it fills the society-establish request held in GameData from the logged-in user's authentication
 * reply and sends it over the lobby connection. The listener is added on entering the lobby and
 * removed on leaving it, and no received message type is handled here.
 */
using UnityEngine;
using System.Security.Cryptography;
using Game.Scene;
using Game.Data;
using Helper;
using Game.Network.Message;
namespace Game.GameSystem.SubSystem
{
    public class SocialListSystem : GameSystemBase
    {
        private bool debugEnable = false;

        public SocialListSystem()
        {
        }

        
        protected override void HandleOnEnterScene(SceneManager sender)
        {
            Debug.Log("SocialListSystem HandleOnEnterScene: " + sender.EnteringScene); 
            switch (sender.EnteringScene)
            {
                case ESCENE.LOBBY_SCENE:
                    // HandleOnLeaveScene removes this same delegate for the same message name; any
                    // listener added here needs a matching removal there.
                    Messenger.AddListener("SocialListPanel.MessageCreate", HandleSocialListPanel_Create);
                    
                    break;
                default:
                    break;
            }
        }
        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            Debug.Log("SocialListSystem HandleOnLeaveScene: " + sender.EnteringScene);
            switch (sender.LeavingScene)
            {
                case ESCENE.LOBBY_SCENE:
                    Messenger.RemoveListener("SocialListPanel.MessageCreate", HandleSocialListPanel_Create);
                    break;
                default:
                    break;
            }
        }
        //注意HandleOnRecvData 需要发送通知
        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                default:
                    break;
            }
        }

        private void HandleSocialListPanel_Create()
        {
            // Both objects are the shared GameData instances, so the request is filled in place.
            // Its fields must be set before the parameterless send below, which has no other way
            // to receive them.
            RadiusMsg.RadiusUserAuthenResDef authenRes = GameData.Instance.UserAuthenRes;
            SocietyMsg.SocietyEstablishReqDef establishReq = GameData.Instance.SocietyEstablishReq;

            establishReq.UserId = authenRes.UserId;
            establishReq.UserToken = authenRes.UserToken;
            establishReq.UserName = authenRes.UserName;
            establishReq.NickName = authenRes.NickName;
            establishReq.SocietyIntro = "1st Society for test";
            establishReq.SocietyName = "1st Society";
            // SecondMoney is copied from the authentication reply, so it carries the balance from
            // that reply rather than any later change.
            establishReq.SecondMoney = authenRes.SecondMoney;
            // Logs the filled request through SerializeHelper before it is sent.
            Debug.Log(SerializeHelper.ToString(establishReq));
            NetworkMgr.Instance.LobbyNetMgr.SendSocietyEstablishReq();
        }
    }
}
