/*
 * Hides every wedge at Start, then turns the wedges on in order, one per equal slice of fillTime.
 * Afterwards it sends "spinnerFinished" to notifier if one is set.
 */
using UnityEngine;
using System.Collections;

public class BBSpinningIndicator : MonoBehaviour
{
	public GameObject[] wedges;
	public GameObject notifier;
	public float fillTime = 1.0f;
	
	public void startSpinning()
	{
		StartCoroutine(showWedges());
	}
	
	void Start()
	{
		foreach(GameObject wedge in wedges)
		{
			wedge.active = false;	
		}
	}
	
	IEnumerator showWedges()
	{
		float startTime = Time.time;
		float fracComplete = (Time.time - startTime) / fillTime;
		
		float spacing = 1.0f / wedges.Length;
		
		while(fracComplete <= 1)
		{
			// With 4 wedges the spacing is 0.25, so at a fraction of 0.6 the index is 2 and wedge
			// 1 turns on. The last wedge is switched on after the loop ends.
			int wedgeIndex = (int)(fracComplete / spacing);
			
			if( wedgeIndex != 0 )
			{
				wedges[wedgeIndex - 1].active = true;	
			}
			
			fracComplete = (Time.time - startTime) / fillTime;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		wedges[wedges.Length - 1].active = true;
		
		if(notifier != null)
		{
			notifier.SendMessage("spinnerFinished", SendMessageOptions.DontRequireReceiver);
		}
	}
}
