// Stand-in for the sample assets' car: while its object is active it speeds toward the "Horizontal" virtual axis
// (the pedals' axis) times its top speed, drives along x and picks its gear from the speed.
using System;
using UnityEngine;

public class CarController : MonoBehaviour
{
    public float topSpeed = 30f;
    public float acceleration = 5f;
    public int gears = 5;

    public float CurrentSpeed { get; private set; }
    public int GearNum { get; private set; }

    void Update()
    {
        CrossPlatformInput.VirtualAxis axis = CrossPlatformInput.VirtualAxisReference("Horizontal");
        CurrentSpeed = Mathf.MoveTowards(CurrentSpeed, (axis == null ? 0f : axis.GetValue) * topSpeed, acceleration * Time.deltaTime);
        transform.Translate(new Vector3(CurrentSpeed * Time.deltaTime, 0f, 0f));
        GearNum = Math.Min((int)(Mathf.Abs(CurrentSpeed) / topSpeed * gears), gears - 1);
    }
}
