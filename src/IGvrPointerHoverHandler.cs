using UnityEngine;
using UnityEngine.EventSystems;

/// Event trigger interface for [pointer hover](https://developers.google.com/
/// vr/unity/reference/class/IGvrPointerHoverHandler) events.
///
/// Implement this interface in a MonoBehavior and add it to an object to recieve related events.
public interface IGvrPointerHoverHandler : IEventSystemHandler {
  /// This event is called once per frame when the pointer is hovering over this object.
  ///
  /// Check eventData.hovered if you want a list of all currently hovered objects.
  void OnGvrPointerHover(PointerEventData eventData);
}
