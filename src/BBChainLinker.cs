/*
 * Draws a line from a ring that follows one molecule and lets the user drag that line onto another
 * linker. While touched, handleSingleTouch moves the line's end to the finger. When touches end,
 * noTouches raycasts at the last touch point. If the ray hits a different linker, the two are
 * linked and a breaker button is placed between them; that button calls breakChain. startup must
 * run before Update, because it fetches the LineRenderer that Update writes to.
 */
using UnityEngine;

public class BBChainLinker : BBTouchableObject {
	
	bool touchDown = false;
	LineRenderer lines;
	LineRenderer lines2;
	Vector3 lastScreenPosition;
	GameObject linkedObject = null;
	GameObject linkedObject2 = null;
	public GameObject chainBreakerPrefab;
	public GameObject molecule;
	GameObject chainBreaker;
	
	public override void startup() {
		lines = (LineRenderer)gameObject.GetComponent(typeof(LineRenderer));
		print("lines");
		lines.SetPosition(0, gameObject.transform.position);
		lines.SetPosition(1, gameObject.transform.position);
	}
	
	public override void handleSingleTouch(BBTouchEvent aTouch) {
		
		// Once linked, touches are ignored until breakChain clears the link.
		if(linkedObject != null) return;
		touchDown = true;
		
		// The hit point's screen depth lets the finger position map back into world space; z is
		// then forced onto the linker's own plane.
		Vector3 p = renderingCamera.WorldToScreenPoint(aTouch.rayCastHitPosition);
		
		Vector3 v3 = new Vector3(aTouch.screenPosition.x, aTouch.screenPosition.y, p.z);
		

        Vector3 worldPos = renderingCamera.ScreenToWorldPoint(v3);
		worldPos.z = gameObject.transform.position.z;
		lines.SetPosition(1, worldPos);

		lastScreenPosition = aTouch.screenPosition;
	}
	
	public override void noTouches() {
		if(!touchDown) return;
		
		int lMask = 1 << LayerMask.NameToLayer(BBTouchEventManager.instance.touchableObjectLayer);
		
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(Camera.main.ScreenPointToRay(lastScreenPosition), out hit, Mathf.Infinity, lMask)) {
			BBChainLinker aLink = (BBChainLinker)hit.transform.gameObject.GetComponent(typeof(BBChainLinker));
			// Hits on this linker itself, or on objects with no linker, are ignored. touchDown is
			// cleared either way, so Update collapses the line again.
			if(hit.transform.gameObject != gameObject && aLink != null) {
				linkedObject = hit.transform.gameObject;
				
				chainBreaker = (GameObject)Instantiate(chainBreakerPrefab);
				
				chainBreaker.transform.position = Vector3.Lerp(linkedObject.transform.position, gameObject.transform.position, 0.5f);
				
				// Parented to this linker so the breaker moves and is destroyed with it.
				chainBreaker.transform.parent = gameObject.transform;
				
				BBSmalleculeButton breaker = (BBSmalleculeButton)chainBreaker.GetComponent(typeof(BBSmalleculeButton));
				if(breaker != null) {
					breaker.notificationObject = gameObject;
					breaker.notificationString = "breakChain";
				}
			}
		}
		
		touchDown = false;
	}
	
	public void breakChain() {
		linkedObject = null;
		
		GameObject.Destroy(chainBreaker);
		
		chainBreaker = null;
	}
	
	void Update() {
		// Keeps the linker on the molecule, 0.15 further along z, each frame.
		gameObject.transform.position = new Vector3(molecule.transform.position.x, molecule.transform.position.y, molecule.transform.position.z + 0.15f);

		Vector3 theScale = molecule.transform.lossyScale;
		
		float size = theScale.x;
		
		if(theScale.y > size) size = theScale.y;
		
		size *= 1.4f;
		
		gameObject.transform.localScale = Vector3.one * size;
	
		// eulerAngles.y lies between 0 and 360, so the ring is hidden for any y above 90.
		if(molecule.transform.eulerAngles.y > 90) {
			gameObject.renderer.enabled = false;
		} else {
			gameObject.renderer.enabled = true;
		}
		
		lines.SetPosition(0, gameObject.transform.position);
		
		// When idle and unlinked, the line collapses to a point; while dragging, handleSingleTouch
		// sets its end.
		if(!touchDown && linkedObject == null) {
			lines.SetPosition(1, gameObject.transform.position);
		}
		
		if(linkedObject != null) {
			lines.SetPosition(1, linkedObject.transform.position);
		}
		
		// Keeps the breaker at the midpoint as both linked objects move.
		if(chainBreaker != null) {
			chainBreaker.transform.position = Vector3.Lerp(linkedObject.transform.position, gameObject.transform.position, 0.5f);
		}
		
		
	}
}
