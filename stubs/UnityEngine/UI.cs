// Stand-in for Unity's UI components (Image, Text, Button) and the canvas renderer, written
// from the game's calls. Nothing is drawn: the start prints what is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
        public void SetAlpha(float alpha)
        {
            UI.Graphic graphic = GetComponent<UI.Graphic>();
            if (graphic != null) graphic.color.a = alpha;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>The listeners the scene wires to the button.</summary>
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (Action call in listeners) call(); }
        }
    }
}
