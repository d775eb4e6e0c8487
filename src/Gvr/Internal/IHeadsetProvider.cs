using UnityEngine;

namespace Gvr.Internal {
  /// Internal interface that abstracts an implementation of a headset.
  interface IHeadsetProvider {
    /// True if the headset supports positional tracking.
    bool SupportsPositionalTracking { get; }

    /// Polls for the latest event state and stores it in outState.
    void PollEventState(ref HeadsetState outState);

    /// <summary>
    /// Each TryGet reports through its return value whether the ref argument was filled.
    /// </summary>
    bool TryGetFloorHeight(ref float floorHeight);

    bool TryGetRecenterTransform(ref Vector3 position, ref Quaternion rotation);

    bool TryGetSafetyRegionType(ref GvrSafetyRegionType safetyType);

    bool TryGetSafetyCylinderInnerRadius(ref float innerRadius);

    bool TryGetSafetyCylinderOuterRadius(ref float outerRadius);
  }
}
