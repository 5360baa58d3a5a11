/*
 * At start, places this object at height 5000 with a random integer x and z from -25 to 25.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomStart : MonoBehaviour
{
	public virtual void Start () {
		transform.position = new Vector3(UnityEngine.Random.Range(-25,26),5000,UnityEngine.Random.Range(-25,26));
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void Main () {
	}
}
