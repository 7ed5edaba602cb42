// Engine stand-in (Unity is not rebuilt): a scene, known by its name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly string m_Name;

        internal Scene(string name)
        {
            m_Name = name;
        }

        public string name { get { return m_Name; } }
    }
}
