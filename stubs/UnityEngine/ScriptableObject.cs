// Engine stand-in (Unity is not rebuilt): data assets.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
