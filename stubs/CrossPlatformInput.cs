// Stand-in for the sample assets' cross-platform input: a table of named virtual axes.
using System.Collections.Generic;

public static class CrossPlatformInput
{
    static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

    public static VirtualAxis VirtualAxisReference(string name)
    {
        VirtualAxis axis;
        axes.TryGetValue(name, out axis);
        return axis;
    }

    public class VirtualAxis
    {
        public string name;
        float value;

        public VirtualAxis(string name)
        {
            this.name = name;
            // Replaces a same-named axis, where the sample assets log an error instead.
            axes[name] = this;
        }

        public float GetValue
        {
            get { return value; }
        }

        public void Update(float value)
        {
            this.value = value;
        }

        public void Remove()
        {
            axes.Remove(name);
        }
    }
}
