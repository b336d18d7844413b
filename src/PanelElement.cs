/*
 * A UI element that clones a prefab under a parent on demand and keeps track of the clones. A list
 * can be rebuilt by destroying every clone and adding fresh ones. It can also find a child
 * component by the name of its object.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ElleLia.Core.UI.Presentation
{
    public class PanelElement : MonoBehaviour
    {
        [SerializeField]
        private GameObject _runtimeElementPrefab;
        [SerializeField]
        private Transform _runtimeElementsParent;

        public Transform Transform => transform;

        public List<GameObject> RuntimeElements { get; } = new List<GameObject>();

        /// <summary>
        /// The T under this element whose object is named p_name; throws when there is none.
        /// </summary>
        public T GetReference<T>(string p_name) where T : Component
        {
            // GetComponentsInChildren without arguments searches this object and its active
            // descendants only. When two matches share a name, the first in hierarchy order wins.
            T reference = GetComponentsInChildren<T>().FirstOrDefault(x => x.gameObject.name == p_name);
            if (reference == null)
            {
                throw new KeyNotFoundException($"{name} holds no {typeof(T).Name} named {p_name}");
            }

            return reference;
        }

        public GameObject AddRuntimeElement()
        {
            GameObject runtimeElement = Instantiate(_runtimeElementPrefab, _runtimeElementsParent);
            RuntimeElements.Add(runtimeElement);
            return runtimeElement;
        }

        public void DestroyAllRuntimeElements()
        {
            foreach (GameObject runtimeElement in RuntimeElements)
            {
                Destroy(runtimeElement);
            }

            // Destroy only takes effect later in the frame, so the list is cleared at once to stop
            // RuntimeElements from still listing the dying clones.
            RuntimeElements.Clear();
        }
    }
}
