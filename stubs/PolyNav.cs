// Stand-in for PolyNav's PolyNavAgent (a 2D path-finding agent): no navigation mesh, it walks its
// object straight toward the destination.
using System;
using UnityEngine;

namespace PolyNav
{
    public class PolyNavAgent : MonoBehaviour
    {
        const float StoppingDistance = 0.1f;
        public float maxSpeed = 3.5f;
        public float rotateSpeed = 350f;
        public event Action OnDestinationReached;
        bool moving;
        Vector2 destination;

        public bool SetDestination(Vector2 goal)
        {
            destination = goal;
            moving = true;
            // This stub always reports success, whereas PolyNav's agent returns false when it
            // can't find a path to the goal.
            return true;
        }

        void Update()
        {
            if (!moving) return;
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(destination.x, destination.y, transform.position.z), maxSpeed * Time.deltaTime);
            if (((Vector2)transform.position - destination).magnitude > StoppingDistance) return;
            moving = false;
            if (OnDestinationReached != null) OnDestinationReached();
        }
    }
}
