// Stand-in for Unity's UI package (UnityEngine.UI), UnityEngine.Events and UnityEngine.Scripting:
// images, texts and buttons hold their data; a button's click is invoked by the host.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<UnityAction> m_listeners = new List<UnityAction>();

            public void AddListener(UnityAction call) => m_listeners.Add(call);

            public void Invoke() => m_listeners.ForEach(x => x());
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.Scripting
{
    public sealed class PreserveAttribute : System.Attribute
    {
    }
}
