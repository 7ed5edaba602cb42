// Engine stand-in (Unity is not rebuilt): scene switching by name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
