/*
 * Created by the program's start. Tells every system which scene is left and which is entered;
 * the systems read EnteringScene and LeavingScene from the sender they are handed.
 */
namespace Game.Scene
{
    public class SceneManager
    {
        private static SceneManager instance;

        public static SceneManager Instance
        {
            get { return instance; }
        }

        public ESCENE EnteringScene;
        public ESCENE LeavingScene;
        public ESCENE CurrentScene;

        public SceneManager()
        {
            instance = this;
        }

        /// <summary>
        /// Leaves the current scene, if any, then enters the new one.
        /// </summary>
        public void EnterScene(ESCENE scene)
        {
            LeavingScene = CurrentScene;
            EnteringScene = scene;
            if (LeavingScene != 0)
            {
                SystemMgr.Instance.LeaveScene(this);
            }
            CurrentScene = scene;
            SystemMgr.Instance.EnterScene(this);
        }
    }
}
