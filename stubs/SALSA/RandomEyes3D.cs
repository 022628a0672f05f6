// Stand-in for the SALSA asset-store package's eye controller, which is not here: only its switch
// for random blinking.
using UnityEngine;

namespace CrazyMinnow.SALSA
{
    public class RandomEyes3D : MonoBehaviour
    {
        public bool blink = true;

        public void SetBlink(bool status)
        {
            blink = status;
        }
    }
}
