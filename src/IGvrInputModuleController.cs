/*
 * Contract for an input module's controller: its event system, a reusable raycast result list,
 * activation and deactivation, and event-system helper calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public interface IGvrInputModuleController {
  EventSystem eventSystem { get; }

  System.Collections.Generic.List<RaycastResult> RaycastResultCache { get; }

  bool ShouldActivate();

  void Deactivate();

  GameObject FindCommonRoot(GameObject g1, GameObject g2);

  BaseEventData GetBaseEventData();

  RaycastResult FindFirstRaycast(List<RaycastResult> candidates);
}
