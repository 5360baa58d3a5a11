/*
 * At start, spawns 99 rings named "Ring" every 50 units from y 4950 down to y 50. Each ring gets a
 * random integer x and z from -25 to 25.
 */
using System;
using UnityEngine;

[Serializable]
public class RingCreateDistance : MonoBehaviour
{
	public GameObject ring;
	
	public virtual void Start () {
		for(int i=0;i<99;i++)
		{
			GameObject newRing = (GameObject)Instantiate(ring, new Vector3(UnityEngine.Random.Range(-25,26), 4950-(i*50), UnityEngine.Random.Range(-25,26)), Quaternion.identity);
			newRing.name = "Ring";
		}
	}

    public virtual void Main () {
	}
}
