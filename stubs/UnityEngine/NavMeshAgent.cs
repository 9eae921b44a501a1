// Stand-in for the Unity engine: the NavMeshAgent, which keeps where it is sent.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
    }
}
