// A stand-in for the Unity engine: colliders as axis-aligned boxes of their object's world scale
// around its position, and contacts. There is no physics simulation: contacts are handed in by
// Host and the tests.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger { get; set; }
        internal Vector3 Min => transform.position - transform.lossyScale / 2f;
        internal Vector3 Max => transform.position + transform.lossyScale / 2f;
        internal bool Solid => enabled && !isTrigger && gameObject.activeInHierarchy && gameObject.InScene;
    }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class SphereCollider : Collider { }

    /// <summary>Moves its object, but not down through the top of a solid collider under it.</summary>
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            if (motion.y < 0)
            {
                float bottom = Min.y, newBottom = bottom + motion.y;
                foreach (var c in Physics.Colliders().Where(c => c.Solid && c.gameObject != gameObject && !c.transform.IsChildOf(transform)))
                {
                    Vector3 min = c.Min, max = c.Max;
                    if (p.x >= min.x && p.x <= max.x && p.z >= min.z && p.z <= max.z && max.y <= bottom + 1e-3f && max.y > newBottom)
                        newBottom = max.y;
                }
                p.y = transform.position.y + (newBottom - bottom);
            }
            transform.position = p;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics
    {
        internal static System.Collections.Generic.IEnumerable<Collider> Colliders()
            => Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>());

        /// <summary>Whether a sphere touches a collider on a layer in the mask.</summary>
        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
            => Colliders().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0).Any(c =>
            {
                Vector3 min = c.Min, max = c.Max;
                var nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                return Vector3.Distance(nearest, position) <= radius;
            });
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider collider => gameObject.GetComponent<Collider>();
    }
}
