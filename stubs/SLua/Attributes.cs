// SLua stand-in (the binding layer is not in the repository and no registry serves it): the
// attributes the game's classes carry.
using System;

namespace SLua
{
    /// <summary>Marks a class or enum that is bound to Lua.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class CustomLuaClassAttribute : Attribute
    {
    }

    /// <summary>Keeps a member out of the Lua binding.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DoNotToLuaAttribute : Attribute
    {
    }

    /// <summary>Marks a binder class; LuaSvr runs the binders' Bind in ascending order.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LuaBinderAttribute : Attribute
    {
        public int order;

        public LuaBinderAttribute(int order)
        {
            this.order = order;
        }
    }
}

namespace LuaInterface
{
    /// <summary>Marks a method that native Lua calls back (AOT hint on the device).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
