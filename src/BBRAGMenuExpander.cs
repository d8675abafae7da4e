/*
 * Toggles a menu between an expanded state, at full scale at the world origin, and a shrunk state,
 * at shrinkScale on this object's position. Each transition waits 0.25 s, then lerps over
 * transitionTime. When it ends, it flips expanded, shows or hides this object's renderer, and puts
 * the menu's descendants on the touchable layer when expanded or on layer 0 when shrunk. Start
 * puts them on layer 0 and can expand the menu right away.
 */
using UnityEngine;
using System.Collections;

public class BBRAGMenuExpander : MonoBehaviour
{
	private bool expanded;
	public GameObject RAGMenu;
	
	private Vector3 RAGPosition;
	
	public bool trasnitionOnSceneLoad = true;
	
	public float shrinkScale = 0.1f;
	public float transitionTime = 0.5f;
	
	void Start ()
	{
		RAGPosition = Vector3.zero;
		recursivelySetLayer(RAGMenu, 0);
		
		if(trasnitionOnSceneLoad)
		{
			doButtonAction();
		}
	}
	
	public void doButtonAction()
	{	
		// expanded only changes when a transition finishes, so the direction depends on the last
		// completed transition.
		if(expanded)
		{
			StartCoroutine(shrink());
		}
		else
		{		
			StartCoroutine(expand());
		}
	}
	
	IEnumerator expand()
	{
		yield return new WaitForSeconds(0.25f);
		
		float startTime = Time.time;
		float fracComplete = (Time.time - startTime) / transitionTime;
		// Expansion always starts from this object's position and from shrinkScale, not from where
		// the menu currently is.
		Vector3 currentPos = gameObject.transform.position;
		
		while (fracComplete <= 1)
		{
			fracComplete = (Time.time - startTime) / transitionTime;
			RAGMenu.transform.position = Vector3.Lerp(currentPos, RAGPosition, fracComplete);
			
			RAGMenu.transform.localScale = Vector3.Lerp(Vector3.one * shrinkScale, Vector3.one, fracComplete);		
			yield return new WaitForSeconds(0.01f);
		}
		recursivelySetLayer(RAGMenu, LayerMask.NameToLayer(BBTouchEventManager.instance.touchableObjectLayer));
		
		expanded = true;
		gameObject.renderer.enabled = true;
	}
	
	IEnumerator shrink()
	{
		yield return new WaitForSeconds(0.25f);
		
		float startTime = Time.time;
		float fracComplete = (Time.time - startTime) / transitionTime;
		Vector3 currentPos = RAGMenu.transform.position;
		Vector3 currentScale = RAGMenu.transform.localScale;
		
		while (fracComplete <= 1)
		{
			fracComplete = (Time.time - startTime) / transitionTime;
			
			RAGMenu.transform.position = Vector3.Lerp(currentPos, gameObject.transform.position, fracComplete);
			RAGMenu.transform.localScale = Vector3.Lerp(currentScale, Vector3.one * shrinkScale, fracComplete);
			
			yield return new WaitForSeconds(0.01f);
		}
		
		recursivelySetLayer(RAGMenu, 0);		
		
		expanded = false;
		gameObject.renderer.enabled = false;
	}	
	
	public void recursivelySetLayer(GameObject rootGameObject, int layer)
	{
		// Enumerating a Transform yields only its direct children. The root keeps its own layer,
		// and the recursion reaches deeper levels.
		foreach(Transform transform in rootGameObject.transform)
		{
			transform.gameObject.layer = layer;	
			recursivelySetLayer(transform.gameObject, layer);
		}
	}
}
