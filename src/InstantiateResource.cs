using UnityEngine;

/// <summary>
/// A resource loaded on demand: Load raises OnLoadFinish once AssetBundle holds it.
/// </summary>
public class InstantiateResource : MonoBehaviour
{
    public delegate void LoadFinishHandler();

    public event LoadFinishHandler OnLoadFinish;

    public AssetBundle AssetBundle;

    public void Load()
    {
        if (OnLoadFinish != null)
        {
            OnLoadFinish();
        }
    }

    public void Unload()
    {
    }

    public GameObject Instantiate()
    {
        return null;
    }

    public GameObject Instantiate(Vector3 position)
    {
        return null;
    }
}
