/*
 * On Start, enables one of two camera objects by screen width over height: 1920x1080 gives 1.78
 * and picks CameraHD, while 1024x768 gives 1.33 and picks CameraTablet; exactly 1.6 counts as HD.
 */
using UnityEngine;

public class CheckAspectRatio : MonoBehaviour 
{
    public GameObject CameraHD;
    public GameObject CameraTablet;
    float aspectRatio;
    // Use this for initialization 
	void Start ()
    {
        aspectRatio = (float)Screen.width / Screen.height;
        if (aspectRatio >= 1.6)
        {
            CameraHD.SetActive(true);
            CameraTablet.SetActive(false);
        }
        else
        {
            CameraHD.SetActive(false);
            CameraTablet.SetActive(true);
        }
	
	}
	

}
