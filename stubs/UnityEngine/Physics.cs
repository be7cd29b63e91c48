// Stand-in for the engine's physics: box colliders, rays, triggers and bodies falling under gravity.
namespace UnityEngine
{
    /// <summary>An axis-aligned box of the given size around its object's position.</summary>
    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        Vector3 min => transform.position - size * 0.5f;
        Vector3 max => transform.position + size * 0.5f;

        internal bool Contains(Vector3 point)
        {
            Vector3 low = min, high = max;
            for (int axis = 0; axis < 3; axis++)
                if (point[axis] <= low[axis] || point[axis] >= high[axis]) return false;
            return true;
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 low = min, high = max, otherLow = other.min, otherHigh = other.max;
            for (int axis = 0; axis < 3; axis++)
                if (high[axis] <= otherLow[axis] || otherHigh[axis] <= low[axis]) return false;
            return true;
        }

        /// <summary>The distance along the ray to the box, or infinity when the ray misses it.</summary>
        internal float Distance(Vector3 origin, Vector3 direction)
        {
            Vector3 low = min, high = max;
            float near = 0, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                if (direction[axis] == 0)
                {
                    if (origin[axis] < low[axis] || origin[axis] > high[axis]) return float.PositiveInfinity;
                    continue;
                }
                float first = (low[axis] - origin[axis]) / direction[axis], second = (high[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(first, second));
                far = Math.Min(far, Math.Max(first, second));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() =>
            EngineHost.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        /// <summary>The nearest collider in reach; one the ray starts inside is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var unit = direction.normalized;
            foreach (var collider in Colliders().Where(c => !c.Contains(origin)))
            {
                float distance = collider.Distance(origin, unit);
                if (distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, distance = distance, point = origin + unit * distance };
            }
            return hitInfo.collider != null;
        }

        /// <summary>Moves the bodies, then sends OnTriggerEnter to both objects of each pair that begins to overlap.</summary>
        internal static void Step(float seconds)
        {
            foreach (var gameObject in EngineHost.objects.Where(o => o.activeInHierarchy).ToList())
            {
                gameObject.GetComponent<Rigidbody>()?.Step(seconds);
                gameObject.GetComponent<Rigidbody2D>()?.Step(seconds);
            }
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any overlapping pair that includes a trigger fires here, while Unity also
                    // needs a Rigidbody on one of the two objects. No stay or exit messages are
                    // sent either.
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a) EngineHost.Send(a.gameObject, "OnTriggerEnter", b);
                    if (b) EngineHost.Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching = now;
        }

        internal static void Reset() => touching.Clear();
    }

    public class Rigidbody : Component
    {
        public float mass = 1, drag;
        public Vector3 velocity;

        /// <summary>The force acts for this step; the body does not turn.</summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => velocity += force * (Time.deltaTime / mass);

        internal void Step(float seconds)
        {
            // Gravity always acts and colliders never stop the body, unlike Unity's Rigidbody,
            // which has useGravity and isKinematic and resolves contacts.
            velocity += new Vector3(0, -9.81f, 0) * seconds;
            velocity = velocity * Math.Max(0, 1 - drag * seconds);
            transform.position += velocity * seconds;
        }
    }

    /// <summary>Falls straight down, moving its RectTransform, unless kinematic.</summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public bool isKinematic;
        float fallSpeed;

        internal void Step(float seconds)
        {
            // Nothing here stops the fall: the body keeps speeding up until it is made kinematic,
            // while Unity's 2D physics would land it on 2D colliders.
            if (isKinematic) return;
            fallSpeed += 9.81f * gravityScale * seconds;
            transform.position += new Vector3(0, -fallSpeed * seconds, 0);
        }
    }
}
