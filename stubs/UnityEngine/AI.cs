// Stand-in for the game engine's navigation (UnityEngine.AI), not the engine itself: the agent
// remembers where it was sent and whether it is stopped; nothing moves it.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
        public bool isStopped { get; set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
