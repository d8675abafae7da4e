/*
 * Turns this object while the left mouse button is held. It adds mouse movement to yaw and pitch
 * and eases toward that orientation each frame. The angles and rotations are static, so every
 * MouseLook shares them. Start copies the position of a PreloadCamera object, if one exists, and
 * disables it.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public static float rotationX = 0F;
	public static float rotationY = 0F;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	private float mouseSpeed = 1.0f;
	public static Quaternion originalRotation;
	public static Quaternion xQuaternion;
	public static Quaternion yQuaternion;
	
	public static bool freecam = false;
	
	public static bool FreeCamera = false;
	
	public static bool setupEnabled = true;

	void Start ()
	{
		// Make the rigid body not change rotation
		GameObject preloadCamera = GameObject.Find("PreloadCamera");

		if (rigidbody)
			rigidbody.freezeRotation = true;
			
		if(preloadCamera != null) {
			transform.position = preloadCamera.transform.position;
			preloadCamera.active = false;
		}
		originalRotation = transform.rotation;
	}
	
	/// <summary>
	/// Multiplies all drag rotation; 1 leaves the sensitivities unchanged.
	/// </summary>
	void MouseSpeed(float inSpeed) {
		mouseSpeed = inSpeed;
	}
	
	void Update ()
	{
		if(Input.GetMouseButton(0)) {
			rotationX += Input.GetAxis("Mouse X") * sensitivityX * mouseSpeed;
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY * mouseSpeed;
			// Only pitch is clamped, between -60 and 60 by default.
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
		}
		
		xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
		yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

		// Each frame covers 30% of the remaining angle toward the target, measured from the
		// rotation saved in Start, so the rate depends on frame rate.
		transform.localRotation = Quaternion.Slerp(transform.localRotation, originalRotation * xQuaternion * yQuaternion, 0.3f);
	}
}
