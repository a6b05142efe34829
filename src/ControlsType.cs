/// <summary>
/// Names one of two control schemes, Simple or Accelerometer.
/// </summary>
public enum ControlsType
{
    Simple,
    Accelerometer
}
