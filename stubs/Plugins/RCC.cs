// Stand-ins for the vehicle-physics package's components the game uses: behaviours with only the
// members it calls. The vehicle physics is not rebuilt; the host sets the speed.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCCCamManager : MonoBehaviour
{
}

public class RCCCarCameraConfig : MonoBehaviour
{
}

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
}
