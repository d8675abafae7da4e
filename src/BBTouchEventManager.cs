using UnityEngine;

/// <summary>
/// Turns the mouse into one touch. The touchable object under the press owns the touch until release:
/// it gets handleSingleTouch every frame while the button is held and noTouches once on release.
/// </summary>
public class BBTouchEventManager : MonoBehaviour {

	private static BBTouchEventManager sharedTouchInstance;
	public static BBTouchEventManager instance {
		get {
			if(sharedTouchInstance == null) {
				sharedTouchInstance = FindObjectOfType(typeof(BBTouchEventManager)) as BBTouchEventManager;
				if (sharedTouchInstance == null) {
					Debug.Log("Could not locate a BBTouchEventManager object. You have to have exactly one BBTouchEventManager in the scene.");
				}
			}
			return sharedTouchInstance;
		}
	}

	public string touchableObjectLayer = "Touchable";

	public string controlObjectLayer = "Control";

	// Control mode reaches both layers, object mode only the touchable one.
	bool objectMode = false;

	BBTouchEvent touch;

	BBTouchableObject touchedObject;

	public void setControlMode()
	{
		objectMode = false;
	}

	public void setObjectMode()
	{
		objectMode = true;
	}

	void Update()
	{
		if(!Input.GetMouseButton(0))
		{
			if(touchedObject != null)
			{
				touchedObject.noTouches();
			}
			touchedObject = null;
			touch = null;
			return;
		}

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if(touch == null)
		{
			touch = new BBTouchEvent();
			touch.screenPosition = Input.mousePosition;

			int mask = 1 << LayerMask.NameToLayer(touchableObjectLayer);
			if(!objectMode)
			{
				mask |= 1 << LayerMask.NameToLayer(controlObjectLayer);
			}
			if(Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
			{
				touchedObject = (BBTouchableObject)hit.transform.GetComponent(typeof(BBTouchableObject));
			}
		}

		if(touchedObject == null)
		{
			return;
		}

		touch.lastScreenPosition = touch.screenPosition;
		touch.screenPosition = Input.mousePosition;
		// Off the object, the last point where the ray met it stands.
		if(touchedObject.collider.Raycast(ray, out hit, Mathf.Infinity))
		{
			touch.rayCastHitPosition = hit.point;
		}
		touchedObject.handleSingleTouch(touch);
	}
}
