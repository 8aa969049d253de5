// Stand-in for the engine's UI button (the engine itself is not here): only the members that src/
// and example/ call. Nothing is drawn; Click stands for a click on screen.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public bool IsActive() => enabled && gameObject.activeInHierarchy;

        public void Click() => onClick.Invoke();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            internal void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    call();
                }
            }
        }
    }
}
