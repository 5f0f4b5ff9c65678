/*
 * Merges engine input with presses set by the touch controls. Each query is true when the engine
 * reports the button or key, or when a virtual press stored under the same name or KeyCode was set
 * in the current frame with the matching up or down flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Rentavia.GameSystem.Input
{
    /// <summary>
    /// Unity's input plus the virtual buttons and keys of the touch controls. A virtual press
    /// counts in the frame in which it was set.
    /// </summary>
    public class InputSystem
    {
        class VirtualPress
        {
            public bool Up;
            public bool Down;
            public int Frame;
        }

        /// <summary>
        /// Button names and KeyCodes share one dictionary; a string key and a boxed KeyCode key
        /// never compare equal.
        /// </summary>
        Dictionary<object, VirtualPress> presses = new Dictionary<object, VirtualPress>();
        Dictionary<string, float> axes = new Dictionary<string, float>();

        public bool GetButtonUp(string name)
        {
            return UnityEngine.Input.GetButtonUp(name) || IsPressed(name, true);
        }

        public bool GetButtonDown(string name)
        {
            return UnityEngine.Input.GetButtonDown(name) || IsPressed(name, false);
        }

        public bool GetKeyDown(KeyCode key)
        {
            return UnityEngine.Input.GetKeyDown(key) || IsPressed(key, false);
        }

        public void SetButton(string name, bool up, bool down)
        {
            // Keeping the frame number lets one write cover exactly one frame with no reset step.
            // Setting the same name twice in a frame keeps only the second press.
            presses[name] = new VirtualPress { Up = up, Down = down, Frame = Time.frameCount };
        }

        public void SetKey(KeyCode key, bool up, bool down)
        {
            presses[key] = new VirtualPress { Up = up, Down = down, Frame = Time.frameCount };
        }

        public void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        bool IsPressed(object id, bool up)
        {
            VirtualPress press;
            // A press set in frame 10 answers true only while Time.frameCount is 10. From frame 11
            // it reads false, though it stays stored until replaced.
            return presses.TryGetValue(id, out press) && press.Frame == Time.frameCount && (up ? press.Up : press.Down);
        }
    }
}
