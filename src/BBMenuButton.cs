/*
 * A hidden menu button that can fly out, be toggled and fly back. startup records its up texture,
 * its position and the camera position, then hides it. expand shows it, rotates it by the given
 * angle and moves it to the camera's x and y. shrink turns it back to zero rotation and returns it
 * to its start offset from the camera, then hides it. A press followed by release calls doButton
 * once. doButton toggles the texture and either sends doMenuAction or posts a state-change
 * notification.
 */
using UnityEngine;

public class BBMenuButton : BBTouchableObject {

	Texture upTexture;
	public Texture downTexture;

	public bool selected = false;

	public bool immediateAction = false;

	public Texture activeCenterTexture;

	Vector3 startPosition;
	/// <summary>
	/// Stored so that shrink can return the button to the same offset from the camera even after
	/// the camera has moved.
	/// </summary>
	Vector3 startCameraPosition;

	bool touchDown = false;

	public void expand(float angle)
	{
		setSelected(false);
		gameObject.renderer.enabled = true;
		BBObjectTransformer xform = (BBObjectTransformer)gameObject.AddComponent(typeof(BBObjectTransformer));
		xform.rotationAmount.z = angle;
		xform.moveAmount.x = renderingCamera.transform.position.x - objectToManipulate.transform.position.x;
		xform.moveAmount.y = renderingCamera.transform.position.y - objectToManipulate.transform.position.y;
		autoDestroy = true;
		addMovement(xform);

		startMove();
	}

	public void shrink()
	{
		BBObjectTransformer xform = (BBObjectTransformer)gameObject.AddComponent(typeof(BBObjectTransformer));
		xform.rotationAmount.z = -objectToManipulate.transform.eulerAngles.z;
		// Example: with the start position at x 2, the camera moved from x 0 to 5 and the button
		// at 5, the move is 5 - 0 + 2 - 5 = 2, ending at x 7.
		xform.moveAmount.x = renderingCamera.transform.position.x - startCameraPosition.x + startPosition.x - objectToManipulate.transform.position.x;
		xform.moveAmount.y = renderingCamera.transform.position.y - startCameraPosition.y + startPosition.y - objectToManipulate.transform.position.y;
		autoDestroy = true;
		addMovement(xform);
		
		startMove();

		// The renderer is turned off right after the return movement starts.
		gameObject.renderer.enabled = false;
	}

	public override void startup()
	{
		upTexture = gameObject.renderer.material.mainTexture;
		selected = false;
		startPosition = transform.position;
		startCameraPosition = renderingCamera.transform.position;
		gameObject.renderer.enabled = false;

	}

	public override void handleSingleTouch(BBTouchEvent aTouch)
	{
		// Repeated touch events while held are ignored; the action fires on release in noTouches.
		if(touchDown)
		{
			return;
		}
		touchDown = true;
	}

	public override void noTouches()
	{
		if(touchDown)
		{
			doButton();			
		}
		touchDown = false;
	}

	public void setSelected(bool b)
	{
		selected = b;
		if(selected)
		{
			gameObject.renderer.material.mainTexture = downTexture;
		}
		else
		{
			gameObject.renderer.material.mainTexture = upTexture;
		}
	}

	public virtual void doButton()
	{
		setSelected(!selected);
		if(immediateAction)
		{
			gameObject.SendMessage("doMenuAction", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			BBNotificationServer.instance.postNotification("BBMenuButtonStateChange");
		}
	}




}
