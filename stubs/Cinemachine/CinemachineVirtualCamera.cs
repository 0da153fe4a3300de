// Stand-in for Cinemachine: a virtual camera's data only; no camera moves.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform Follow;
        public Transform LookAt;
        public int Priority = 10;
    }
}
