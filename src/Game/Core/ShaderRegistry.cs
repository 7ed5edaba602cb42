/*
 * Holds a lazily created, shared map from shader name to Shader, so several resources can use one
 * shader object. Registration rejects nulls and names already present. Lookups check the map first
 * and fall back to Shader.Find only when asked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;

namespace Game.Core
{
    public class ShaderRegistry
    {
        static private ShaderRegistry instance;

        private Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        private ShaderRegistry()
        {
            // A second construction logs an error and leaves the existing instance in place.
            if (instance != null)
            {
                Debug.LogError(Localization.StringTable.GetString841());
                return;
            }
            instance = this;
        }

        static public ShaderRegistry Instance()
        {
            if (instance == null)
            {
                new ShaderRegistry();
            }

            return instance;
        }

        ~ShaderRegistry()
        {
            instance = this;
        }

        // Share shader across different resource
        public bool RegisterShader(Shader shaderToAdd)
        {
            if (null == shaderToAdd)
            {
                return false;
            }

            string shaderName = shaderToAdd.name;

            // The duplicate check looks only at the registry, so a second shader with the same
            // name returns false and the first one stays.
            Shader shader = this.FindShader(shaderName, false);
            if (null != shader)
            {
                return false;
            }

            shaders.Add(shaderName, shaderToAdd);
            return true;

        }

        public Shader FindShader(string name, bool searchBuiltIn = false)
        {

            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            Shader shader = null;
            if (!shaders.TryGetValue(name, out shader))
            {
                // Registry entries take priority over built-in shaders.
                shader = searchBuiltIn ? Shader.Find(name) : null;
            }

            return shader;
        }

        public bool UnregisterShader(string name)
        {

            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            if (!shaders.ContainsKey(name))
            {
                return false;
            }

            shaders.Remove(name);
            return true;
        }


        public bool RemoveShader(Shader shaderToRemove)
        {
            if (null == shaderToRemove)
            {
                return false;
            }

            string shaderName = shaderToRemove.name;
            Shader shader = this.FindShader(shaderName, false);
            // A different object registered under the same name is left in place, and false is
            // returned.
            if (null == shader || shader != shaderToRemove)
            {
                return false;
            }

            this.UnregisterShader(shaderName);
            return true;
        }

        public void ClearShaders()
        {
            shaders.Clear();
        }
    }

}
