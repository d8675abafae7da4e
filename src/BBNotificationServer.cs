using UnityEngine;

public class BBNotificationServer : MonoBehaviour {

	private static BBNotificationServer sharedNotificationInstance;
	public static BBNotificationServer instance {
		get {
			if(sharedNotificationInstance == null) {
				sharedNotificationInstance = FindObjectOfType(typeof(BBNotificationServer)) as BBNotificationServer;
				if (sharedNotificationInstance == null) {
					Debug.Log("Could not locate a BBNotificationServer object. You have to have exactly one BBNotificationServer in the scene.");
				}
			}
			return sharedNotificationInstance;
		}
	}

	/// <summary>
	/// Sends the name as a message to every active object; an object without that method ignores it.
	/// </summary>
	public void postNotification(string name)
	{
		foreach(GameObject go in FindObjectsOfType(typeof(GameObject)))
		{
			go.SendMessage(name, SendMessageOptions.DontRequireReceiver);
		}
	}
}
