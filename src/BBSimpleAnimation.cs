using UnityEngine;

/// <summary>
/// One step that BBObjectAnimation runs on its pivot: it scales the pivot from one to endScale.
/// </summary>
public class BBSimpleAnimation : MonoBehaviour {

	public BBObjectAnimation animationController;

	public GameObject objectToManipulate;

	public Vector3 endScale = Vector3.one;

	public virtual void setupLerp() {}

	public virtual void lerpInternal(float fracComplete)
	{
		// Lerp clamps, so a last value a little above 1 stays at endScale.
		objectToManipulate.transform.localScale = Vector3.Lerp(Vector3.one, endScale, fracComplete);
	}

	public virtual void finishLerp()
	{
		objectToManipulate.transform.localScale = endScale;
	}
}
