// A stand-in for the Unity engine: components with plain state. Nothing is drawn or played;
// a rigidbody only moves by its velocity, set by AddForce.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Behaviour { }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        internal override Component CloneRaw()
        {
            var a = (Animator)base.CloneRaw();
            a.bools = new Dictionary<string, bool>(bools);
            return a;
        }
    }

    public enum ForceMode { Force }
    public enum RigidbodyConstraints { None, FreezeRotation }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public RigidbodyConstraints constraints { get; set; }

        /// <summary>A force over one fixed step of 0.02 s.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force / mass * 0.02f;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

        internal override void Tick(float dt) => transform.position += velocity * dt;
    }
}
