// Stand-in for the Cinemachine camera add-on (not served by any registry): only the members that
// src/ and example/ call. The lens is a field, as CameraController assigns into it.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public LensSettings m_Lens;
    }

    public struct LensSettings
    {
        public float FieldOfView;
    }
}
