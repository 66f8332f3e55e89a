// A stand-in for the RCC car controller's settings, not RCC: the two steering flags that
// UiManager.control_buton sets. No car is driven here.
public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public bool useAccelerometerForSteering, useSteeringWheelForSteering;
}
