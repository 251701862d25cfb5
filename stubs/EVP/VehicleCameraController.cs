// Stand-in for the EVP vehicle physics package's VehicleCameraController: follows the target from one of three offsets; the real package cannot be had here.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        static readonly Vector3[] offsets = { new Vector3(0, 2, -6), new Vector3(0, 1.2f, -3), new Vector3(0, 6, -12) };

        public Transform target;
        public int cameraMode;

        public void NextCameraMode()
        {
            cameraMode = (cameraMode + 1) % offsets.Length;
        }

        public void ResetCamera()
        {
            follow();
        }

        void Update()
        {
            follow();
        }

        void follow()
        {
            if (target == null) return;
            // Snaps without damping, unlike EVP's smooth follow.
            transform.position = target.position + target.rotation * offsets[cameraMode];
            transform.rotation = target.rotation;
        }
    }
}
