/*
 * On any trigger entry, asks this object's components to run doButtonAction.
 */
using UnityEngine;

public class BBBallTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		gameObject.SendMessage("doButtonAction", SendMessageOptions.DontRequireReceiver);
	}
}
