// Engine stand-in (Unity is not rebuilt): object identity, names, destruction, instantiation and
// lookup, as the game uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextInstanceId;

        private int m_InstanceID;
        private string m_Name;

        // Set once the object is really gone (end of frame after Destroy, or DestroyImmediate);
        // from then on it compares equal to null.
        internal bool m_Destroyed;

        public Object()
        {
            m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextInstanceId);
            m_Name = string.Empty;
        }

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int GetInstanceID()
        {
            return m_InstanceID;
        }

        public override string ToString()
        {
            return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>The object goes at the end of the frame (or t seconds later).</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            PlayerLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        /// <summary>
        /// allowDestroyingAssets is ignored, so this stub destroys whatever it is given, whereas
        /// Unity refuses to destroy an asset unless that argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj))
            {
                return;
            }
            PlayerLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null)
            {
                Component c = target as Component;
                go = c != null ? c.gameObject : null;
            }
            if (go != null)
            {
                go.transform.root.gameObject.m_DontDestroyOnLoad = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null, false);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            GameObject go = GetGameObject(original);
            if (go == null)
            {
                return CloneAsset(original);
            }
            Transform source = go.transform;
            return Clone(original, parent,
                instantiateInWorldSpace ? source.position : null,
                instantiateInWorldSpace ? source.rotation : null);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in PlayerLoop.FindLive(type, true))
            {
                return o;
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        /// <summary>The array has the element type asked for, so it can be cast to T[].</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>(PlayerLoop.FindLive(type, true));
            Array array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++)
            {
                array.SetValue(found[i], i);
            }
            return (Object[])array;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return (T[])FindObjectsOfType(typeof(T));
        }

        private static GameObject GetGameObject(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null)
            {
                return go;
            }
            Component c = o as Component;
            return c != null ? c.gameObject : null;
        }

        // Copies a non-scene object (a ScriptableObject, a material, a stand-in asset).
        private static Object CloneAsset(Object original)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Object copy = (Object)CreateInstance(original.GetType());
            CopySerializedFields(original, copy, new Dictionary<Object, Object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }

        // Copies the whole hierarchy of original's GameObject as Unity does: the clone's own
        // references point into the clone, serialized data is copied, and the copy wakes up once
        // complete. Returns the clone of original (the GameObject or the matching component).
        private static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceRoot = GetGameObject(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> sources = new List<GameObject>();
            CollectHierarchy(sourceRoot, sources);

            List<GameObject> clones = new List<GameObject>();
            foreach (GameObject src in sources)
            {
                GameObject copy = new GameObject(src.name, false);
                copy.tag = src.tag;
                copy.layer = src.layer;
                copy.m_ActiveSelf = src.m_ActiveSelf;
                map[src] = copy;
                clones.Add(copy);
            }
            for (int i = 0; i < sources.Count; i++)
            {
                GameObject src = sources[i];
                GameObject copy = clones[i];
                foreach (Component component in src.m_Components)
                {
                    Component cloneComponent;
                    if (component is Transform)
                    {
                        cloneComponent = copy.ReplaceTransform(component.GetType());
                    }
                    else
                    {
                        cloneComponent = (Component)CreateInstance(component.GetType());
                        copy.AttachComponent(cloneComponent);
                    }
                    map[component] = cloneComponent;
                }
            }
            for (int i = 0; i < sources.Count; i++)
            {
                GameObject src = sources[i];
                for (int k = 0; k < src.m_Components.Count; k++)
                {
                    CopySerializedFields(src.m_Components[k], map[src.m_Components[k]], map);
                }
                Transform st = src.transform;
                Transform ct = clones[i].transform;
                ct.m_LocalPosition = st.m_LocalPosition;
                ct.m_LocalRotation = st.m_LocalRotation;
                ct.m_LocalScale = st.m_LocalScale;
                if (st.parent != null && i > 0)
                {
                    Transform clonedParent = ((GameObject)map[st.parent.gameObject]).transform;
                    ct.m_Parent = clonedParent;
                    clonedParent.m_Children.Add(ct);
                }
                Behaviour b;
                foreach (Component component in src.m_Components)
                {
                    if ((b = component as Behaviour) != null)
                    {
                        ((Behaviour)map[component]).m_Enabled = b.m_Enabled;
                    }
                }
            }

            GameObject root = clones[0];
            root.name = sourceRoot.name + "(Clone)";
            if (parent != null)
            {
                root.transform.m_Parent = parent;
                parent.m_Children.Add(root.transform);
            }
            if (position.HasValue)
            {
                root.transform.position = position.Value;
            }
            if (rotation.HasValue)
            {
                root.transform.rotation = rotation.Value;
            }
            foreach (GameObject clone in clones)
            {
                PlayerLoop.Register(clone);
            }
            foreach (GameObject clone in clones)
            {
                if (clone.activeInHierarchy)
                {
                    clone.ActivateComponents();
                }
            }
            return map[original];
        }

        private static void CollectHierarchy(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                CollectHierarchy(child.gameObject, into);
            }
        }

        internal static object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        // Unity's serializer: public fields and [SerializeField] fields of serializable types are
        // copied; references to engine objects inside the cloned hierarchy are remapped.
        private static void CopySerializedFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(field))
                    {
                        continue;
                    }
                    object value = field.GetValue(source);
                    object copied;
                    if (CopyValue(value, field.FieldType, map, out copied))
                    {
                        field.SetValue(target, copied);
                    }
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsLiteral || field.IsNotSerialized)
            {
                return false;
            }
            return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
        }

        private static bool CopyValue(object value, Type declared, Dictionary<Object, Object> map, out object copied)
        {
            copied = null;
            // A null field stays null in the clone, whereas Unity's serializer gives the clone an
            // empty string, an empty array or list, or a fresh instance of a [Serializable] class
            // in its place.
            if (value == null)
            {
                return !declared.IsValueType;
            }
            Type type = value.GetType();
            Object engineObject = value as Object;
            if (engineObject != null)
            {
                Object mapped;
                copied = map.TryGetValue(engineObject, out mapped) ? mapped : engineObject;
                return true;
            }
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal)
            {
                copied = value;
                return true;
            }
            // Arrays of arrays and lists of lists are copied too, because this recurses into each
            // element, whereas Unity's serializer skips such nested collections and leaves the
            // clone's field as its constructor set it.
            if (type.IsArray)
            {
                Array source = (Array)value;
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object item;
                    if (CopyValue(source.GetValue(i), element, map, out item))
                    {
                        array.SetValue(item, i);
                    }
                }
                copied = array;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    object copiedItem;
                    CopyValue(item, element, map, out copiedItem);
                    list.Add(copiedItem);
                }
                copied = list;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type))
            {
                object instance = type.IsValueType ? Activator.CreateInstance(type) : CreateInstance(type);
                CopySerializedFields(value, instance, map);
                copied = instance;
                return true;
            }
            return false;
        }
    }
}
