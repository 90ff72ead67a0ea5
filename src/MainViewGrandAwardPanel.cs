using UnityEngine;

public class MainViewGrandAwardPanel : MonoBehaviour
{
    public void Reset()
    {
    }
}
