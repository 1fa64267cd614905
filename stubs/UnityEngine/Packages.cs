// Stand-in for the Unity packages the scripts use: UI buttons, the event system, scene
// management, tilemaps and the input system's mouse and actions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action _listeners;

            public void AddListener(Action call) => _listeners += call;
            public void Invoke() => _listeners?.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Present so that the scripts' using directive resolves; nothing calls it.
    /// </summary>
    internal static class EventSystem
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame the running scene goes and the named one is built.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadAtEndOfFrame(sceneName);
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
    }

    public class TileBase : ScriptableObject
    {
    }
}

namespace UnityEngine.InputSystem
{
    /// <summary>
    /// The mouse; the host sets its position, buttons, delta and scroll each frame.
    /// </summary>
    public class Mouse
    {
        public static Mouse current { get; set; } = new Mouse();

        public Vector2 position;
        public Vector2 delta;
        public Vector2 scroll;
        public bool leftButton;
        public bool middleButton;
        public bool rightButton;
    }

    /// <summary>
    /// An action bound to one mouse control, such as "&lt;Mouse&gt;/scroll". A button action sends
    /// started when its button goes down and canceled when it comes up.
    /// </summary>
    public class InputAction
    {
        private static readonly List<InputAction> Enabled = new List<InputAction>();
        private readonly string _control;
        private bool _pressed;

        public InputAction(string name = null, string binding = null)
        {
            _control = binding.Substring(binding.IndexOf('/') + 1);
        }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> canceled;

        public void Enable() => Enabled.Add(this);
        public void Disable() => Enabled.Remove(this);

        public TValue ReadValue<TValue>() where TValue : struct => (TValue)Value();

        private object Value() => typeof(Mouse).GetField(_control).GetValue(Mouse.current);

        internal static void Poll()
        {
            foreach (InputAction action in Enabled.ToList())
            {
                if (action.Value() is bool pressed && pressed != action._pressed)
                {
                    action._pressed = pressed;
                    (pressed ? action.started : action.canceled)?.Invoke(new CallbackContext());
                }
            }
        }

        public struct CallbackContext
        {
        }
    }
}
