// Stand-in for the Unity engine: the UI components (Graphic, Text, Image, Button) keep their state; no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        private Color _color = new Color(1f, 1f, 1f, 1f);

        public virtual Color color
        {
            get { return _color; }
            // The setter only stores the value in this stub, unlike Unity, where changing a
            // Graphic's color also marks it for redrawing.
            set { _color = value; }
        }
    }

    public class Text : Graphic
    {
        private string _text = "";

        public virtual string text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent
        {
            private List<Action> _listeners = new List<Action>();

            public void AddListener(Action call)
            {
                _listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (Action call in _listeners.ToArray())
                {
                    call();
                }
            }
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
