using UnityEngine;

public class MainViewHelpPanel : MonoBehaviour
{
    public void Reset()
    {
    }

    public void UpdateShow()
    {
    }
}
