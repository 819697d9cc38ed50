// A stand-in for the Unity engine: path finding, as straight-line movement.
namespace UnityEngine.AI
{
    /// <summary>
    /// Path finding stand-in: while enabled and not stopped, moves its object straight toward
    /// destination at speed, and stops stoppingDistance short of it.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasTarget;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public bool isStopped { get; set; }
        public Vector3 destination { get => hasTarget ? target : transform.position; set { target = value; hasTarget = true; } }

        internal override void Tick(float dt)
        {
            if (!enabled || isStopped || !hasTarget) return;
            Vector3 to = target - transform.position;
            float room = to.magnitude - stoppingDistance;
            if (room > 0) transform.position += to.normalized * System.Math.Min(room, speed * dt);
        }
    }
}
