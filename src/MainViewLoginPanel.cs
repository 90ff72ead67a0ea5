/*
 * Drives the lobby login form. Start fills the username and the save-account toggle from the
 * PlayerProfile settings and hooks the saved-account list's row selection. Login runs from the
 * button or the Enter key. It checks both inputs, copies the password into GameData and broadcasts
 * MESSAGE_LOGIN, then stores or clears the remembered username before saving the profile. The
 * saved-account dropdown is rebuilt from UserIDList each time it opens or an entry is deleted.
 * While it is shown, a per-frame raycast under the mouse highlights the hovered row.
 */
using UnityEngine;
using System;
using Common;
using Game.Network;
using Game.Network.Message;
using static Game.Network.Message.RadiusMsg;

public class MainViewLoginPanel : MonoBehaviour {

    /// <summary>
    /// Message key broadcast with (username, password) once both fields pass the empty checks; it
    /// is sent through Messenger&lt;string, string&gt;.
    /// </summary>
    public const string MESSAGE_LOGIN = "MainViewLoginPanel.Message";

    public UIInput m_Username;
    public UIInput m_Password;
    public UIToggle m_SaveAccount;
    public GameObject m_ScrollPanel;
    public GameObject m_ScrollList;
    
    // Use this for initialization
    void Start () {
        // The password is not restored from the profile; Reset blanks it each time the panel is
        // enabled.
        m_Username.value = PlayerProfile.s_Settings.Username;
        m_SaveAccount.value = PlayerProfile.s_Settings.SaveAccount;

        UIItemClone itemClone = m_ScrollPanel.GetComponent<UIItemClone>();
        // Subscribed once in Start; the handler receives the clicked row's line index, which it
        // uses as an index into UserIDList.
        itemClone.onSelectObj += HandleOnSelectObj;
    }

    void OnDestroy() {
    }
	
	// Update is called once per frame
	void Update () {
        // Either Enter key submits through the same checks as the login button.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
            BtnOnClick_Login();
        }

