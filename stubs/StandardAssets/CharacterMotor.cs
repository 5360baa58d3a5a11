// Stands in for CharacterMotor, the script of Unity's Standard Assets that no registry serves, written from its
// callers: RingHit raises the movement's speeds and FPSInputController sets inputMoveDirection. Each FixedUpdate
// it moves its object, and its object's behaviours are told of each trigger that the move entered.
using System;
using UnityEngine;

public class CharacterMotor : MonoBehaviour {

	public class Movement {
		public float maxForwardSpeed;
		public float maxSidewaysSpeed;
		public float maxBackwardsSpeed;
		public float maxAirAcceleration;
		public float maxFallSpeed;
		public float gravity;
	}

	public Movement movement = new Movement();

	// x sideways, z forward (positive) or backwards, each from -1 to 1
	public Vector3 inputMoveDirection;

	Vector3 velocity;

	void FixedUpdate () {
		float time = Time.deltaTime;
		float change = movement.maxAirAcceleration * time;
		float sideways = Math.Clamp(inputMoveDirection.x, -1, 1) * movement.maxSidewaysSpeed;
		float forward = Math.Clamp(inputMoveDirection.z, -1, 1) * (inputMoveDirection.z > 0 ? movement.maxForwardSpeed : movement.maxBackwardsSpeed);
		velocity = new Vector3(Toward(velocity.x, sideways, change), Math.Max(velocity.y - movement.gravity * time, -movement.maxFallSpeed), Toward(velocity.z, forward, change));
		Vector3 from = transform.position;
		transform.position = from + velocity * time;
		Collider.Sweep(gameObject, from, transform.position);
	}

	static float Toward (float speed, float target, float change) {
		return speed < target ? Math.Min(speed + change, target) : Math.Max(speed - change, target);
	}
}
