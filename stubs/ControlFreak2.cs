// Stand-in for the ControlFreak2 input library: CF2Input.GetKey reads the keys that the host holds
// down in the engine stand-in (Engine.KeysHeld).
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.KeysHeld.Contains(key);
        }
    }
}
