using System;

/// Enumerates states a GVR controller can be in.
public enum GvrConnectionState {
  /// Indicates that controller data is unavailable due to service I/O error.
  Error = -1,

  /// Indicates that no controller is paired nor connected.
  Disconnected = 0,

  /// Indicates that the controller is searching for a paired device.
  Scanning = 1,

  /// Indicates that the controller is connecting to a paired device.
  Connecting = 2,

  /// Indicates the the controller is connected and ready to accept data requests.
  Connected = 3,
}

/// Enumerates error codes reported back by the controller service.
/// Public enums should only change with an SDK rev.
public enum GvrErrorType {
  /// NO_ERROR is a reserved platform term, so use NONE instead.
  None = 0,
  /// <summary>
  /// Numbers are explicit and not consecutive; keep each value unchanged.
  /// </summary>
  ControllerCreateFailed = 2,
  NoFrameAavilable = 3,
  /// <summary>
  /// These two sit far above the other codes.
  /// </summary>
  NoEventAvailable = 1000000,
  NoPropertyAvailable = 1000001,
}

/// Enumerates the events a headset can report.
public enum GvrEventType {
  /// <summary>
  /// Invalid is -1, distinct from every real event value.
  /// </summary>
  Invalid = -1,
  Recenter = 1,
  SafetyRegionExit = 2,
  SafetyRegionEnter = 3,
}

/// Enumerates the errors the keyboard can report.
public enum GvrKeyboardError {
  UNKNOWN = 0,
  SERVICE_NOT_CONNECTED = 1,
  NO_LOCALES_FOUND = 2,
  SDK_LOAD_FAILED = 3,
}

/// Enumerates the keyboard input modes.
public enum GvrKeyboardInputMode {
  DEFAULT = 0,
  NUMERIC = 1,
}

/// Enumerates the kinds of recenter events.
public enum GvrRecenterEventType {
  /// <summary>
  /// Invalid is -1, distinct from the real recenter kinds.
  /// </summary>
  Invalid = -1,
  RecenterEventRestart = 1,
  RecenterEventAligned = 2,
}

/// Flags for recenter events.
public enum GvrRecenterFlags {
  /// <summary>
  /// None is the only flag defined.
  /// </summary>
  None = 0,
}

/// Enumerates the safety region shapes.
public enum GvrSafetyRegionType {
  None = 0,
  Cylinder = 1,
}
