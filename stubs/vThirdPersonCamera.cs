// Stand-in for the third-person controller asset's camera, not the asset: an empty script that a
// scene can switch on and off.
using UnityEngine;

public class vThirdPersonCamera : MonoBehaviour
{
}
