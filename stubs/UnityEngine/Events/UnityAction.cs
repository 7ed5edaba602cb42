// Engine stand-in (Unity is not rebuilt): the two-argument event callback (SceneManager's events).
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
