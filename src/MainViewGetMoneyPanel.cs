using UnityEngine;

public class MainViewGetMoneyPanel : MonoBehaviour
{
    public void Reset()
    {
    }
}
