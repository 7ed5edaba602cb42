// Engine stand-in (Unity is not rebuilt): the game ships no Resources folders here, so a lookup
// by path finds nothing.
using System;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>An empty array of the type asked for.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            return (Object[])Array.CreateInstance(systemTypeInstance, 0);
        }
    }
}
