// Stand-in for A* Pathfinding's AIPath and AIDestinationSetter, a third-party asset that is not here:
// the agent walks straight toward its destination's target while canMove is set (no path search).
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public bool canMove = true;
        public float maxSpeed = 1;

        void Update()
        {
            AIDestinationSetter setter = GetComponent<AIDestinationSetter>();
            if (canMove && setter != null && setter.target != null)
                transform.position = Vector3.MoveTowards(transform.position, setter.target.position, maxSpeed * Time.deltaTime);
        }
    }

    public class AIDestinationSetter : MonoBehaviour
    {
        public Transform target;
    }
}
