using UnityEngine;

/// <summary>
/// Moves, turns (Euler degrees) and scales the pivot by amounts relative to its pose when the run
/// starts. In reverse it goes back by the same amounts.
/// </summary>
public class BBObjectTransformer : BBObjectMover {

	public Vector3 moveAmount;

	public Vector3 rotationAmount;

	public Vector3 scaleAmount;

	Vector3 startPosition;
	Vector3 startRotation;
	Vector3 startScale;

	protected override void setupLerp()
	{
		startPosition = pivot.transform.position;
		startRotation = pivot.transform.eulerAngles;
		startScale = pivot.transform.localScale;
	}

	protected override void setupReverseLerp()
	{
		setupLerp();
	}

	protected override void lerpInternal(float currentLerpPosition)
	{
		pivot.transform.position = startPosition + moveAmount * currentLerpPosition;
		pivot.transform.eulerAngles = startRotation + rotationAmount * currentLerpPosition;
		pivot.transform.localScale = startScale + scaleAmount * currentLerpPosition;
	}

	protected override void lerpInternalReverse(float currentLerpPosition)
	{
		lerpInternal(-currentLerpPosition);
	}
}
