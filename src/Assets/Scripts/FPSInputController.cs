using UnityEngine;

public class FPSInputController : MonoBehaviour {

	// true - TILT, false - TOUCH
	static public bool controlScheme;

	CharacterMotor motor;

	void Awake () {
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}

	// Moves the way the device tilts, or toward the touched point from the screen's centre
	void Update () {
		// Tilt is not normalized, so a steeper tilt moves faster; a touch gives unit length
		// however far from centre.
		if (controlScheme)
			motor.inputMoveDirection = new Vector3(Input.acceleration.x, 0, Input.acceleration.y);
		else if (Input.GetMouseButton(0))
			motor.inputMoveDirection = new Vector3(Input.mousePosition.x - Screen.width / 2, 0, Input.mousePosition.y - Screen.height / 2).normalized;
		else
			motor.inputMoveDirection = Vector3.zero;
	}
}
