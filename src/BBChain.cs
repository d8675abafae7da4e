/*
 * Collects copies of objects into a vertical stack under this object, then lays them out as a
 * scattered set of individual objects. attachLink parents each copy below the previous one and
 * stores it in chainList. display unparents and enlarges every stored object and moves them to the
 * touchable layer. After a short wait, placeObjects scatters each one around the camera and
 * creates a linker for it in linkers. destroyMolecules destroys everything held in both lists, so
 * the next chain starts empty.
 */
using UnityEngine;
using System.Collections;

public class BBChain : MonoBehaviour {
	
	public GameObject chainLinkerPrefab;
	private ArrayList chainList = new ArrayList();
	
	private int count = 0; 
	private float zOffset;

	public float scale = 1;
	public float offset = 0.5f;
	public float displayScale = 2;
	private float rotateDirection = 1;
	
	public float scatterRadius = 5;
    public float zDepth = -0.15f;
    public float zWidth = -0.01f;
	
	public bool animate = true;
	public float animateTime = 0.5f;
	
	ArrayList linkers = new ArrayList();
	
	public void attachLink(GameObject go) {
		go.transform.localScale = Vector3.one * scale;
		// Each new item sits offset units below the one before it; with offset 0.5 the third item
		// (Count 2) is placed 1.0 below this object's y.
		float offsetY = gameObject.transform.position.y - (offset * chainList.Count);
		// zOffset grows by 0.01 on every attach and is not reset in this class, so each later item
		// sits slightly further along z.
		zOffset += 0.01f;
		go.transform.position = new Vector3(gameObject.transform.position.x, offsetY, gameObject.transform.position.z + zOffset);
		go.transform.parent = gameObject.transform;
		
		rotateDirection *= -1;
		
		recursivelySetLayer(go, 0);
		
		
		BBSmallecule molecule = (BBSmallecule)go.gameObject.GetComponent(typeof(BBSmallecule));
		
		if(molecule != null) {
			print("fuckckckc");
			molecule.showChain = false;
			foreach (Transform child in molecule.controlFace.transform) {
			    GameObject.Destroy(child.gameObject);
			}
			molecule.removeControls();
			molecule.startup();

			molecule.chainButtonPrefab = null;
			molecule.autoAspect();

		}
		
		chainList.Add(go);
	}
	
	/// <summary>
	/// The root and every descendant get the same layer, so raycasts that filter by layer treat the
	/// whole hierarchy alike.
	/// </summary>
	public void recursivelySetLayer(GameObject rootGameObject, int layer) {
		rootGameObject.layer = layer;
		foreach (Transform child in rootGameObject.transform) {
		    child.gameObject.layer = layer;
			recursivelySetLayer(child.gameObject, layer);
		}
	}
	
	public void destroyMolecules() {
		foreach(GameObject go in chainList) {
			GameObject.Destroy(go);
		}
		chainList.Clear();
		
		foreach(GameObject go in linkers) {
			GameObject.Destroy(go);
		}
		
		linkers.Clear();
		
	}
	
	public void display() {
		
		// Moves this object and every stored item to the touchable layer before scattering; the
		// linkers' raycast in noTouches only sees that layer.
		recursivelySetLayer(gameObject, LayerMask.NameToLayer(BBTouchEventManager.instance.touchableObjectLayer));
		
		foreach(GameObject go in chainList) {
			go.transform.rotation = Quaternion.identity;
			go.transform.localScale *= displayScale;
			go.transform.parent = null;
			
			recursivelySetLayer(go, LayerMask.NameToLayer(BBTouchEventManager.instance.touchableObjectLayer));
			
		}
		
		StartCoroutine(placeObjects());
	}
	
	IEnumerator placeObjects() {
		// Resetting count makes depths start again from zDepth on each display.
		count = 0;
		
		yield return new WaitForSeconds(0.2f);
		
		foreach(GameObject molecule in chainList) {
			placeMolecule(molecule);
		}
	}
	
	void placeMolecule(GameObject molecule) {
		
		Vector2 position = Random.insideUnitCircle * scatterRadius;
		
		// With zDepth -0.15 and zWidth -0.01, successive items get z of -0.15, -0.16, -0.17, so
		// each later item sits a little further toward negative z.
		float moveDepth = (zWidth * count) + zDepth;
		
		count++;
		
		// Gives a random angle between -90 and 90 degrees.
		float spin = (180 * Random.value) - 90;
		
		
		// x and y fall within scatterRadius of the camera; z is the absolute depth worked out
		// above.
		Vector3 randomPosition = new Vector3(position.x + Camera.main.transform.position.x, position.y + Camera.main.transform.position.y, moveDepth);
		
		
		if(animate) {
			// The transformer stores rotation and movement as differences from the current pose.
			// The move only starts when the object also carries a BBSmallecule.
			BBObjectTransformer animateMove = (BBObjectTransformer)molecule.AddComponent(typeof(BBObjectTransformer));
			
			animateMove.rotationAmount.z = spin - molecule.transform.eulerAngles.z;
			
			animateMove.moveAmount = randomPosition - molecule.transform.position;
		
			BBSmallecule bbMolecule = (BBSmallecule)molecule.gameObject.GetComponent(typeof(BBSmallecule));
			
			if(bbMolecule != null) {
				bbMolecule.activeScaleFactor = 1.5f;
				bbMolecule.activeZMovement = -0.4f;
				bbMolecule.addMovement(animateMove);
				bbMolecule.autoDestroy = true;
		
				bbMolecule.startMove();
			}
		} else {
			molecule.transform.position = randomPosition;
		}
		
		
		
		addLinker(molecule);
	
	}

	/// <summary>
	/// Creates a linker scaled to cover the larger of the molecule's world-space x and y scale. For
	/// example, a scale of 2 by 3 gives a linker size of 4.2.
	/// </summary>
	void addLinker(GameObject molecule) {
		Vector3 theScale = molecule.transform.lossyScale;
		
		print(" scale222 " + theScale);
		
		float size = theScale.x;
		
		if(theScale.y > size) size = theScale.y;
		
		size *= 1.4f;
		
		GameObject chainLinker = (GameObject)Instantiate(chainLinkerPrefab, molecule.transform.position, Quaternion.identity);
		
		chainLinker.transform.localScale = Vector3.one * size;
		

		print(" scale " + chainLinker.transform.localScale);
		
		chainLinker.transform.Translate(0, 0, 0.1f);
		
		BBChainLinker linkerScript = (BBChainLinker)chainLinker.GetComponent(typeof(BBChainLinker));
		
		// The linker follows this molecule every frame from then on.
		linkerScript.molecule = molecule;
		
		linkers.Add(chainLinker);
	}
	
}
