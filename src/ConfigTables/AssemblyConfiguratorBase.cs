using System;
using System.Reflection;

namespace ConfigTables
{
    /// <summary>
    /// Base of the assembly-level attributes that configure a logger repository.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public abstract class AssemblyConfiguratorBase : Attribute
    {
        readonly int priority;

        protected AssemblyConfiguratorBase(int priority)
        {
            this.priority = priority;
        }

        public abstract void Configure(Assembly sourceAssembly, App.ILoggerRepository targetRepository);
    }
}
