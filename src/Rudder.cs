/*
 * Each frame eases the rudder sprite, at a rate set by smooth, toward minus twice the wheel
 * transform's local yaw, applied about the screen's z axis.
 */
using UnityEngine;

public class Rudder : MonoBehaviour
{
	public UI2DSprite rudder;
    public Transform wheelRotation; 
    public float smooth;

	void Start ()
    {
	    
	}

	void Update () 
    {
        Quaternion target = Quaternion.Euler(0, 0, -2*wheelRotation.localRotation.eulerAngles.y);
        rudder.transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime*smooth);
	}
}
