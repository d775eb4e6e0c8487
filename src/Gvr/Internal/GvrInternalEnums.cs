/*
 * Internal enums whose explicit numbers identify a headset feature, queryable headset properties
 * and recenter flags.
 */
namespace Gvr.Internal {
  enum gvr_feature {
    HeadPose6dof = 3,
  }

  enum gvr_property_type {
    TrackingFloorHeight = 1,
    RecenterTransform = 2,
    SafetyRegion = 3,
    SafetyCylinderInnerRadius = 4,
    SafetyCylinderOuterRadius = 5,
  }

  enum gvr_recenter_flags {
    None = 0,
  }
}
