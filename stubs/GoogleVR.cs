// Stand-in for the Google VR types that the scripts name; empty, since nothing calls a member.
// It is not the Google VR SDK.
public class GvrBaseArmModel : UnityEngine.MonoBehaviour
{
}

namespace Gvr.Internal
{
    public class ControllerState
    {
    }

    public struct HeadsetState
    {
    }
}
