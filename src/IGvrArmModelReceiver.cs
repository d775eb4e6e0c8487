using UnityEngine;

/// Interface for components that depend on the arm model.
/// Inherit from this interface to receive updates from GvrArmModel if one
/// is available in the scene. This is useful for controlling any
/// arm-model-specific elements from other components in the scene.
public interface IGvrArmModelReceiver {
  /// The active GvrBaseArmModel in the scene.
  GvrBaseArmModel ArmModel {get; set;}
}
