using UnityEngine;

/// <summary>
/// A button that acts once on release: it shows upTexture, then sends notificationString to
/// notificationObject.
/// </summary>
public class BBSmalleculeButton : BBTouchableObject {

	public GameObject notificationObject;

	public string notificationString;

	public Texture upTexture;

	bool touchDown = false;

	public override void handleSingleTouch(BBTouchEvent aTouch)
	{
		touchDown = true;
	}

	public override void noTouches()
	{
		if(!touchDown)
		{
			return;
		}
		touchDown = false;

		if(upTexture != null)
		{
			gameObject.renderer.material.mainTexture = upTexture;
		}
		if(notificationObject != null)
		{
			notificationObject.SendMessage(notificationString, SendMessageOptions.DontRequireReceiver);
		}
	}
}
