/*
 * Moves the pivot along z in one damped bounce and leaves it where it began. The starting z is
 * captured at setup, and each step adds a sine offset whose amplitude falls linearly to zero. The
 * reverse direction plays the same motion.
 */
using UnityEngine;

public class BBBouncer : BBObjectMover
{
	private float restingZ;	
	
	public float bounceDist;
	
	protected override void setupLerp()
	{
		restingZ = pivot.transform.position.z;
	}
	protected override void setupReverseLerp()
	{
		setupLerp();
	}
	
	protected override void lerpInternal(float currentLerpPosition)
	{
		// one full sine period - bounce up and down
		float fracAlongSine = currentLerpPosition * 2.0f * Mathf.PI;
		
		// Worked example: at 0.25 the sine is 1 and the amplitude is 0.75 * bounceDist, while at
		// 1.0 both reach zero, which puts the pivot back at restingZ.
		float amplitude = Mathf.Lerp(bounceDist, 0, currentLerpPosition);
		
		float offset = Mathf.Sin(fracAlongSine) * amplitude;
		
		float newLerpPostion = restingZ + offset;
					
		pivot.transform.position = 
			new Vector3(
				pivot.transform.position.x,
				pivot.transform.position.y,
				newLerpPostion);
	}
	protected override void lerpInternalReverse(float currentLerpPosition)
	{
		lerpInternal(currentLerpPosition);
	}
}
