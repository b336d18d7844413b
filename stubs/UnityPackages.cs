// Stand-ins for Unity's packages: uGUI (UnityEngine.UI, UnityEngine.EventSystems), TextMeshPro (TMPro)
// and Localization (UnityEngine.Localization). Plain holders of what the panel sets; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData p_eventData);
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> _listeners = new List<Action>();

            public void AddListener(Action p_listener)
            {
                _listeners.Add(p_listener);
            }

            public void RemoveAllListeners()
            {
                _listeners.Clear();
            }

            public void Invoke()
            {
                foreach (Action listener in _listeners.ToArray())
                {
                    listener();
                }
            }
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Localization
{
    [Serializable]
    public class LocalizedString
    {
        [SerializeField]
        private string _text;

        public LocalizedString(string p_text)
        {
            _text = p_text;
        }

        public string GetLocalizedString()
        {
            return _text;
        }
    }
}
