using UnityEngine;

/// <summary>
/// Base of the scene's effect and animation players.
/// </summary>
public class IScene : MonoBehaviour
{
}
