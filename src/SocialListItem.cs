using UnityEngine;

/// <summary>
/// One row of the community list; the list panel writes the community name here.
/// </summary>
public class SocialListItem : MonoBehaviour {
	public UILabel 	name; //名字

	// Use this for initialization
	void Start () {
		
	}
	
}
