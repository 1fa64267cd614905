/*
 * Creates four standalone mouse actions, each bound to one control (middle button, right button,
 * pointer delta, scroll wheel), and groups them under Camera so that callers switch all four on or
 * off together.
 */
using UnityEngine.InputSystem;

/// <summary>
/// Generated from the input actions asset: its one action map, "Camera", of mouse actions.
/// </summary>
public class PlayerInputActions
{
    public CameraActions Camera { get; } = new CameraActions();

    public class CameraActions
    {
        public InputAction MiddleClick { get; } = new InputAction("MiddleClick", binding: "<Mouse>/middleButton");
        public InputAction RightClick { get; } = new InputAction("RightClick", binding: "<Mouse>/rightButton");
        public InputAction MouseDelta { get; } = new InputAction("MouseDelta", binding: "<Mouse>/delta");
        public InputAction Scroll { get; } = new InputAction("Scroll", binding: "<Mouse>/scroll");

        /// <summary>
        /// A new InputAction starts disabled and reports no input, so this must run before a caller
        /// reads any of the four actions.
        /// </summary>
        public void Enable()
        {
            MiddleClick.Enable();
            RightClick.Enable();
            MouseDelta.Enable();
            Scroll.Enable();
        }

        public void Disable()
        {
            MiddleClick.Disable();
            RightClick.Disable();
            MouseDelta.Disable();
            Scroll.Disable();
        }
    }
}
