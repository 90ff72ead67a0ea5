/*
 * Runs the free-currency panel, which has three actions: claim free first money, convert first
 * money into second money, and open a gift bag. Init and UpdateShow read
 * GameData.Instance.UserAuthenRes to decide which buttons are enabled. The buttons send network
 * commands through LobbyNetMgr, and the matching success messages from Messenger update that
 * record's balances and the labels. Opening a gift starts a timed sequence in Update: a one-second
 * reveal, then a countdown of the gift amount whose per-frame steps are broadcast, ending with the
 * server's final second-money value and a full Init. A help sub-panel can replace the claim panel.
 */
using UnityEngine;
using System;
using System.Collections;
using Common;
using static Game.Network.Message.RadiusMsg;

public class MainViewFreeGetPanel : MonoBehaviour
{
    /// <summary>
    /// The int payload is the amount subtracted from the on-screen gift total in that frame.
    /// </summary>
    public const string FREE_GET_GIFT_ADD_MONEY = "MainViewFreeGetPanel.FREE_GET_GIFT_ADD_MONEY";
    /// <summary>
    /// Seconds the gift-open object stays visible before the countdown starts. It is compared
    /// against Time.time, so it stretches or shrinks with Time.timeScale.
    /// </summary>
    public const float SHOW_GIFT_SUCCESS_TIME = 1.0f;
    public GameObject m_PanelGetCoin ;
    public GameObject m_PanelHelp ;
    public UILabel m_Label_1stMoney_Now ;
    public UILabel m_Label_1stMoney_Add ;
    public UILabel m_Label_1stMoney_Des ;
    public UIButton m_Btn_1stMoney ;
    public UILabel m_Label_2ndMoney_Now ;
    public UILabel m_Label_2ndMoney_Add ;
    public UILabel m_Label_2ndMoney_Des ;
    public UIButton m_Btn_2ndMoney ;
    public UILabel m_Label_Gift_Count ;
    public UILabel m_Label_Gift_Money_Add ;
    public UILabel m_Label_Gift_Des ;
    public UIButton m_Btn_Gift ;
    public GameObject m_ObjGiftOpen ;
    public UILabel m_Label_GiftOpenMoney;
    public GameObject m_BtnPromote;


    /// <summary>
    /// m_GiftOpenShowing covers the reveal phase and m_AddMoneyAnimShowing the countdown phase;
    /// Update clears the first when it sets the second.
    /// </summary>
    bool m_GiftOpenShowing = false;
    float m_GiftOpenshowingTime = 0.0f;
    /// <summary>
    /// Amount still left to count down on the gift label. UseGiftSuccess sets it from
    /// UseGiftbagRes.AddSecondMoney, and Update reduces it.
    /// </summary>
    int m_GiftAddMoney =0;

    bool m_AddMoneyAnimShowing = false;
    float m_Timer = 0.0f;

    private bool debugEnable;

    public string SPLITE_0 = "------------------------------";
    public string SPLITE_1 = "------------------------------";
    public string SPLITE_2 = "------------------------------";
    public string SPLITE_3 = "------------------------------";

    /// <summary>
    /// On the first activation OnEnable runs before Start, so Init runs twice: once through
    /// ShowFreeGetPanel and once here.
    /// </summary>
    void Start()
    {
        Messenger.AddListener("LobbyNetMgr:MSG_ADD_1ST_MONEY_SUCCESS", Add1stMoneySuccess);
        Messenger.AddListener("LobbyNetMgr:MSG_1ST_MONEY_T0_2ND_MONEY_SUCCESS", FirstMoneyToSecondMoneySuccess);
        // This panel broadcasts this same message after balance changes, so those broadcasts also
        // refresh its own buttons through UpdateShow.
        Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
        Messenger.AddListener("LobbyNetMgr:MSG_FREE_GET_GIFT_USE_SUCCESS", UseGiftSuccess);

        Init();

    }

