using UnityEngine;
// This class drives a virtual axis from an NGUI button. A second button with
// the same axis name is treated as its pair, and the axis returns to the
// centre between the two buttons' values when released.

public class AxisTouchButtonNGUI : MonoBehaviour
{
	// designates which button this one is paired with
	private AxisTouchButtonNGUI pairedWith;

	private Rect rect;


	private CrossPlatformInput.VirtualAxis axis;	// A reference to the virtual axis as it is in the cross platform input.
	public bool pressed;
	private bool pressedThisFrame;
	private float axisCentre;

	public string axisName = "Horizontal";	// The name given to the Virtual Axis for this button:
	public float axisValue = 1;				// The value the axis should take when the button is pressed:
	public float responseSpeed = 3;			// The speed with which the axis should move towards its target value:
	public float returnToCentreSpeed = 3;		// The speed with which the axis should return to centre when released:

	// Use this for initialization
	void OnEnable()
	{
		// Reuses an axis already registered under this name, so paired buttons drive one axis.
		// Otherwise a new one is created.
		axis = CrossPlatformInput.VirtualAxisReference(axisName) ?? new CrossPlatformInput.VirtualAxis(axisName);
		
		FindPairedButton();
	}
	
	/// <summary>
	/// If several other buttons share the name, the last one found wins. With none, axisCentre
	/// stays 0.
	/// </summary>
	void FindPairedButton()
	{
		// get all buttons
		var otherAxisButtons = FindObjectsOfType(typeof(AxisTouchButtonNGUI)) as AxisTouchButtonNGUI[];
		
		if (otherAxisButtons != null)
		{
			for (int i = 0; i < otherAxisButtons.Length; i++)
			{
				// the the name matches, but it's not this one, we found a pair...
				if (otherAxisButtons[i].axisName == axisName && otherAxisButtons[i] != this)
				{
					pairedWith = otherAxisButtons[i];
					// The centre is the midpoint of both values, e.g. 1 and -1 give 0.
					axisCentre = (axisValue + otherAxisButtons[i].axisValue)/2;
				}
			}
		}
	}
	

	void OnDisable()
	{
		// when the object is disabled, remove the axis from the cross platform input
		axis.Remove();
	}

	// Update is called once per frame
	void Update()
	{
		// update the axis and record that the button has been pressed this frame
		pressedThisFrame = false;
		// pressedThisFrame is cleared in Update and read in LateUpdate, which runs after every
		// Update, so the axis only returns to centre on frames without a press.
		if (pressed)
		{
			// update the axis value along it's way to it's expected value
			axis.Update(Mathf.MoveTowards(axis.GetValue, axisValue, responseSpeed * Time.deltaTime));
			pressedThisFrame = true;
		}
	}

	void LateUpdate ()
	{
		// release the button...
		if (!pressedThisFrame)
		{
			// if it wasn't pressed this frame...
			// ... the axis value moves towards the centre
			axis.Update(Mathf.MoveTowards(axis.GetValue, axisCentre, returnToCentreSpeed * Time.deltaTime * 0.5f) );
		}
	}

	/// <summary>
	/// NGUI sends true on press and false on release.
	/// </summary>
	private void OnPress(bool isPress)
	{
		pressed = isPress;
	}
	
}
