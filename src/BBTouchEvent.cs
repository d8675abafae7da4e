using UnityEngine;

/// <summary>
/// One touch as BBTouchEventManager hands it on: where it is and was on screen, and where its ray met
/// the touched object.
/// </summary>
public class BBTouchEvent {

	public Vector3 screenPosition;

	public Vector3 lastScreenPosition;

	public Vector3 rayCastHitPosition;
}
