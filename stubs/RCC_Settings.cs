// Stand-in for Realistic Car Controller's settings: only the steering modes.
public class RCC_Settings {
	public static RCC_Settings Instance = new RCC_Settings ();
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
