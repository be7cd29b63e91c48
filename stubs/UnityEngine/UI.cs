// Stand-in for the engine's UI package: the widgets the menus use, state only, nothing drawn.
namespace UnityEngine.UI
{
    public class Button : Behaviour { }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        bool on = true;
        public readonly ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>A change calls the onValueChanged listeners.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        public class ToggleEvent
        {
            Action<bool> listeners;

            public void AddListener(Action<bool> call) => listeners += call;
            internal void Invoke(bool value) => listeners?.Invoke(value);
        }
    }
}
