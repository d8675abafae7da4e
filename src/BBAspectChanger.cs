using UnityEngine;

public class BBAspectChanger : BBSimpleAnimation
{
	public Vector3 startingScale;
	public float aspectRatio;
	
	public override void setupLerp()
	{		
		// we want our end result to retain the same area, but
		// change the aspect ratio.
		// area = x * y, aspectRatio = x / y
		float area = startingScale.x * startingScale.y;
		
		// Example: a 2 x 2 start with aspect 4 gives y = 1 and x = 4.
		float y = Mathf.Sqrt(area / aspectRatio);
		float x = area / y;
		
		// Results are factors of the start, so that example gives 2 and 0.5.
		endScale.x = (x / startingScale.x);
		endScale.y = (y / startingScale.y);
	}	
}
