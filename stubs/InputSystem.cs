// Stand-in for the Input System package: actions bound to one control each. Not the real package.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem;

public class InputAction
{
    internal static List<InputAction> all = new();
    readonly string binding;
    bool enabled, active;

    public event Action<CallbackContext> started, performed, canceled;

    public InputAction(string name = null, string binding = null)
    {
        this.binding = binding;
        all.Add(this);
    }

    public void Enable() => enabled = true;

    // Not the package's API: the control at path changes to value, a float or a stick's Vector2.
    public static void SetControl(string path, object value)
    {
        bool rest = value.Equals(0f) || value.Equals(Vector2.zero);
        var context = new CallbackContext { value = value };
        foreach (InputAction a in all.Where(a => a.enabled && a.binding == path).ToList())
        {
            if (!rest && !a.active)
                a.started?.Invoke(context);
            if (!rest)
                a.performed?.Invoke(context);
            else if (a.active)
                a.canceled?.Invoke(context);
            a.active = !rest;
        }
    }

    public struct CallbackContext
    {
        internal object value;

        public T ReadValue<T>() => (T)value;
    }
}
