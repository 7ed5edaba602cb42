// Engine stand-in (Unity is not rebuilt): how a scene is loaded (only Single is done here).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
    }
}
