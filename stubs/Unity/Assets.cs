// Stand-in for the UnityEngine asset types the game scripts use (text assets and asset bundles).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string m_Text;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Text = text ?? "";
        }

        public string text
        {
            get { return m_Text; }
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    public class AssetBundle : Object
    {
        public Object mainAsset { get; set; }

        /// <summary>
        /// Destroys only mainAsset; Unity's Unload also frees the bundle, whatever the flag.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && !ReferenceEquals(mainAsset, null))
            {
                Destroy(mainAsset);
            }
        }
    }
}
