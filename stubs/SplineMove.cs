// Stand-in for the waypoint mover asset (SWS): while enabled and not paused, each Update moves its
// object toward the next of its waypoints at its speed.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints = new Vector3[0];
        public float speed = 5f;
        int next;
        bool paused;

        public void Pause() { paused = true; }

        public void Resume() { paused = false; }

        void Update()
        {
            if (paused || next >= waypoints.Length) return;
            Vector3 way = waypoints[next] - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude <= step) transform.position = waypoints[next++];
            else transform.position += way * (step / way.magnitude);
        }
    }
}
