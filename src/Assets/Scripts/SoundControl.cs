using UnityEngine;

public class SoundControl : MonoBehaviour {

	// Use this for initialization
	void Start () {	

		if (!sound)
										
			AudioListener.volume = 0;

		else 
			
			AudioListener.volume = 1;
}

	static public bool sound = true;
}
