// Stand-in for the car-controller asset (RCC), which no registry serves: the components and
// members that the game sets. Nothing drives; the engine only starts and stops.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true, runEngineAtAwake = true, engineRunning;
	public bool useAccelerometerForSteer, steeringWheelControl;

	public void KillOrStartEngine ()
	{
		engineRunning = !engineRunning;
	}
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public float distance, height;
}

public class RCCCarCameraConfig : MonoBehaviour
{
	public float distance, height;
}
