// Stand-in for Unity's UI package (UnityEngine.UI) and UnityEvent: the components keep their
// values and rules (a slider's range, a toggle group's single choice, a button's listeners);
// nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float min, max = 1, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        /// <summary>Kept within minValue and maxValue.</summary>
        public float value { get => current; set => current = Math.Clamp(value, min, max); }
    }

    public class Toggle : Behaviour
    {
        bool on;
        ToggleGroup toggleGroup;
        public ToggleGroup group
        {
            get => toggleGroup;
            set { toggleGroup?.toggles.Remove(this); toggleGroup = value; toggleGroup?.toggles.Add(this); }
        }
        /// <summary>Turning one toggle on turns the others of its group off.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                on = value;
                if (on && toggleGroup != null)
                    foreach (var other in toggleGroup.toggles) if (other != this) other.on = false;
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class GridLayoutGroup : Behaviour
    {
    }
}

// The scripts name these namespaces but use nothing from them; a namespace needs a type to be
// seen from another assembly.
namespace UnityEngine.EventSystems { class Placeholder { } }
namespace Unity.Collections { class Placeholder { } }
