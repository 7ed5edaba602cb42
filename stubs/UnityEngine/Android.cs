// Engine stand-in (Unity is not rebuilt): the Java bridge, which has no Java to talk to here.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
    }
}
