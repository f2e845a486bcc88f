// Stand-in for the Unity engine's UI: the UnityEngine.UI types that the game's scripts use, with
// only the members they call. Nothing is drawn; the host clicks a button by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        // What a click calls.
        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) { calls.Add(call); }

            public void RemoveAllListeners() { calls.Clear(); }

            public void Invoke()
            {
                foreach (Action call in calls.ToArray()) call();
            }
        }
    }
}
