using UnityEngine;

// Copied from DayDream Pointer interface
public interface ICardboardPointer {
  // Gets called as soon as this pointer becomes the active one
  void OnGazeEnabled();

  // Gets called as soon as another pointer becomes active
  void OnGazeDisabled();

  // Hovering began on a new target object
  void OnGazeStart(Camera camera, GameObject targetObject, Vector3 intersectionPosition);

  // Called when the gaze is continued to be pointed at the same target...
  //  ... but now somewhere else on the same gameObject (i.e. different UV or texture coordinates...)
  void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition);

  // Gaze stopped pointing or the active pointer switched (even if it still points on the same object)
  void OnGazeExit(Camera camera, GameObject targetObject);

  // Triggers once if a pointer is close to a target, meant for vibration or wiggle!
  void OnGazeTriggerStart(Camera camera);

  // Happens when the action trigger is triggered (any button)
  void OnGazeTriggerEnd(Camera camera);

}
