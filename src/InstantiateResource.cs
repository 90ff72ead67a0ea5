using UnityEngine;

/// <summary>
/// A resource loaded on demand: Load raises OnLoadFinish once AssetBundle holds it. Nothing is
/// downloaded here: the bundle holds a blank clip.
/// </summary>
public class InstantiateResource : MonoBehaviour
{
    public delegate void LoadFinishHandler();

    public event LoadFinishHandler OnLoadFinish;

    public AssetBundle AssetBundle;

    public void Load()
    {
        AssetBundle = new AssetBundle();
        AssetBundle.mainAsset = new AudioClip();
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
