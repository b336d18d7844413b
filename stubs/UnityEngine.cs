// Stand-in for the Unity engine (UnityEngine): the objects, components and helpers that the panel, its
// prefab and the example use. Instantiate copies a hierarchy as the engine does; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// New objects and components for the whole hierarchy; serialized fields are copied, and those
        /// that point into the copied hierarchy point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject p_original, Transform p_parent)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyHierarchy(p_original, copies);
            foreach (KeyValuePair<object, object> pair in copies.Where(x => x.Key is Component && !(x.Key is Transform)))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                 .Where(x => x.IsPublic || x.IsDefined(typeof(SerializeField))))
                    {
                        field.SetValue(pair.Value, CopiedValue(field.GetValue(pair.Key), copies));
                    }
                }
            }
            copy.transform.SetParent(p_parent);
            return copy;
        }

        public static void Destroy(Object p_object)
        {
            (p_object as GameObject)?.transform.SetParent(null);
        }

        private static GameObject CopyHierarchy(GameObject p_original, Dictionary<object, object> p_copies)
        {
            GameObject copy = new GameObject(p_original.name);
            copy.SetActive(p_original.activeSelf);
            p_copies[p_original] = copy;
            p_copies[p_original.transform] = copy.transform;
            foreach (Component component in p_original.GetComponents().Where(x => !(x is Transform)))
            {
                p_copies[component] = copy.AddComponent(component.GetType());
            }
            for (int i = 0; i < p_original.transform.childCount; i++)
            {
                CopyHierarchy(p_original.transform.GetChild(i).gameObject, p_copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        private static object CopiedValue(object p_value, Dictionary<object, object> p_copies)
        {
            if (p_value != null && p_copies.TryGetValue(p_value, out object copy))
            {
                return copy;
            }
            if (p_value is Array array)
            {
                Array copiedArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copiedArray.SetValue(CopiedValue(array.GetValue(i), p_copies), i);
                }
                return copiedArray;
            }
            if (p_value is IList list)
            {
                IList copiedList = (IList)Activator.CreateInstance(list.GetType());
                foreach (object element in list)
                {
                    copiedList.Add(CopiedValue(element, p_copies));
                }
                return copiedList;
            }
            return p_value;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string p_name)
        {
            name = p_name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public void SetActive(bool p_value)
        {
            activeSelf = p_value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type p_type)
        {
            Component component = (Component)Activator.CreateInstance(p_type);
            component.gameObject = this;
            component.name = name;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(_components.OfType<T>());
            for (int i = 0; i < transform.childCount; i++)
            {
                found.AddRange(transform.GetChild(i).gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        internal IEnumerable<Component> GetComponents()
        {
            return _components;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public int childCount => _children.Count;

        public Transform GetChild(int p_index)
        {
            return _children[p_index];
        }

        public void SetParent(Transform p_parent)
        {
            _parent?._children.Remove(this);
            _parent = p_parent;
            _parent?._children.Add(this);
        }

        public void SetSiblingIndex(int p_index)
        {
            _parent._children.Remove(this);
            _parent._children.Insert(p_index, this);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class Camera : MonoBehaviour
    {
        public static Camera main { get; set; }
    }

    public class CanvasGroup : MonoBehaviour
    {
        public float alpha = 1.0f;
        public bool blocksRaycasts = true;
    }

    public class Sprite : Object
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float p_x, float p_y)
        {
            x = p_x;
            y = p_y;
        }
    }

    public static class Mathf
    {
        /// <summary>Rounds to the nearest integer, halves to the even one.</summary>
        public static int RoundToInt(float p_value)
        {
            return (int)Math.Round(p_value);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
