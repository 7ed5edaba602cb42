// Engine stand-in (Unity is not rebuilt): the assertions namespace that a game file imports.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
