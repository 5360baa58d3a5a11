using UnityEngine;

public class SoundControl : MonoBehaviour {

	// Applies the sound setting every frame, so a toggle takes effect at once
	void Update () {	

		if (!sound)
										
			AudioListener.volume = 0;

		else 
			
			AudioListener.volume = 1;
}

	/// <summary>
	/// Static, so it holds across scenes. It starts on until a stored value is applied.
	/// </summary>
	static public bool sound = true;
}