        UpdateSelectedLoginItem();
    }

    void OnEnable() {
        // Clears the password on every show, so reopening the panel never shows the last typed
        // password.
        Reset();
    }

    void OnDisable() {
    }

    public void Reset() {
        m_Password.value = String.Empty;

        m_Password.defaultText = String.Empty;
    }

    public void BtnOnClick_Login() {
        Debug.Log("Username: " + m_Username.value + " SaveAccount: " + m_SaveAccount.value);

        // Username is checked before password, so with both empty only the username message
        // appears and nothing is broadcast.
        if (String.IsNullOrEmpty(m_Username.value)) {
            UIMgr.GetInstance().GetUIMessageView().Show("用户名不能为空！");
            return;
        }

        if (String.IsNullOrEmpty(m_Password.value)) {
            UIMgr.GetInstance().GetUIMessageView().Show("密码不能为空！");
            return;
        }

        // Kept in GameData so the reset-password panel can compare against it when a second
        // password is being set.
        GameData.Instance.s_LoginPanel_Password = m_Password.value;

        // Broadcast happens before the profile is touched, so listeners get the typed values
        // whatever the save-account toggle says.
        Messenger<string, string>.Broadcast(MainViewLoginPanel.MESSAGE_LOGIN, m_Username.value, m_Password.value);

        // With the toggle on, the username is remembered and added to the account list through
        // AddUserID; with it off, only the remembered username is cleared and existing list
        // entries stay.
        if (m_SaveAccount.value) {
            PlayerProfile.s_Settings.Username = string.Empty + m_Username.value;

            //write to account list
            PlayerProfile.s_Settings.AddUserID(m_Username.value);
        } else {
            PlayerProfile.s_Settings.Username = string.Empty;
        }

        // The toggle state is persisted too, so Start restores it next time.
        PlayerProfile.s_Settings.SaveAccount = m_SaveAccount.value;

        PlayerProfile.Save();
    }

    public void BtnOnClick_Close() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.CloseLoginPanel();
    }

    public void BtnOnClick_Register() {
        Application.OpenURL("http://www.playhall.example/account.htm");
    }

    public void BtnOnClick_ForgetPassword() {
        Application.OpenURL("http://www.playhall.example/");
    }

    public void BtnOnClick_ChooseAccount() {
        // Acts as a toggle: a second click hides the list without rebuilding it.
        if (m_ScrollList.activeInHierarchy) {
            m_ScrollList.SetActive(false);
        }
        else {
            m_ScrollList.SetActive(true);
            UIItemClone itemClone = m_ScrollPanel.GetComponent<UIItemClone>();
            // One cloned row per saved account; rows without a SavedUsernameItem component keep no
            // label text.
            itemClone.Init(PlayerProfile.s_Settings.UserIDList.Count);

            for (int i = 0; i < PlayerProfile.s_Settings.UserIDList.Count; i++) {
                GameObject itemGO = itemClone.GetItem(i);
                SavedUsernameItem item = itemGO.GetComponent<SavedUsernameItem>();

                if (item) {
                    item.m_Username.text = PlayerProfile.s_Settings.UserIDList[i].account;
                }
            }

            // Scroll position and bars are reset after the rows change so the list starts from its
            // top.
            m_ScrollPanel.GetComponent<UIScrollView>().ResetPosition();
            m_ScrollPanel.GetComponent<UIScrollView>().UpdateScrollbars();
        }
    }

    void HandleOnSelectObj(int line, int row) {
        if (PlayerProfile.s_Settings.UserIDList.Count == 0 || line >= PlayerProfile.s_Settings.UserIDList.Count) {
            m_ScrollList.SetActive(false);
        }
        else {
            m_Username.value = PlayerProfile.s_Settings.UserIDList[line].account;
            m_ScrollList.SetActive(false);
        }
    }

    public void BtnOnClick_DelAccount(GameObject sender){
        Debug.Log("BtnOnClick_DelAccount: " + sender.transform.parent.gameObject.name);

        UIItemClone itemClone = m_ScrollPanel.GetComponent<UIItemClone>();
        // The delete button sits under a row, so its parent's name is mapped back to that row's
        // line index, which is then used directly as the UserIDList index.
        int removeIndex = itemClone.GetLineIndex(sender.transform.parent.gameObject.name);

        PlayerProfile.s_Settings.UserIDList.RemoveAt(removeIndex);
        // Saved at once; the clones are then re-initialised with the shorter count and every row
        // is relabelled, because entries after the removed one shift down by one.
        PlayerProfile.Save();
        
        itemClone.Init(PlayerProfile.s_Settings.UserIDList.Count);
        
        for (int i = 0; i < PlayerProfile.s_Settings.UserIDList.Count; i++) {
            GameObject itemGO = itemClone.GetItem(i);
            SavedUsernameItem item = itemGO.GetComponent<SavedUsernameItem>();
            
            if (item) {
                item.m_Username.text = PlayerProfile.s_Settings.UserIDList[i].account;
            }
        }
    }
    
    void UpdateSelectedLoginItem() {
        // Hover highlighting runs only while the dropdown itself is active.
        if (!m_ScrollList.activeSelf) {
            return;
        }

        RaycastHit hit;
        
        // Casts from the main camera through the mouse position; when the ray hits nothing,
        // highlights stay as they were.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit)) {
            if (hit.collider != null) {
                UIItemClone itemClone = m_ScrollPanel.GetComponent<UIItemClone>();

                // All rows are cleared first, then the hit collider and its direct parent are each
                // marked if they carry a SavedUsernameItem, so a hit on a row's child still
                // highlights that row.
                foreach (GameObject go in itemClone.m_Items) {
                    SavedUsernameItem item = go.GetComponent<SavedUsernameItem>();
                    if (item) {
                        item.SetSelected(false);
                    }
                }

                SavedUsernameItem hitItem = hit.collider.GetComponent<SavedUsernameItem>();
                if (hitItem) {
                    hitItem.SetSelected(true);
                }

                GameObject upperNode = hit.collider.transform.parent.gameObject;
                if (upperNode != null) {
                    SavedUsernameItem parentItem = upperNode.GetComponent<SavedUsernameItem>();
                    if (parentItem) {
                        parentItem.SetSelected(true);
                    }
                }
            }
            else {
                UIItemClone itemClone = m_ScrollPanel.GetComponent<UIItemClone>();
                
                foreach (GameObject go in itemClone.m_Items) {
                    SavedUsernameItem item = go.GetComponent<SavedUsernameItem>();
                    if (item) {
                        item.SetSelected(false);
                    }
                }
            }
        }
    }
}
