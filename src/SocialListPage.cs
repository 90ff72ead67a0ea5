/*
 * Holds the fixed item slots of one list page and finds a slot by its GameObject name.
 */
using UnityEngine;

public class SocialListPage : MonoBehaviour {
	
	public GameObject[] m_Items;
	private bool m_CheckMouseRelease = false;
	private Vector3 m_MousePressPos = Vector3.zero;
	public Camera m_UICamera ;
	
	// Use this for initialization
	void Start () {
		
        m_UICamera = NGUITools.FindInParents<Camera>(gameObject);
		if (m_UICamera == null) {
			return;	
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Linear search by name: returns -1 for a null or empty name or no match, and the first index
	/// on duplicate names.
	/// </summary>
	public int GetItemIndex(string name)
	{	
		if (string.IsNullOrEmpty(name) ) {
			return -1;	
		}
		
		for (int i = 0; i < m_Items.Length; i++) {
			if (name.Equals(m_Items[i].name)) {
				return i;
			}
		}
		
		return -1;
	}
}
