// Stand-in for the EVP vehicle physics package's VehicleDamage; the real package cannot be had here.
using UnityEngine;

namespace EVP
{
    public class VehicleDamage : MonoBehaviour
    {
        public void Repair()
        {
            // The stand-in simulates no damage, so there is nothing to repair.
        }
    }
}
