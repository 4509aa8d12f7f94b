// Stand-in for Unity (not Unity): plain 2D physics of axis-aligned boxes, with no rotation, friction or side collisions.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 offset { get; set; }
        /// <summary>
        /// The bounds ignore the transform's scale and rotation, which Unity's BoxCollider2D bounds
        /// take into account.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { ["Default"] = 0 };
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        /// <summary>
        /// A name not yet known is given the next number here, whereas Unity returns -1 for a layer
        /// not defined in the project.
        /// </summary>
        public static int NameToLayer(string layerName) => layers.TryGetValue(layerName, out var n) ? n : layers[layerName] = layers.Count;
        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public static class Physics2D
    {
        const float gravity = -9.81f;
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>The first collider of the mask's layers in the box swept from origin along direction.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            var move = direction * distance;
            var swept = new Bounds(origin + move * 0.5f, size + new Vector2(Math.Abs(move.x), Math.Abs(move.y)));
            // The angle is ignored, and the hit is the first match in FindObjectsOfType order, not
            // the nearest along the cast as Unity returns.
            return new RaycastHit2D { collider = Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.Overlaps(swept)) };
        }

        static List<Collider2D> Colliders() => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();

        /// <summary>Bodies fall and move by their velocity and rest on top of solid colliders; triggers get enter and exit.</summary>
        internal static void Simulate(float dt)
        {
            var colliders = Colliders();
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity = new Vector2(body.velocity.x, body.velocity.y + gravity * body.gravityScale * dt);
                var box = body.GetComponent<Collider2D>();
                var bottom = box ? box.bounds.min.y : 0;
                body.transform.position += (Vector3)(body.velocity * dt);
                if (!box || box.isTrigger || body.velocity.y > 0) continue;
                foreach (var ground in colliders)
                    if (ground.gameObject != body.gameObject && !ground.isTrigger && ground.bounds.Overlaps(box.bounds) && bottom >= ground.bounds.max.y - 0.01f)
                    {
                        body.transform.position += new Vector3(0, ground.bounds.max.y - box.bounds.min.y);
                        body.velocity = new Vector2(body.velocity.x, 0);
                    }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].gameObject != colliders[j].gameObject
                        && colliders[i].bounds.Overlaps(colliders[j].bounds))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Except(touching).ToList()) Tell(a, b, "OnTriggerEnter2D");
            foreach (var (a, b) in touching.Except(now).ToList()) Tell(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            a.gameObject.Message(message, b);
            b.gameObject.Message(message, a);
        }
    }
}
