// Engine stand-in (Unity is not rebuilt): scene switching by name. Loading a scene destroys the
// root objects that are not kept with DontDestroyOnLoad, makes the name the active scene, restarts
// Time.timeSinceLevelLoad and raises sceneLoaded. A scene brings no objects of its own: whoever
// builds its content listens to sceneLoaded. Loads happen at the call; the async operation is
// done when it is returned.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static Scene s_ActiveScene = new Scene(string.Empty);

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return s_ActiveScene;
        }

        public static void LoadScene(string sceneName)
        {
            Load(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Load(sceneName);
            return new AsyncOperation();
        }

        private static void Load(string sceneName)
        {
            PlayerLoop.DestroySceneObjects();
            s_ActiveScene = new Scene(sceneName);
            Time.s_LevelLoadTime = Time.time;
            if (sceneLoaded != null)
            {
                sceneLoaded(s_ActiveScene, LoadSceneMode.Single);
            }
        }
    }
}
