// Stand-in for the EVP vehicle physics package's VehicleAudio: simulated gear and engine rpm from the speed; the real package cannot be had here.
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Plays no engine sound, unlike EVP's VehicleAudio.
    /// </summary>
    public class VehicleAudio : MonoBehaviour
    {
        public int simulatedGear;
        public float simulatedEngineRpm;

        VehicleController vehicle;

        void Awake()
        {
            vehicle = GetComponent<VehicleController>();
        }

        void Update()
        {
            float speed = vehicle.speed, absSpeed = Mathf.Abs(speed);
            if (absSpeed < 0.5f)
                simulatedGear = 0;
            else if (speed < -0.5f)
                simulatedGear = -1;
            else
                simulatedGear = (int)Mathf.Min(6, 1 + (int)(absSpeed / 8));
            simulatedEngineRpm = 800 + (absSpeed % 8) / 8 * 5200;
        }
    }
}
