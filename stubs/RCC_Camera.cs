// Stand-in for Realistic Car Controller's camera: only the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
	public Transform playerCar;
}
