using UnityEngine;

/// <summary>
/// The picture shown while the program starts; removed once the first scene is entered.
/// </summary>
public class SplashScreen : MonoBehaviour
{
    public void Destroy()
    {
        Destroy(gameObject);
    }
}
