// Stand-in for the Unity engine: values, assets, audio, animation and UI components, holding
// state only; nothing is drawn or heard. Button.Click stands for a user's click.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// A click does nothing on a button that is inactive, disabled or not interactable.
        /// </summary>
        public void Click()
        {
            if (interactable && isActiveAndEnabled)
            {
                onClick.Invoke();
            }
        }
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            // This stub stores any value and raises onValueChanged on every set; Unity's Slider
            // clamps the value to its min and max (0 to 1 by default) and raises the event only
            // when the value changes.
            set
            {
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}
