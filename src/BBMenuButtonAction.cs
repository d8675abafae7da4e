/*
 * Runs a menu button's action: it always posts a cancel notification, then loads a level.
 */
using UnityEngine;
using System.Collections;

public class BBMenuButtonAction : MonoBehaviour {

	public string levelName;
	public bool isCancel;

	public void doMenuAction()
	{
		BBNotificationServer.instance.postNotification("BBMenuButtonCancel");
		if(isCancel)
		{
			return;
		}

		// A load happens only for a non-cancel button with a non-empty levelName that differs from
		// the current level, and it waits 0.6 seconds.
		if(levelName != null && levelName != "" && levelName != Application.loadedLevelName)
		{
			StartCoroutine(loadScene());
		}
	}

	IEnumerator loadScene()
	{
		yield return new WaitForSeconds(0.6f);
		
		Application.LoadLevel (levelName);

	}


}
