// Stand-in for Unity's UI and event system types (UnityEngine.UI, UnityEngine.EventSystems), so the
// game's scripts run outside Unity; it is not the engine. The host delivers the events.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class EventSystem : MonoBehaviour
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public RaycastResult pointerCurrentRaycast { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}

// Stand-in for the cinematic depth-of-field effect of Unity's standard assets: enabled means the view
// is blurred; nothing is drawn here.
namespace UnityStandardAssets.CinematicEffects
{
    public class DepthOfField : UnityEngine.MonoBehaviour
    {
    }
}
