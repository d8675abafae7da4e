/*
 * Stacks this object's list-item children from the top of a frame object's collider and scrolls
 * them vertically. Awake gathers the children that have BBListecule and links this list to the
 * frame's BBListFrame. After a 0.6 second delay, placeItems stacks the items and widens the frame
 * to the largest item x scale. The frame then calls move to scroll and activate to pick an item at
 * a given height. Items outside the band set up by the first placement are deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BBList : MonoBehaviour {

	Vector3 currentPlace;

	int count;

	ArrayList listItems = new ArrayList();

	public GameObject listFrame;

	/// <summary>
	/// upperY and lowerY bound the visible band of item centres. They are set from the frame's
	/// bounds and the first item's height, so lowerY keeps -500 until then.
	/// </summary>
	float upperY;

	public float scaleFactor = 5;

	int showRows = 400;

	float lowerY = -500;
	
	void Awake()
	{

		print("wake me up");

		foreach (Transform t in gameObject.transform)
		{
			BBListecule molecule = (BBListecule)t.GetComponent(typeof(BBListecule));

			if( molecule != null )
			{
				molecule.activeScaleFactor = scaleFactor;
				listItems.Add(t.gameObject);
			}
		}

		BBListFrame frame = (BBListFrame) listFrame.GetComponent(typeof(BBListFrame));
		frame.list = this;
	}


	// Use this for initialization
	void Start () {
		
		print("not workin");
		StartCoroutine(placeItems());
	}

	public IEnumerator placeItems()
	{
		yield return new WaitForSeconds(0.6f);
		float max = 0;
		foreach (GameObject molecule in listItems) 
		{
			if(molecule.transform.localScale.x > max)
			{
				max = molecule.transform.localScale.x;
			}
			place(molecule);			
		}
		listFrame.transform.localScale = new Vector3(max, listFrame.transform.localScale.y, listFrame.transform.localScale.z);

		cull();
	}

	public void move(Vector3 movement)
	{
		foreach(GameObject molecule in listItems)
		{
			// Visibility is decided from the position before this call's translation, so an item
			// that crosses the band edge only changes state on the next call.
			if(molecule.transform.position.y > upperY || molecule.transform.position.y < lowerY)
			{
				molecule.SetActiveRecursively(false);
			}
			else
			{
				molecule.SetActiveRecursively(true);
			}

			molecule.transform.Translate(movement);
		}
	}

	public void activate(float yPos)
	{
		foreach(GameObject molecule in listItems)
		{
			float yMax = molecule.collider.bounds.max.y;
			float yMin = molecule.collider.bounds.min.y;

			// Only the first item whose collider spans yPos is used; the loop stops there even if
			// that item has no BBSmallecule.
			if(yMin < yPos && yMax > yPos)
			{
				BBSmallecule sm = (BBSmallecule) molecule.GetComponent(typeof(BBSmallecule)); 
				if(sm != null)
				{
					sm.handleTripleTouchDoubleTap();
				}
				break;
			}
		}
	}

	void cull()
	{
		// A zero move applies the visibility rules without shifting anything.
		move(Vector3.zero);
	}

	void place(GameObject obj)
	{
		Vector3 objBounds = obj.collider.bounds.size;

		Vector3 bounds = listFrame.collider.bounds.max;
		Vector3 lowerB = listFrame.collider.bounds.min;
		// The first item sets the cursor to the frame's top centre and fixes the visible band from
		// its own height. Later items only move the cursor down.
		if(count == 0)
		{
			currentPlace = bounds;
			currentPlace.y -= objBounds.y/2;
			currentPlace.x = listFrame.transform.position.x;
			currentPlace.z = listFrame.transform.position.z;
			upperY = bounds.y - objBounds.y/2;
			lowerY = lowerB.y + objBounds.y/2;
		}
		else
		{
			// The cursor moves down half an item, the item is placed at its centre, then the
			// cursor moves down the other half. With the frame top at y 5 and heights 1 and 2, the
			// items land at 4.5 and 3, and the cursor ends at 2.
			currentPlace.y -= objBounds.y/2;
		}
		count++;

	
		placeMolecule(obj, currentPlace);
	

		currentPlace.y -= objBounds.y/2;

		MonoBehaviour.print(" " + currentPlace + " " + objBounds);
	}


	void placeMolecule(GameObject molecule, Vector3 newPosition)
	{
		molecule.transform.position = newPosition;
		// Layer 0 is Unity's default layer.
		molecule.layer = 0;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
