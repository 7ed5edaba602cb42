// Engine stand-in (Unity is not rebuilt): cameras (nothing is rendered; a camera keeps what the game sets).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
