// Stand-in for the skid-mark effect of a standard car asset: a plain behaviour that draws nothing.
using UnityEngine;

public class WheelSkidmarks : MonoBehaviour
{
}
