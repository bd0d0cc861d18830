/*
 * Each frame, logs how far TargetTransform lies ahead in ReferenceTransform's local space, but
 * only when the target is in front.
 */
using System;
using UnityEngine;

[Serializable]
public class checkrotation : MonoBehaviour
{
	public Transform ReferenceTransform;
	public Transform TargetTransform;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		var dir = ReferenceTransform.InverseTransformPoint(TargetTransform.position);
		if (dir.z > 0)
		{
			Debug.Log("front   =  " + dir.z);
		}
	}
	public virtual void Main()
	{
	}
}
