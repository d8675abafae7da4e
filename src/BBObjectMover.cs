using UnityEngine;
using System.Collections;

/// <summary>
/// One step of a BBAnimatableObject's sequence. It moves pivot through lerpInternal from 0 to exactly
/// 1 over duration, then tells the BBAnimatableObject on this object that it has finished.
/// </summary>
public class BBObjectMover : MonoBehaviour {

	public GameObject pivot;

	public float duration = 0.5f;

	public void startAnimation()
	{
		run(true);
	}

	public void startReverse()
	{
		run(false);
	}

	void run(bool forward)
	{
		// An unset pivot is this step's own object.
		if(pivot == null)
		{
			pivot = gameObject;
		}
		if(forward)
		{
			setupLerp();
		}
		else
		{
			setupReverseLerp();
		}
		StartCoroutine(animate(forward));
	}

	IEnumerator animate(bool forward)
	{
		float startTime = Time.time;
		float fracComplete = 0;

		while(fracComplete < 1)
		{
			lerp(forward, fracComplete);
			yield return null;
			fracComplete = (Time.time - startTime) / duration;
		}
		lerp(forward, 1);

		BBAnimatableObject animatable = (BBAnimatableObject)GetComponent(typeof(BBAnimatableObject));
		if(animatable != null)
		{
			animatable.animationDidFinish(this);
		}
	}

	void lerp(bool forward, float fracComplete)
	{
		if(forward)
		{
			lerpInternal(fracComplete);
		}
		else
		{
			lerpInternalReverse(fracComplete);
		}
	}

	protected virtual void setupLerp() {}

	protected virtual void setupReverseLerp() {}

	protected virtual void lerpInternal(float currentLerpPosition) {}

	protected virtual void lerpInternalReverse(float currentLerpPosition) {}
}
