using System;
using UnityEngine;

//SERVE A CREARE LA CAMERA FISSA
[Serializable]
public class FollowTransform : MonoBehaviour
{
	
	public Transform targetTransform;
	
	public bool faceForward;
	
	private Transform thisTransform;
	
	public FollowTransform ()
	{
	}
	
	public virtual void  Start ()
	{
		thisTransform = transform;
	}
	
	
	/// <summary>
	/// Snaps to the target every frame with no smoothing; targetTransform must be assigned first.
	/// </summary>
	public virtual void  Update ()
	{
		// Follow the target transform's position.
		thisTransform.position = targetTransform.position;
		
		// Optionally set this transform's forward direction to match the target
		// transform's forward direction.
		if (faceForward)
			thisTransform.forward = targetTransform.forward;
	}
}
