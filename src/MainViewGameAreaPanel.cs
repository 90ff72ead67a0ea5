using UnityEngine;

public class MainViewGameAreaPanel : MonoBehaviour
{
    public void Reset()
    {
    }

    public void UpdateShow()
    {
    }
}
