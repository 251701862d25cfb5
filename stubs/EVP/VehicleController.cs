// Stand-in for the EVP (Edy's Vehicle Physics) package: a simple point-mass vehicle; the real package cannot be had here.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public enum PositionMode { Accurate, Fast }
        public enum UpdateRate { OnUpdate, OnFixedUpdate }

        public float mass = 1500;
        public float maxDriveForce, maxBrakeForce, brakeAssistRatio, maxSpeedForward, maxSpeedReverse;
        public float centerOfMassHeightOffset, tractionControlRatio, aeroDrag;
        public bool brakeAssist, tractionControl;
        public PositionMode wheelPositionMode;
        public UpdateRate spinUpdateRate;
        public float steerInput, throttleInput, brakeInput, handbrakeInput;

        // Forward speed in m/s along the vehicle's forward axis (negative when reversing).
        public float speed { get; private set; }

        /// <summary>
        /// Has no wheels, suspension or collisions, and most tuning fields go unused, unlike EVP's
        /// wheel-based simulation.
        /// </summary>
        void FixedUpdate()
        {
            float dt = Time.deltaTime;
            speed += throttleInput * maxDriveForce / mass * dt;

            float brake = Mathf.Clamp01(brakeInput + handbrakeInput) * maxBrakeForce / mass * dt;
            speed = speed > 0 ? Mathf.Max(0, speed - brake) : Mathf.Min(0, speed + brake);
            speed = Mathf.Clamp(speed, -maxSpeedReverse, maxSpeedForward);

            float angle = steerInput * speed * 2 * dt;
            transform.rotation = transform.rotation * Quaternion.Euler(0, angle, 0);
            transform.position += transform.rotation * Vector3.forward * speed * dt;
        }

        public void ResetVehicle()
        {
            speed = 0;
            transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
        }
    }
}