    void OnDestroy()
    {
        Messenger.RemoveListener("LobbyNetMgr:MSG_ADD_1ST_MONEY_SUCCESS", Add1stMoneySuccess);
        Messenger.RemoveListener("LobbyNetMgr:MSG_1ST_MONEY_T0_2ND_MONEY_SUCCESS", FirstMoneyToSecondMoneySuccess);
        Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
        Messenger.RemoveListener("LobbyNetMgr:MSG_FREE_GET_GIFT_USE_SUCCESS", UseGiftSuccess);

    }

    /// <summary>
    /// Each time the panel becomes active, it returns to the claim sub-panel and rebuilds every
    /// label from current data.
    /// </summary>
    void OnEnable()
    {
        ShowFreeGetPanel();
    }

    void OnDisable()
    {

    }

    #region 重置
    /// <summary>
    /// Clears the labels, ends the reveal phase and hides the promote button. Button enabled
    /// states, m_GiftAddMoney and the countdown flag keep their values.
    /// </summary>
    public void Reset()
    {
        m_Label_1stMoney_Now.text = string.Empty;
        m_Label_1stMoney_Add.text = string.Empty;
        m_Label_1stMoney_Des.text = string.Empty;

        m_Label_2ndMoney_Now.text = string.Empty;
        m_Label_2ndMoney_Add.text = string.Empty;
        m_Label_2ndMoney_Des.text = string.Empty;

        m_Label_Gift_Count.text = string.Empty;
        m_Label_Gift_Money_Add.text = string.Empty;
        m_Label_Gift_Des.text = string.Empty;
        m_Label_GiftOpenMoney.text = string.Empty;
        m_GiftOpenShowing = false;

        m_BtnPromote.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Advances the gift sequence frame by frame; when neither flag is set, this does nothing.
    /// </summary>
    void Update()
    {
        if (m_GiftOpenShowing)
        {
            // After the reveal time passes, the reveal object is hidden, the countdown starts
            // timing from this frame, and the add-money sound starts in a coroutine.
            if (Time.time - m_GiftOpenshowingTime >= SHOW_GIFT_SUCCESS_TIME)
            {
                m_GiftOpenShowing = false;
                m_ObjGiftOpen.SetActive(false);
                m_AddMoneyAnimShowing = true;
                m_Timer = Time.time;
                StartCoroutine(PlayAddMoneySFX());
            }
        }

        if (m_AddMoneyAnimShowing)
        {
            // The countdown lasts 2.5 seconds in total. At the end, SecondMoney is set to the
            // server's EndSecondMoney rather than summed from the broadcast steps, and Init then
            // rebuilds the whole panel from it.
            if ((Time.time - m_Timer) >= (1 + 1.5f))
            {
                m_AddMoneyAnimShowing = false;

                RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
                userInfo.SecondMoney = GameData.Instance.UseGiftbagRes.EndSecondMoney;

                Messenger.Broadcast("LobbyNetMgr:MSG_RECEIVE_NEW_MSG");
                Init();
            }
            else
            {
                int delta = 0;
                int minDelta = 0;
                int maxDelta = 0;

                // For the first 0.8 seconds the label holds still; after that, each frame removes
                // one step.
                if ((Time.time - m_Timer) > 0.8f)
                {
                    // Above 10, the step is a random integer near a tenth of the remainder. With
                    // 100 left, delta is 10 and the bounds are 7 and 14, and since
                    // Random.Range(int, int) excludes the maximum, 7 to 13 is removed. The largest
                    // step, remainder/10 + 3, is below the remainder for any value over 10, so the
                    // count never goes negative. From 10 down it falls by 1 per frame and then
                    // stays at 0.
                    if (m_GiftAddMoney > 10)
                    {
                        delta = m_GiftAddMoney / 10;
                        minDelta = delta - 3;
                        if (minDelta < 1)
                        {
                            minDelta = 1;
                        }
                        maxDelta = delta + 4;
                        delta = UnityEngine.Random.Range(minDelta, maxDelta);
                    }
                    else if (m_GiftAddMoney >0)
                    {
                        delta = 1;
                        minDelta = 1;
                        maxDelta = 1;
                    }
                    else
                    {
                        delta = 0;
                        minDelta = 0;
                        maxDelta = 0;
                    }

                    m_GiftAddMoney -= delta;

                    m_Label_Gift_Money_Add.text = string.Empty + m_GiftAddMoney;
                    // Sent on every frame past 0.8 seconds, including frames with delta 0 once the
                    // remainder is spent.
                    Messenger<int>.Broadcast(FREE_GET_GIFT_ADD_MONEY, delta);
                }

            }
        }
    }

    #region 刷新显示
    /// <summary>
    /// Refreshes only the button states and gift labels; description texts keep whatever Init or a
    /// success handler last wrote. The first-money tests match Init, and the limit of 5 daily
    /// claims is repeated in Init, BtnOnClick_Silver and the bottom button panel's hint badge, so
    /// all must change together.
    /// </summary>
    public void UpdateShow()
    {
        RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;

        if (userInfo.SecondMoney >= GameConstants.CAN_GET_FREE_MONEY_2ND_MONEY_LIMIT)
        {
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else if (userInfo.GoldYuan > 0)
        {
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else if (userInfo.FirstMoney >= GameConstants.CAN_GET_FREE_MONEY_1ST_MONEY_LIMIT)
        {
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else if (GameData.Instance.QueryFreeMoneyRes.Count >= 5)
        {
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = true;
        }

        if (userInfo.FirstMoney < GameConstants.SHOULD_CHANGE_1ST_MONEY_NUM)
        {
            m_Btn_2ndMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            m_Btn_2ndMoney.GetComponent<UIButton>().isEnabled = true;
        }

        m_Label_Gift_Count.text = string.Empty + userInfo.GiftBag;

        // Shows the remaining countdown value, so a refresh during the animation keeps the label
        // in step with it.
        m_Label_Gift_Money_Add.text = string.Empty + m_GiftAddMoney;

        if (userInfo.GiftBag > 0)
        {
            m_Btn_Gift.GetComponent<UIButton>().isEnabled = true;

            m_BtnPromote.SetActive(false);
        }
        else
        {
            m_Btn_Gift.GetComponent<UIButton>().isEnabled = false;

            m_BtnPromote.SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// Rebuilds every label and button from current balances. In the first-money row the tests run
    /// in a fixed order, and the first one that holds picks the message: with SecondMoney over its
    /// limit and GoldYuan above 0, only the second-money message appears.
    /// </summary>
    void Init()
    {
        RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;

        m_Label_1stMoney_Now.text = string.Empty + userInfo.FirstMoney;
        m_Label_1stMoney_Add.text = "0";

        if (userInfo.SecondMoney >= GameConstants.CAN_GET_FREE_MONEY_2ND_MONEY_LIMIT)
        {
            m_Label_1stMoney_Des.text = "亲，您的金币大于等于10，暂时不能领取！";
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else if (userInfo.GoldYuan > 0)
        {
            m_Label_1stMoney_Des.text = "亲，您的新币不为0，暂时不能领取！";
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else if (userInfo.FirstMoney >= GameConstants.CAN_GET_FREE_MONEY_1ST_MONEY_LIMIT)
        {
            m_Label_1stMoney_Des.text = "亲，您的银币不低于" + GameConstants.CAN_GET_FREE_MONEY_1ST_MONEY_LIMIT + "，暂时不能领取！";
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else if (GameData.Instance.QueryFreeMoneyRes.Count >= 5)
        {
            m_Label_1stMoney_Des.text = "亲，您今天的免费领取银币次数已用完！";
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            m_Label_1stMoney_Des.text = "亲，您现在可以免费领取30000银币！";
            m_Btn_1stMoney.GetComponent<UIButton>().isEnabled = true;
        }

        // The conversion row also shows first money, because that is the currency being converted.
        m_Label_2ndMoney_Now.text = string.Empty + userInfo.FirstMoney;
        m_Label_2ndMoney_Add.text = "0";

        if (userInfo.FirstMoney < GameConstants.SHOULD_CHANGE_1ST_MONEY_NUM)
        {
            m_Label_2ndMoney_Des.text = "亲，您的银币低于" + GameConstants.SHOULD_CHANGE_1ST_MONEY_NUM + "，暂时不能兑换！";
            m_Btn_2ndMoney.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            m_Label_2ndMoney_Des.text = "亲，您现在可以免费兑换金币了，恭喜哦！";
            m_Btn_2ndMoney.GetComponent<UIButton>().isEnabled = true;
        }

        m_Label_Gift_Count.text = string.Empty + userInfo.GiftBag;
        m_Label_Gift_Money_Add.text = "0";

        if (userInfo.GiftBag > 0)
        {
            m_Label_Gift_Des.text = "亲，您现在可以领取礼包，每次一个，试试手气吧！";
            m_Btn_Gift.GetComponent<UIButton>().isEnabled = true;
            m_BtnPromote.SetActive(false);
        }
        else
        {
            m_Label_Gift_Des.text = "亲，您还没有礼包，试试推荐给朋友，双方都会获得礼包哦！";
            m_Btn_Gift.GetComponent<UIButton>().isEnabled = false;
            m_BtnPromote.SetActive(true);
        }
    }

    #region 领取1级金币成功
    /// <summary>
    /// Adds the claimed amount from AddFirstMoneyRes to the record's FirstMoney and reports the
    /// remaining claims as 5 minus its Count. After the second claim of the day, Count is 2 and the
    /// message shows 3 left.
    /// </summary>
    void Add1stMoneySuccess()
    {
        RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;

        userInfo.FirstMoney += GameData.Instance.AddFirstMoneyRes.AddFirstMoney;

        m_Label_1stMoney_Des.text = "恭喜，成功领取银币！\n今天还有" + (5 - GameData.Instance.AddFirstMoneyRes.Count) + "次免费领取机会！";
        m_Label_1stMoney_Add.text = string.Empty + GameData.Instance.AddFirstMoneyRes.AddFirstMoney;
        m_Label_1stMoney_Now.text = string.Empty + userInfo.FirstMoney;

        m_Label_2ndMoney_Now.text = string.Empty + userInfo.FirstMoney;

        Messenger.Broadcast("LobbyNetMgr:MSG_RECEIVE_NEW_MSG");
        UIMgr.GetInstance().GetUIMessageView().Show("温馨提示", "恭喜，成功领取银币！\n今天还有" + (5 - GameData.Instance.AddFirstMoneyRes.Count) + "次免费领取机会！");
    }
    #endregion

    #region 1级金币转换2级金币成功
    /// <summary>
    /// The added amount is computed from the old SecondMoney before the record is overwritten: with
    /// 3 before and EndSecondMoney 8, the label shows 5. Moving the assignments above that line
    /// would make it show 0.
    /// </summary>
    void FirstMoneyToSecondMoneySuccess()
    {
        RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;

        m_Label_2ndMoney_Now.text = string.Empty + GameData.Instance.FirstMoneyToSecondMoneyRes.EndFirstMoney;
        m_Label_2ndMoney_Add.text = string.Empty + (GameData.Instance.FirstMoneyToSecondMoneyRes.EndSecondMoney - userInfo.SecondMoney);
        m_Label_2ndMoney_Des.text = "恭喜，成功兑换金币！";

        userInfo.FirstMoney = GameData.Instance.FirstMoneyToSecondMoneyRes.EndFirstMoney;
        userInfo.SecondMoney = GameData.Instance.FirstMoneyToSecondMoneyRes.EndSecondMoney;

        m_Label_1stMoney_Now.text = string.Empty + userInfo.FirstMoney;
        m_Label_1stMoney_Add.text = string.Empty + 0;
        Messenger.Broadcast("LobbyNetMgr:MSG_RECEIVE_NEW_MSG");
    }
    #endregion

    #region  领取礼包成功
    /// <summary>
    /// Starts the gift reveal: the amount goes onto both labels and into m_GiftAddMoney, and the
    /// timestamp opens the one-second phase that Update checks.
    /// </summary>
    void UseGiftSuccess()
    {
        MusicController.GetInstance().PlaySFX(SFXType.eGET_GIFT_SUCCESS);
        m_ObjGiftOpen.SetActive(true);
        m_Label_Gift_Money_Add.text = string.Empty + GameData.Instance.UseGiftbagRes.AddSecondMoney;
        m_Label_GiftOpenMoney.text = string.Empty + GameData.Instance.UseGiftbagRes.AddSecondMoney;
        m_GiftAddMoney = GameData.Instance.UseGiftbagRes.AddSecondMoney;
        m_GiftOpenShowing = true;
        m_GiftOpenshowingTime = Time.time;
        UpdateShow();
    }
    System.Collections.IEnumerator PlayAddMoneySFX()
    {
        // Yields once before the sound plays.
        yield return new WaitForSeconds(0.0f);
        MusicController.GetInstance().PlaySFX(SFXType.eADD_MONEY);
    }
    #endregion

    #region 按钮函数

    /// <summary>
    /// Writes the success text before the server answers. Balances change only when
    /// MSG_FREE_GET_GIFT_USE_SUCCESS arrives and UseGiftSuccess runs.
    /// </summary>
    public void BtnOnClick_Gift()
    {
        RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
        if (userInfo.GiftBag > 0)
        {
            m_Label_Gift_Des.text = "恭喜，成功领取金币！";

            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GameData.NetMessageType.FREE_GET_COIN_USE_GIFTBAG);
        }
    }

    /// <summary>
    /// Sends the conversion request only when FirstMoney has reached SHOULD_CHANGE_1ST_MONEY_NUM,
    /// the same test that enables the button.
    /// </summary>
    public void BtnOnClick_Gold()
    {
        RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
        if (userInfo.FirstMoney < GameConstants.SHOULD_CHANGE_1ST_MONEY_NUM)
        {
            return;
        }
        else
        {
            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GameData.NetMessageType.CHANGE_FIRST_COIN_TO_SECOND_COIN);
        }
    }

    /// <summary>
    /// Repeats Init's four tests, so the request goes out only when the button would be enabled.
    /// The refresh broadcast is sent before the request, and the balance changes later in
    /// Add1stMoneySuccess.
    /// </summary>
    public void BtnOnClick_Silver()
    {
        RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
        if (userInfo.SecondMoney >= GameConstants.CAN_GET_FREE_MONEY_2ND_MONEY_LIMIT)
        {
            return;
        }
        if (userInfo.GoldYuan > 0)
        {
            return;
        }
        if (userInfo.FirstMoney >= GameConstants.CAN_GET_FREE_MONEY_1ST_MONEY_LIMIT)
        {
            return;
        }
        if (GameData.Instance.QueryFreeMoneyRes.Count >= 5)
        {
            return;
        }

        Messenger.Broadcast("LobbyNetMgr:MSG_RECEIVE_NEW_MSG");
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GameData.NetMessageType.FREE_GET_COIN_ADD_1ST_MONEY);
    }
    #endregion

    /// <summary>
    /// Opens the promotion page through Application.OpenURL.
    /// </summary>
    public void BtnOnClick_Promote()
    {
        Application.OpenURL("http://www.gamehall.example/spread.htm");
    }

    /// <summary>
    /// Closes the panel by switching the lobby view to its game area panel.
    /// </summary>
    public void BtnOnClick_Close()
    {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel(UIMgr.UIPanelType.LOBBY_VIEW) as UILobbyView;
        uiLobbyView.OpenGameAreaPanel();
    }


    public void BtnOnClick_ShowGetCoin()
    {
        ShowFreeGetPanel();
    }

    public void BtnOnClick_ShowHelp()
    {
        ShowHelpPanel();
    }
    /// <summary>
    /// Shows the claim sub-panel, hides help and rebuilds the labels through Init. ShowHelpPanel
    /// does the reverse swap without refreshing anything.
    /// </summary>
    public void ShowFreeGetPanel()
    {
        m_PanelGetCoin.SetActive(true);
        m_PanelHelp.SetActive(false);
        Init();
    }

    public void ShowHelpPanel()
    {
        m_PanelGetCoin.SetActive(false);
        m_PanelHelp.SetActive(true);
    }
   
}
