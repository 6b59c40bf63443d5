// Stand-in for the vehicle camera asset (EVP): each Update puts the camera at its target's position.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public class SmoothFollowSettings
        {
            public bool followVelocity;
        }

        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        void Update()
        {
            if (target != null) transform.position = target.position;
        }
    }
}
