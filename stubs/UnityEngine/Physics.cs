// A stand-in for the Unity engine: colliders and contacts. Contacts are handed in by Host and the
// tests, not computed.
namespace UnityEngine
{
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider collider => gameObject.GetComponent<Collider>();
    }
}
