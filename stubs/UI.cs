// A plain stand-in for Unity's UI (UnityEngine.UI), not Unity itself: Text, Image and Button as far
// as the game's scripts use them. Clicks come from the host program.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";

        internal override string Show()
        {
            return " text=\"" + text + "\" color=" + color;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        internal override string Show()
        {
            return " image=" + (sprite?.name ?? "none") + " color=" + color;
        }
    }

    public class Button : MonoBehaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override string Show()
        {
            return " [button]";
        }

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                listeners?.Invoke();
            }
        }
    }
}
