/*
 * Coordinates the single chain object, switching it between collecting mode and display mode.
 * addToChain hands copies of things to BBChain. The chain's button is rerouted on each switch:
 * showChain makes the next press call backButtonWasPressed, and that call sets it back to
 * chainButtonWasPressed. The two modes also swap the chain texture, show or hide the print button,
 * and toggle molecule activity and the touch mode.
 */
using UnityEngine;

public class BBChainManager : MonoBehaviour {
	
	private static BBChainManager sharedChainInstance;
	public static BBChainManager instance {
        get {
            if(sharedChainInstance == null) {
                // The first lookup searches the scene and caches the result; if none is found it
                // logs and returns null.
                sharedChainInstance = FindObjectOfType(typeof(BBChainManager)) as BBChainManager;
                if (sharedChainInstance == null) {
                    Debug.Log("Could not locate a BBChainManager object. You have to have exactly one BBChainManager in the scene.");
              	}
			}
            return sharedChainInstance;
        }
    }
	
	public Texture backTexture;
	public Texture chainTexture;
	
	public GameObject chain;
	public GameObject printButton;
	
	private int currentChainIndex;
	
	void Start() {
		printButton.SetActiveRecursively(false);
		
		chain.renderer.material.mainTexture = chainTexture;
	}

	
	
	public void addToChain(GameObject thing) {
		BBChain chainScript = (BBChain)chain.GetComponent(typeof(BBChain));
		if(chainScript == null) return;
		
		BBSmallecule molecule = (BBSmallecule)thing.GetComponent(typeof(BBSmallecule));
		// Controls are removed from the source before cloning, so the copy is made without them.
		molecule.removeControls();
		
		GameObject go = (GameObject)Instantiate(thing, Vector3.zero, Quaternion.identity);
		
		chainScript.attachLink(go);
		
		BBSmalleculeButton theButton = (BBSmalleculeButton)chain.GetComponent(typeof(BBSmalleculeButton));
		if(theButton != null) {
			theButton.notificationObject = gameObject;
			theButton.notificationString = "chainButtonWasPressed";
		}
	}
	
	public void chainButtonWasPressed() {
		showChain();
	}
	
	public void backButtonWasPressed() {
		BBChain chainScript = (BBChain)chain.GetComponent(typeof(BBChain));
		if(chainScript == null) return;
		
		chainScript.destroyMolecules();
		
		// Reverses display's move to the touchable layer, putting the chain back on the control
		// layer.
		chainScript.recursivelySetLayer(chain, LayerMask.NameToLayer(BBTouchEventManager.instance.controlObjectLayer));
		
		chain.renderer.material.mainTexture = chainTexture;
		
		BBSmalleculeButton theButton = (BBSmalleculeButton)chain.GetComponent(typeof(BBSmalleculeButton));
		if(theButton != null) {
			theButton.notificationObject = gameObject;
			theButton.notificationString = "chainButtonWasPressed";
			theButton.upTexture = chainTexture;
		}
		
		BBMoleculeFactory.instance.activateAll();
		
		printButton.SetActiveRecursively(false);
		BBTouchEventManager.instance.setControlMode();
	}
	
	public void showChain() {
		// SendMessage reaches BBChain.display on the chain object.
		chain.SendMessage("display");
		BBSmalleculeButton theButton = (BBSmalleculeButton)chain.GetComponent(typeof(BBSmalleculeButton));
		if(theButton != null) {
			theButton.notificationObject = gameObject;
			theButton.notificationString = "backButtonWasPressed";
			theButton.upTexture = backTexture;
		}
		
		BBMoleculeFactory.instance.deactivateAll();
		
		chain.renderer.material.mainTexture = backTexture;
		
		printButton.SetActiveRecursively(true);
		BBTouchEventManager.instance.setObjectMode();

	}
	
}
