/*
 * A single message box reused for every message: each Show overload passes its defaults to Open,
 * which fills both labels, stores one pending callback and shows Cancel only for BT_OK_CANCEL.
 */
using UnityEngine;

/// <summary>
/// The message box. Each Show replaces what is shown; OK hides it and then runs the callback,
/// Cancel (shown only for BT_OK_CANCEL) hides it without running it.
/// </summary>
public class UIMessageView : MonoBehaviour
{
    public enum ButtonType
    {
        BT_OK,
        BT_OK_CANCEL,
    }

    public delegate void Callback();

    public UILabel LblTitle;
    public UILabel LblMessage;
    public UIButton BtnOK;
    public UIButton BtnCancel;

    /// <summary>
    /// At most one callback waits at a time; Open overwrites it, so a message replaced before its
    /// OK is pressed loses its callback unrun.
    /// </summary>
    private Callback callback;

    public void Show(string msg)
    {
        Open(string.Empty, msg, null, ButtonType.BT_OK);
    }

    public void Show(string msg, Callback cb)
    {
        Open(string.Empty, msg, cb, ButtonType.BT_OK);
    }

    public void Show(string title, string msg)
    {
        Open(title, msg, null, ButtonType.BT_OK);
    }

    public void Show(string title, string msg, Callback cb)
    {
        Open(title, msg, cb, ButtonType.BT_OK);
    }

    public void Show(string msg, Callback cb, ButtonType bt)
    {
        Open(string.Empty, msg, cb, bt);
    }

    private void Open(string title, string msg, Callback cb, ButtonType bt)
    {
        DEBUG.Gui("UIMessageView.Show: " + title + " " + msg);
        LblTitle.text = title;
        LblMessage.text = msg;
        callback = cb;
        BtnCancel.gameObject.SetActive(bt == ButtonType.BT_OK_CANCEL);
        gameObject.SetActive(true);
    }

    public void BtnOnClick_OK()
    {
        // The callback is taken and cleared before the box hides and runs it, so a callback that
        // opens a new message keeps that message's callback instead of having it wiped.
        Callback cb = callback;
        callback = null;
        gameObject.SetActive(false);
        if (cb != null)
        {
            cb();
        }
    }

    public void BtnOnClick_Cancel()
    {
        callback = null;
        gameObject.SetActive(false);
    }
}
