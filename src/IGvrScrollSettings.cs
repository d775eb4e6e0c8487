using UnityEngine;

/// Interface for properties to override when performing dragging/scrolling control for
/// [GvrPointerScrollInput](https://developers.google.com/vr/unity/reference/class/
/// GvrPointerScrollInput) components.
public interface IGvrScrollSettings  {
  /// A boolean value to override the default value when performing
  /// dragging/scrolling for a
  /// [GvrPointerScrollInput](https://developers.google.com/vr/unity/reference/class/
  /// GvrPointerScrollInput).
  ///
  /// This will be ignored if InertiaOverride is False.
  bool InertiaOverride {get;}

  /// A float value to override the default value when performing
  /// dragging/scrolling for a
  /// [GvrPointerScrollInput](https://developers.google.com/vr/unity/reference/class/
  /// GvrPointerScrollInput).
  ///
  /// This will be ignored if InertiaOverride is False.
  float DecelerationRateOverride {get;}
}
