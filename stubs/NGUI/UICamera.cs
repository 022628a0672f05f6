// Stand-in for the NGUI asset-store package, which is not here: its camera's raycast at a screen
// point and its text label.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;

    public static bool Raycast(Vector3 inPos)
    {
        lastHit.collider = Collider.FindAt(inPos);
        return lastHit.collider != null;
    }
}

public class UILabel : MonoBehaviour
{
    public string text;
}
