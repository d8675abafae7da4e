using UnityEngine;

/// <summary>
/// A molecule: a textured box with a face of controls. Its chain button copies it into the chain, and
/// handleTripleTouchDoubleTap brings it larger and nearer, or puts it back.
/// </summary>
public class BBSmallecule : BBTouchableObject {

	public float activeScaleFactor = 2;

	public float activeZMovement = -0.5f;

	public bool showChain = true;

	public GameObject controlFace;

	public GameObject chainButtonPrefab;

	bool activated = false;

	public override void startup()
	{
		if(showChain && chainButtonPrefab != null && controlFace != null)
		{
			GameObject chainButton = (GameObject)Instantiate(chainButtonPrefab, controlFace.transform.position, controlFace.transform.rotation);
			chainButton.transform.parent = controlFace.transform;

			BBSmalleculeButton button = (BBSmalleculeButton)chainButton.GetComponent(typeof(BBSmalleculeButton));
			button.notificationObject = gameObject;
			button.notificationString = "chainButtonWasPressed";
		}
	}

	public void chainButtonWasPressed()
	{
		BBChainManager.instance.addToChain(gameObject);
	}

	public void removeControls()
	{
		foreach(Transform child in controlFace.transform)
		{
			Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Reshapes the molecule to its texture's aspect ratio, keeping its area. The pivot scales it in
	/// world space, about its centre.
	/// </summary>
	public void autoAspect()
	{
		Texture texture = renderer.material.mainTexture;
		if(texture == null)
		{
			return;
		}

		BBObjectAnimation objectAnimation = (BBObjectAnimation)GetComponent(typeof(BBObjectAnimation));
		if(objectAnimation == null)
		{
			objectAnimation = (BBObjectAnimation)gameObject.AddComponent(typeof(BBObjectAnimation));
		}
		objectAnimation.pivotPosition = transform.position;

		BBAspectChanger aspectChanger = (BBAspectChanger)gameObject.AddComponent(typeof(BBAspectChanger));
		aspectChanger.startingScale = transform.lossyScale;
		aspectChanger.aspectRatio = (float)texture.width / texture.height;

		objectAnimation.addMovement(aspectChanger);
		objectAnimation.startMove();
	}

	public void handleTripleTouchDoubleTap()
	{
		if(isMoving)
		{
			return;
		}

		if(activated)
		{
			// A reverse run plays the step back, then destroys it.
			activated = false;
			startMoveReverse();
			return;
		}

		activated = true;
		BBObjectTransformer xform = (BBObjectTransformer)gameObject.AddComponent(typeof(BBObjectTransformer));
		xform.moveAmount.z = activeZMovement;
		xform.scaleAmount = transform.localScale * (activeScaleFactor - 1);
		autoDestroy = false;
		addMovement(xform);
		startMove();
	}
}
