using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of rows cloned from one template row. Row i is a child named "Item_i"; a row's click
/// (OnClickItem) raises onSelectObj with its line, and row 0 as there is one column.
/// </summary>
public class UIItemClone : MonoBehaviour
{
    public delegate void SelectObjHandler(int line, int row);
    public event SelectObjHandler onSelectObj;

    /// <summary>
    /// The row the list is made of; it stays hidden.
    /// </summary>
    public GameObject m_Template;

    public List<GameObject> m_Items = new List<GameObject>();

    /// <summary>
    /// Replaces the rows with count new ones.
    /// </summary>
    public void Init(int count)
    {
        foreach (GameObject item in m_Items)
        {
            Destroy(item);
        }
        m_Items.Clear();
        m_Template.SetActive(false);

        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(m_Template);
            item.name = "Item_" + i;
            item.transform.SetParent(transform);
            item.SetActive(true);
            m_Items.Add(item);
        }
    }

    public GameObject GetItem(int index)
    {
        return m_Items[index];
    }

    /// <summary>
    /// The line of a row from its name, "Item_3" giving 3.
    /// </summary>
    public int GetLineIndex(string name)
    {
        return int.Parse(name.Substring(name.LastIndexOf('_') + 1));
    }

    public void OnClickItem(GameObject item)
    {
        if (onSelectObj != null)
        {
            onSelectObj(GetLineIndex(item.name), 0);
        }
    }
}
