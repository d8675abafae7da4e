/*
 * Turns touches on a list frame into scrolling and tap-and-hold selection for its BBList. Each
 * single-touch event scrolls the list by the finger's vertical world movement and folds that into
 * a smoothed average. While that average stays tiny, a spinner is shown at the touch point. When
 * the touch ends, leftover average movement keeps the list coasting. If the hold has completed,
 * the item level with the spinner is activated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BBListFrame : BBTouchableObject {
	
	public BBList list;

	public float tapAndHoldSeconds = 0.5f;

	/// <summary>
	/// Only spinnerFinished pushes this past tapAndHoldSeconds; no other code here increases it, so
	/// a hold counts as complete only after the spinner has finished.
	/// </summary>
	protected float tapAndHoldTime;

	protected Vector3 movement;
	protected Vector3 lastMovement = Vector3.zero;
	protected Vector3 avgMovement = Vector3.zero;

	public GameObject spinningIndicatorPrefab;

	GameObject spinningIndicator;

	ArrayList listItems = new ArrayList();

	protected bool singleTouchDown = false;

	public override void noTouches()
	{
		if(!singleTouchDown)
		{
			return;
		}

		singleTouchDown = false;

		if(avgMovement.sqrMagnitude > 0.001f)
		{
			StartCoroutine(slowToStop());
		}

		if(tapAndHoldTime > tapAndHoldSeconds)
		{
			list.activate(spinningIndicator.transform.position.y);
		}

		removeSpinner();

		tapAndHoldTime = 0;
	}

	IEnumerator slowToStop()
	{
		while(!singleTouchDown && (Mathf.Abs(avgMovement.x) > 0.001f || Mathf.Abs(avgMovement.y) > 0.001f))
		{
			// Each 0.03 second step keeps 92.5% of the speed; 0.1 becomes 0.0925 and then about
			// 0.0856. The loop ends when both axes drop below 0.001 or a new touch starts.
			avgMovement = Vector3.Lerp(avgMovement, Vector3.zero, 0.075f);

			list.move(avgMovement);

			yield return new WaitForSeconds(0.03f);
				
		}
	}

	public override void handleSingleTouch(BBTouchEvent aTouch)
	{
		singleTouchDown = true;

		Vector3 objScreenLoc = renderingCamera.WorldToScreenPoint(aTouch.rayCastHitPosition);

		// Both screen points use the touched object's screen depth, so the unprojected difference
		// is the drag at that object's distance from the camera.
		Vector3 newScreenPoint = new Vector3(aTouch.screenPosition.x, aTouch.screenPosition.y, objScreenLoc.z);
		Vector3 lastScreenPoint = new Vector3(aTouch.lastScreenPosition.x, aTouch.lastScreenPosition.y, objScreenLoc.z);


		Vector3 movement = renderingCamera.ScreenToWorldPoint(newScreenPoint) -  renderingCamera.ScreenToWorldPoint(lastScreenPoint);

		// Scrolling is vertical only.
		movement.x = 0;
		movement.z = 0;

		list.move(movement); 
		
		lastMovement = movement;

		// Exponential smoothing at 0.2: from an average of 0, a drag of 0.5 gives 0.1.
		avgMovement = Vector3.Lerp(avgMovement, movement, 0.2f);

		MonoBehaviour.print("avgMov" + avgMovement.sqrMagnitude);


		// A squared magnitude over 0.001 (about 0.032 in length) counts as dragging, which resets
		// the hold and drops the spinner.
		if(avgMovement.sqrMagnitude > 0.001f)
		{
			tapAndHoldTime = 0;
			removeSpinner();
		}

		else
		{
			addSpinner(aTouch.rayCastHitPosition);
		}



	}

	public void spinnerFinished()
	{
		tapAndHoldTime = tapAndHoldSeconds + 1;
	}

		

	public void addSpinner(Vector3 position)
	{
		// At most one spinner exists, so repeated still touches keep the first one and its timing.
		if(spinningIndicatorPrefab != null && spinningIndicator == null)
		{			
			// The spinner is shifted 0.02 toward negative z from the hit point.
			position.z -= 0.02f;
			spinningIndicator = (GameObject) Instantiate(spinningIndicatorPrefab, position, Quaternion.identity );
			BBSpinningIndicator bs = (BBSpinningIndicator) spinningIndicator.GetComponent(typeof(BBSpinningIndicator));

			bs.fillTime = tapAndHoldSeconds;
			// The spinner gets this frame's object and the hold duration as its fill time.
			bs.notifier = gameObject;

			bs.startSpinning();
		}
	}

	public void removeSpinner()
	{
		if(spinningIndicator == null)
		{
			return;
		}

		Destroy(spinningIndicator);
		spinningIndicator = null;
	}


}
