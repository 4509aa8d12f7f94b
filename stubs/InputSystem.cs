// Stand-in for Unity's Input System package (not Unity's): actions read the keys the frame holds.
namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        readonly List<Dictionary<string, KeyCode>> composites = new List<Dictionary<string, KeyCode>>();
        bool enabled;

        public InputAction(string name = null) { }
        public void Enable() => enabled = true;
        public void Disable() => enabled = false;

        public CompositeSyntax AddCompositeBinding(string composite)
        {
            var parts = new Dictionary<string, KeyCode>();
            composites.Add(parts);
            return new CompositeSyntax(parts);
        }

        /// <summary>The 2D vector of the binding pressed the most; zero while disabled.</summary>
        public TValue ReadValue<TValue>() where TValue : struct
        {
            var value = Vector2.zero;
            foreach (var parts in composites.Where(_ => enabled))
            {
                float Part(string name) => parts.TryGetValue(name, out var key) && Input.GetKey(key) ? 1 : 0;
                var v = new Vector2(Part("Right") - Part("Left"), Part("Up") - Part("Down"));
                if (v.magnitude > 1) v = v * (1 / v.magnitude);
                if (v.magnitude > value.magnitude) value = v;
            }
            return (TValue)(object)value;
        }

        public struct CompositeSyntax
        {
            readonly Dictionary<string, KeyCode> parts;
            internal CompositeSyntax(Dictionary<string, KeyCode> parts) => this.parts = parts;

            /// <summary>Binds a part to a keyboard path such as "&lt;Keyboard&gt;/w".</summary>
            public CompositeSyntax With(string name, string binding)
            {
                parts[name] = Enum.Parse<KeyCode>(binding.Substring(binding.IndexOf('/') + 1), true);
                return this;
            }
        }
    }
}

namespace UnityEngine.InputSystem.Interactions
{
    public class HoldInteraction { }
}
