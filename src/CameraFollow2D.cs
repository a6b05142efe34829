/*
 * Each LateUpdate optionally faces the target, then moves the camera to a fixed offset from it;
 * with the defaults, a target at (10,0,0) puts the camera at (8,1,-3).
 */
using UnityEngine;

public class CameraFollow2D : MonoBehaviour
{
	#region Public Variables
	// The transform the camera follows
	public Transform target;
	public bool lookAtTarget;
	public float height = 1.0f;
	public float distance = 3.0f;
	public float horizontalOffset = -2.0f;
	#endregion
	
	void Start () 
    {
   
	}
	
	void LateUpdate ()
    {
		
		if (lookAtTarget)
			transform.LookAt (target);
		
		transform.position = new Vector3 (target.position.x + horizontalOffset, target.position.y + height, target.position.z - distance);
	}
}
