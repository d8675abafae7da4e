using UnityEngine;

/// <summary>
/// An object that BBTouchEventManager hands touches to. Subclasses override startup,
/// handleSingleTouch and noTouches.
/// </summary>
public class BBTouchableObject : BBAnimatableObject {

	public Camera renderingCamera;

	public GameObject objectToManipulate;

	void Start()
	{
		if(renderingCamera == null)
		{
			renderingCamera = Camera.main;
		}
		if(objectToManipulate == null)
		{
			objectToManipulate = gameObject;
		}
		startup();
	}

	public virtual void startup() {}

	public virtual void handleSingleTouch(BBTouchEvent aTouch) {}

	public virtual void noTouches() {}
}
