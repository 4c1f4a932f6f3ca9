// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the
// components keep their state and raise their events when the host or a script changes them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy(Func<object, object> remapTarget);
        internal static D Retarget<D>(D listener, Func<object, object> remapTarget) where D : Delegate
        {
            object target = remapTarget(listener.Target);
            return target == listener.Target ? listener : (D)Delegate.CreateDelegate(typeof(D), target, listener.Method);
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (UnityAction l in listeners.ToList()) Engine.Guard(() => l()); }
        internal override UnityEventBase Copy(Func<object, object> remapTarget)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (UnityAction l in listeners) copy.AddListener(Retarget(l, remapTarget));
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg) { foreach (UnityAction<T0> l in listeners.ToList()) Engine.Guard(() => l(arg)); }
        internal override UnityEventBase Copy(Func<object, object> remapTarget)
        {
            var copy = (UnityEvent<T0>)Activator.CreateInstance(GetType());
            foreach (UnityAction<T0> l in listeners) copy.AddListener(Retarget(l, remapTarget));
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static EventSystem fallback;
        public static EventSystem current
        {
            // When no EventSystem exists, this stub hands back one shared instance made on first
            // use; Unity's EventSystem.current stays null until one is enabled.
            get { return Object.FindObjectOfType<EventSystem>() ?? (fallback ?? (fallback = new EventSystem())); }
        }
        /// <summary>
        /// Empty in this stub, so nothing is selected and no select or deselect events fire, unlike
        /// Unity.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        /// <summary>
        /// Unity returns targetGraphic as an Image; this stub looks up an Image component on the
        /// same object instead.
        /// </summary>
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ToggleGroup : Behaviour
    {
        public bool allowSwitchOff;
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        bool on;
        public bool isOn
        {
            get { return on; }
            // This stub ignores group.allowSwitchOff, so turning off the only toggle that is on in
            // a group succeeds, where Unity keeps it on.
            set
            {
                if (on == value) return;
                on = value;
                if (on && group != null)
                    foreach (Toggle other in Object.FindObjectsOfType<Toggle>())
                        if (other != this && other.group == group) other.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float maxValue = 1f;
        float current;
        public float value
        {
            get { return current; }
            set
            {
                // The lower bound is fixed at 0 in this stub, where Unity clamps between the
                // slider's minValue and maxValue.
                float v = Mathf.Clamp(value, 0f, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public int characterLimit;
        string current = "";
        public string text
        {
            get { return current; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>();
        int current;
        public int value
        {
            get { return current; }
            set
            {
                int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
        public void AddOptions(List<string> texts) { options.AddRange(texts.Select(t => new OptionData(t))); }
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}
