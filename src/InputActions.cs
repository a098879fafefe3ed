using UnityEngine.InputSystem;

/// <summary>
/// Written by hand in place of the Input System's generated wrapper: each action bound to one control.
/// </summary>
public class InputActions
{
    public DefaultActionMapActions DefaultActionMap = new();

    public class DefaultActionMapActions
    {
        public InputAction Move = new InputAction("Move", binding: "<Gamepad>/leftStick");
        public InputAction Meow = new InputAction("Meow", binding: "<Keyboard>/m");
        public InputAction Grab = new InputAction("Grab", binding: "<Mouse>/leftButton");
        public InputAction Bite = new InputAction("Bite", binding: "<Mouse>/rightButton");
        public InputAction Jump = new InputAction("Jump", binding: "<Keyboard>/space");

        public void Enable()
        {
            Move.Enable();
            Meow.Enable();
            Grab.Enable();
            Bite.Enable();
            Jump.Enable();
        }
    }
}
