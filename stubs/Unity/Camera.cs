// Stand-in for the built-in UnityEngine components the game scripts name: Camera, Collider, Animation.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal static Camera s_Main;

        // Never null: made on a "Main Camera" object the first time it is asked for.
        public static Camera main
        {
            get
            {
                if (IsNull(s_Main))
                {
                    s_Main = new GameObject("Main Camera").AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, 0f), new Vector3(0f, 0f, 1f));
        }
    }

    public class Collider : Component
    {
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;

        public bool Play()
        {
            return true;
        }
    }
}
