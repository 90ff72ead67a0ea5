/*
 * Start and Reset are empty; UpdateShow only logs while debugEnable, which starts false, is true.
 */
using UnityEngine;
using Game.UI;
using Common;

public class SocialHomeTitlePanel : MonoBehaviour
{
	
	private bool debugEnable = false;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	public void Reset()
	{
	}
	
	public void UpdateShow()
	{
		if (debugEnable) {
			DEBUG.Gui(".UpdateShow");		
		}
	}
}
