/*
 * Scatters factory molecules at random points within scatterRadius of the origin. Each new
 * molecule is placed one zWidth step further along z, so each layer gets a distinct depth.
 * placeObjects pulls molecules until the factory returns null and waits for each one to stop
 * moving. Each molecule then animates, or jumps, to its spot with a random tilt.
 */
using UnityEngine;
using System.Collections;

public class BBScatterLayout : MonoBehaviour {
	
	int count = 0;
	
	BBMoleculeFactory factory;

	public float scatterRadius = 40;

	public float zDepth = -0.15f;
	public float zWidth = -0.01f;

	public bool animate = true;
	public float animateTime = 0.5f;

	// Use this for initialization
	void Start () {
		
		factory = BBMoleculeFactory.instance;
		StartCoroutine(placeObjects());
	}

	IEnumerator placeObjects()
	{
		GameObject molecule;

		yield return new WaitForSeconds(0.2f);

		molecule = factory.nextMolecule();
		while( molecule != null)
		{
			BBSmallecule sm = (BBSmallecule)molecule.GetComponent(typeof(BBSmallecule));
			while( sm.isMoving)
			{
				yield return new WaitForSeconds(0.03f);
			}
			
			placeMolecule(molecule);
			
			molecule = factory.nextMolecule();
		}
		
		
	}
	
	void placeMolecule(GameObject molecule)
	{
		Vector2 pos = Random.insideUnitCircle * scatterRadius;
		
		// With the defaults, the first molecule sits at z -0.15 and the third at -0.17.
		float depth = zWidth * count + zDepth;
		count++;
		// Random.value lies in [0, 1], so the target angle lies between -180 and -90 degrees.
		float zAngle = -90 * Random.value - 90;
		
		Vector3 newPosition = new Vector3(pos.x, pos.y, depth);
		if( animate )
		{
			BBObjectTransformer xform = (BBObjectTransformer)molecule.AddComponent(typeof(BBObjectTransformer));
			// Both amounts are deltas from the current pose, because the transformer applies
			// relative rotation and movement.
			xform.rotationAmount.z = zAngle - molecule.transform.eulerAngles.z;
			xform.moveAmount = newPosition - molecule.transform.position;
			BBSmallecule m = (BBSmallecule)molecule.gameObject.GetComponent(typeof(BBSmallecule));
			m.activeZMovement = -0.8f;
			if(m != null)
			{
				m.addMovement(xform);
				m.autoDestroy = true;
				
				m.startMove();
			}
		}
		else
		{
			molecule.transform.position = newPosition;
		}
	}
}
