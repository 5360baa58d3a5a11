/*
 * Measures the player's downward speed in each physics step and reacts to trigger contacts. A
 * "Ring" raises five CharacterMotor limits by 10%, and "Floor" marks the run finished.
 */
using System;
using UnityEngine;

[Serializable]
public class RingHit : MonoBehaviour
{
	public static bool finished;
	public GameObject player;
	public static int ringHit;
	public float oldPosition = 5000;
	public float newPosition = 5000;
	public static int velocity;
	public static object winner;
	
	public virtual void Start () {
		finished = false;
	}

    public virtual void FixedUpdate () {
       oldPosition = newPosition; 	
			newPosition = float.Parse(player.transform.position.y.ToString("f3"));
			// Falling gives a positive value. For example, a 0.2 unit drop over a 0.02 second step
			// gives 10.
			velocity = (int)((oldPosition - newPosition) / Time.deltaTime);
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.name=="Ring")
		{
			CharacterMotor motor = (CharacterMotor)player.GetComponent(typeof(CharacterMotor));
			ringHit+=1;
			// The increases compound, so three rings give a factor of 1.331.
			motor.movement.maxForwardSpeed *= 1.1f;
			motor.movement.maxSidewaysSpeed *= 1.1f;
			motor.movement.maxBackwardsSpeed *= 1.1f;
			motor.movement.maxAirAcceleration *= 1.1f;
			motor.movement.maxFallSpeed *= 1.1f;
			// Destroys the ring's collider so that ring cannot trigger again.
			Destroy(other);
		}
		
		if(other.name=="Floor")
		{
			print ("Finished");
			finished = true;
			GUITimer.finished = true;
		}
	}

    public virtual void Main () {
	}
}
