// Stand-in for the engine's cross-platform input helper (CrossPlatformInputManager): a small
// working table of named virtual axes.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

        public class VirtualAxis
        {
            public string name { get; }
            public float GetValue { get; private set; }

            public VirtualAxis(string name) { this.name = name; }

            public void Update(float value) => GetValue = value;

            public void Remove()
            {
                if (axes.TryGetValue(name, out VirtualAxis a) && a == this) { axes.Remove(name); }
            }
        }

        public static void RegisterVirtualAxis(VirtualAxis axis)
        {
            if (!axes.TryAdd(axis.name, axis)) { UnityEngine.Debug.LogError("There is already a virtual axis named " + axis.name + " registered."); }
        }

        /// <summary>The value of the registered axis of that name, 0 when none.</summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out VirtualAxis a) ? a.GetValue : 0;
    }
}
