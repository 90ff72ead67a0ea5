using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// Holder of a paged list's pages.
    /// </summary>
    public class UIPageClone : MonoBehaviour
    {
    }
}
