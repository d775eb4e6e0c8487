using UnityEngine;

namespace Gvr.Internal {
  /// Internal interface that abstracts an implementation of a controller.
  interface IControllerProvider {
    /// True if controller has battery status support.
    bool SupportsBatteryStatus { get; }

    /// Notifies the controller provider that the application has paused.
    void OnPause();

    /// Notifies the controller provider that the application has resumed.
    void OnResume();

    /// Reads the controller's current state and stores it in outState.
    void ReadState(ControllerState outState);
  }
}
