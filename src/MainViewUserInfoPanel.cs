/*
 * Shows the user's nickname, level, three money balances and a head icon, all read from the
 * authentication result in GameData. It redraws on enable and on every new-message broadcast.
 * Listeners are added in Start and removed in OnDestroy, so they stay active while the panel is
 * disabled. A free-gift broadcast adds its amount to the second money value and updates only that
 * label. The three add buttons broadcast MESSAGE_ADD with a Topup.Catalog value that names which
 * balance to top up.
 */
using UnityEngine;
using Game.Utility;


public class MainViewUserInfoPanel : MonoBehaviour {

    public const string MESSAGE_ADD = "MainViewUserInfoPanel.MessageAdd";
    
    //昵称
    public UILabel LblNickName;
    //等级
    public UILabel LblLevel;
    //火币
    public UILabel LblMoney_FirstMoney;
    //二级币
    public UILabel LblMoney_SecondMoney;
    //金元
    public UILabel LblMoney_GoldYuan;

    //头像图标
    public UISprite SprHeadIcon;
    //输入框
    public UIInput Input_Nickname;

    private bool debugEnable = false;

	#region Unity Event
    void Start()
    {
        // Because this listener is registered in Start rather than OnEnable, UpdateShow also runs
        // on broadcasts that arrive while the panel is hidden.
        Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG",UpdateShow);

        Messenger<int>.AddListener("MainViewFreeGetPanel.FREE_GET_GIFT_ADD_MONEY", HandleOnReceiveFreeGetGiftAddMoney);
    }

    void OnDestroy() {
        Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);

        Messenger<int>.RemoveListener("MainViewFreeGetPanel.FREE_GET_GIFT_ADD_MONEY", HandleOnReceiveFreeGetGiftAddMoney);
    }

    void OnEnable() {
        //只有启用时表现正确
        UpdateShow();
    }
	#endregion

    public void Reset() {
        LblLevel.text = string.Empty;
        LblMoney_GoldYuan.text = string.Empty;
        LblMoney_FirstMoney.text = string.Empty;
        LblMoney_SecondMoney.text = string.Empty;
        Input_Nickname.value = string.Empty;
    }

    void Update()
    {
    }

    public void UpdateShow()
    {
        if (debugEnable)
            DEBUG.Gui("MainViewUserInfoPanel.UpdateShow");

        Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;

        Input_Nickname.value = myUserAuthenRes.NickName;
        // The level is not stored; GameData works it out from the experience value each time the
        // panel redraws.
        LblLevel.text = string.Empty + GameData.Instance.GetUserLevel(myUserAuthenRes.ExpValue);
        LblMoney_GoldYuan.text = myUserAuthenRes.GoldYuan.ToString();
        LblMoney_FirstMoney.text = myUserAuthenRes.FirstMoney.ToString();
        LblMoney_SecondMoney.text = myUserAuthenRes.SecondMoney.ToString();

        // SexType 0 selects the boy icon, and any other value, including unexpected ones, selects
        // the girl icon.
        SprHeadIcon.spriteName = (myUserAuthenRes.SexType == 0) ? "icon_head_boy" : "icon_head_girl";
    }

    private void HandleOnReceiveFreeGetGiftAddMoney(int add) {
        Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;
        // The gift is added to the SecondMoney just read. For example, a balance of 100 and a gift
        // of 50 shows 150, while the other labels keep their text.
        myUserAuthenRes.SecondMoney = myUserAuthenRes.SecondMoney + add;
        LblMoney_SecondMoney.text = string.Empty + myUserAuthenRes.SecondMoney;
    }

    #region Button Events
    public void BtnOnClick_SecondMoney() {
        if (debugEnable)
            DEBUG.Input("MainViewUserInfoPanel.BtnAddOnClick");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_ADD);

        Messenger<int>.Broadcast(MESSAGE_ADD, (int)Topup.Catalog.SaveMoney);
    }

    public void BtnOnClick_FirstMoney() {
        if (debugEnable)
            DEBUG.Input("MainViewUserInfoPanel.BtnAddOnClick");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_ADD);

        // Only this add button also broadcasts show-title and sets the title string, using the
        // same logged-in or please-log-in rule as the system button panel.
        Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");
        Messenger<int>.Broadcast(MESSAGE_ADD, (int)Topup.Catalog.BetMoney);
        if (GameData.Instance.UserLoginSucess)
        {
            Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;
            GameData.Instance.s_MiscPanel_TitleString = myUserAuthenRes.NickName + "　欢迎您！";
        }
        else
        {
            GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";
        }
    }

    public void BtnOnClick_GoldYuan() {
        if (debugEnable)
            DEBUG.Input("MainViewUserInfoPanel.BtnAddOnClick");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_ADD);

        Messenger<int>.Broadcast(MESSAGE_ADD, (int)Topup.Catalog.GoldYuan);
    }

    #endregion

    public void OnInputUsername() {
        Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;
        // This puts the stored nickname back into the input, so any text the user typed there is
        // replaced.
        Input_Nickname.value = myUserAuthenRes.NickName;
    }
}
