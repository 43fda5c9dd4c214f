// Stand-in for the InControl gamepad plug-in: not InControl, just the members that the game's scripts call.
// The gamepad is one device whose controls the host's part presses and releases; UpdateInternal makes the change seen.
using System.Collections.Generic;

namespace InControl
{
    public enum InputControlType { LeftTrigger, RightTrigger, LeftStickLeft, LeftStickRight, Action1, Action2 }

    public class InputControl
    {
        bool held, now, before;
        public bool IsPressed => now;
        public bool WasPressed => now && !before;
        public bool WasReleased => before && !now;
        public static implicit operator bool(InputControl control) => control.IsPressed;
        public void Press(bool down) => held = down;
        internal void Update() { before = now; now = held; }
    }

    public class InputDevice
    {
        internal readonly Dictionary<InputControlType, InputControl> controls = new Dictionary<InputControlType, InputControl>();
        public InputControl GetControl(InputControlType type) => controls.TryGetValue(type, out var c) ? c : controls[type] = new InputControl();
    }

    public static class InputManager
    {
        public static readonly InputDevice ActiveDevice = new InputDevice();
        public static void SetupInternal() { }
        public static void UpdateInternal()
        {
            foreach (var control in ActiveDevice.controls.Values) control.Update();
        }
    }
}
