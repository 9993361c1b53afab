// The engine's stand-in: objects, components and behaviours, as ../shared/standin.md lists them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Copies a GameObject and its components field by field; fields that point at the original
        /// or its components, in arrays too, point at the clone's own. Awake then runs on each copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Dictionary<object, object> map = new Dictionary<object, object>();
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Component k in copy.components.Skip(1))
            {
                for (Type t = k.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(k);
                        if (value != null && map.ContainsKey(value))
                        {
                            f.SetValue(k, map[value]);
                        }
                        else if (value is object[] items)
                        {
                            object[] remapped = (object[])items.Clone();
                            for (int i = 0; i < items.Length; i++)
                            {
                                if (items[i] != null && map.ContainsKey(items[i]))
                                {
                                    remapped[i] = map[items[i]];
                                }
                            }
                            f.SetValue(k, remapped);
                        }
                    }
                }
            }
            foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>())
            {
                Engine.Send(b, "Awake", null);
            }
            return copy;
        }

        /// <summary>The components of that type on every active object that is not destroyed.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.scene.SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            return aGone && bGone || (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal bool active = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x + xAngle, rotation.eulerAngles.y + yAngle, rotation.eulerAngles.z + zAngle);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
