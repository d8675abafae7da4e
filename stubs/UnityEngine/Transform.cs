// Stand-in for Unity's engine (not Unity): position, rotation, scale and the hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
	internal Transform parentTransform;
	internal List<Transform> children = new List<Transform>();

	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	public Vector3 position
	{
		// Non-uniform scale above a rotated parent gives no shear here, unlike Unity's matrices.
		get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
		set { localPosition = parent == null ? value : divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
	}

	public Quaternion rotation
	{
		get { return parent == null ? localRotation : parent.rotation * localRotation; }
		set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
	}

	public Vector3 eulerAngles
	{
		get { return rotation.eulerAngles; }
		set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
	}

	public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

	/// <summary>Setting it keeps the world position, rotation and scale.</summary>
	public Transform parent
	{
		get { return parentTransform; }
		set
		{
			Vector3 p = position;
			Quaternion r = rotation;
			Vector3 s = lossyScale;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = p;
			rotation = r;
			localScale = value == null ? s : divide(s, value.lossyScale);
		}
	}

	static Vector3 divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }

	/// <summary>Along the object's own axes.</summary>
	public void Translate(Vector3 translation) { position += rotation * translation; }

	public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

	/// <summary>
	/// Walks a copy of the children, so reparenting one mid-loop skips none, unlike Unity.
	/// </summary>
	public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
}
