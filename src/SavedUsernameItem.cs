using UnityEngine;

/// <summary>
/// A row of the saved-account list: the account name, a highlight and a delete button.
/// </summary>
public class SavedUsernameItem : MonoBehaviour
{
    public UILabel m_Username;
    public UISprite m_Selected;
    public UIButton m_BtnDelete;

    public void SetSelected(bool selected)
    {
        m_Selected.gameObject.SetActive(selected);
    }
}
