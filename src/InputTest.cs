/*
 * Logs player input from a generated InputActions wrapper. OnEnable builds a fresh instance,
 * enables its DefaultActionMap and subscribes handlers to specific action phases. Move also stores
 * the latest vector in MoveInput for other components to read.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class InputTest : MonoBehaviour
{
    private InputActions _input;
    public Vector2 MoveInput { get; private set; } = Vector2.zero;

    void Move(InputAction.CallbackContext ctx)
    {
        var input = ctx.ReadValue<Vector2>();
        // MoveInput holds the last value reported by a performed Move event.
        MoveInput = input;
        Debug.Log($"move {input}");

    }

    void Meow(InputAction.CallbackContext ctx)
    {
        Debug.Log($"Meow");
    }

    void Grab(InputAction.CallbackContext ctx)
    {
        Debug.Log($"Grab");
    }

    void Drop(InputAction.CallbackContext ctx)
    {
        Debug.Log($"Drop");
    }

    void Bite(InputAction.CallbackContext ctx)
    {
        Debug.Log($"Bite");
    }

    void StopBiting(InputAction.CallbackContext ctx)
    {
        Debug.Log($"Enough biting");
    }

    void PrepareJump(InputAction.CallbackContext ctx)
    {
        Debug.Log($"Getting ready to jump");
    }
    void Jump(InputAction.CallbackContext ctx)
    {
        Debug.Log($"Jump!");
    }

    void OnEnable()
    {
        // Each enable creates a new wrapper, and the handlers below attach only to this instance.
        _input = new InputActions();
        _input.DefaultActionMap.Enable();

        _input.DefaultActionMap.Move.performed += Move;
        _input.DefaultActionMap.Meow.performed += Meow;
        _input.DefaultActionMap.Grab.performed += Grab;
        // Grab and Bite pair performed with canceled, so Drop and StopBiting fire when the button
        // is released.
        _input.DefaultActionMap.Grab.canceled += Drop;
        _input.DefaultActionMap.Bite.performed += Bite;
        _input.DefaultActionMap.Bite.canceled += StopBiting;
        // Jump reacts on press through started and jumps on release through canceled.
        _input.DefaultActionMap.Jump.started += PrepareJump;
        _input.DefaultActionMap.Jump.canceled += Jump;
    }
}
