/*
 * Stores a land piece's end marker; its position is where the next piece attaches.
 */
using UnityEngine;

public class SFRoad : MonoBehaviour {

    public Transform FinalLand;

    public void SetFinalPart(Transform g)
    {
        FinalLand = g;
    }

    public Vector3 GetConnectPoint()
    {
        return FinalLand.position;
    }
}
