/*
 * A confirmation dialog whose OK and Cancel buttons only broadcast MESSAGE_OK or MESSAGE_CANCEL
 * through Messenger, leaving the actual quit or dismissal to whatever listens. Start and Reset do
 * nothing, and UpdateShow only logs when debugEnable is true.
 */
using UnityEngine;
using Game.UI;
using Common;
using Game.Network;
using Game.Network.Message;
using GlobalProto;

public class SocialHomeQuitCompanyPanel : MonoBehaviour 
{
	public const string MESSAGE_OK = "SocialHomeQuitCompanyPanel.MessageOK";
	public const string MESSAGE_CANCEL = "SocialHomeQuitCompanyPanel.MessageCancel";
	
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
			DEBUG.Gui("SocialHomeQuitCompanyPanel.UpdateShow");
		}
	}
	
	public void OnBtnClick_OK() {
		if (debugEnable) {
			DEBUG.Input("SocialHomeQuitCompanyPanel.OnBtnClick_OK");		
			DEBUG.GuiMessage(MESSAGE_OK);
		}
		// Broadcast runs on every press, whatever debugEnable is.
		Messenger.Broadcast(MESSAGE_OK);	
	}
	
	public void OnBtnClick_Cancel() {
		if (debugEnable) {
			DEBUG.Input("SocialHomeQuitCompanyPanel.OnBtnClick_Cancel");		
			DEBUG.GuiMessage(MESSAGE_CANCEL);
		}
		Messenger.Broadcast(MESSAGE_CANCEL);
		
	}
}
