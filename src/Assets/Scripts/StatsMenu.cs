/*
 * Shows page 3, the best result for each of the four modes read from PlayerPrefs, and a Back
 * button. A select press or Escape returns to page 0. The same capped delay timer as the other
 * menus keeps the press that opened the page from closing it.
 */
using UnityEngine;

public class StatsMenu : MonoBehaviour {

	public GUISkin myGUI;
	public int width;
	public int height;
	public float delayTimer;

	// Update is called once per frame

	void Update () {

		if (MenuCode.menuPage == 3) {

						if(delayTimer < 0.25f)
								delayTimer += Time.deltaTime;

						if (Input.GetButtonDown ("MenuSelect") && delayTimer > 0.2f)					
						
								{
							
									delayTimer = 0;

									MenuCode.menuPage = 0;
								
								
								}
								
								//EXIT	
								if (Input.GetKeyDown (KeyCode.Escape))
								{
										
										delayTimer = 0;
									
					MenuCode.menuPage = 0;
							
										
										
								}
					

			}
		
	}

	
	void OnGUI () {


		// These lines run on every page; only the drawing below is limited to page 3.
		width = Screen.width;
		height = Screen.height;
		
		GUI.skin = myGUI;
		
		if (MenuCode.menuPage == 3) {
		GUI.skin.button.fontSize = Screen.width/50;

		GUI.skin.label.fontSize = Screen.width/20;
		GUI.Label (new Rect ((width/10), 0, width, height/5), "STATS");
		
		// Each record key is the local user's id followed by a fixed suffix, so a different id
		// reads different records. A missing key reads as 0 and shows as 0 SECONDS or 0 METRES.
		GUI.skin.label.fontSize = Screen.width/50;

		//THE RECORDS
				GUI.Label (new Rect (0, height/10 * 2, width, height /5), "SHORT RACE RECORD: " + PlayerPrefs.GetFloat(Social.localUser.id + " Best Time") + " SECONDS");
		
		//THE RECORDS
				GUI.Label (new Rect (0, height/10 * 3.5f, width, height /5), "LONG RACE RECORD: " + PlayerPrefs.GetFloat(Social.localUser.id + " Best Time Long")+ " SECONDS");
		

				//THE RECORDS
				GUI.Label (new Rect (0, height/10 * 5, width, height /5), "60 SECOND SPRINT RECORD: " + PlayerPrefs.GetFloat(Social.localUser.id + " 60 Seconds Best")+ " METRES");

				//THE RECORDS
				GUI.Label (new Rect (0, height/10 * 6.5f, width, height /5), "CHECKPOINT RECORD: " + PlayerPrefs.GetFloat(Social.localUser.id + " Checkpoint Best")+ " METRES");

		GUI.SetNextControlName("Back");
		if (GUI.Button(new Rect(0, height/10*9, width/10, height/10), "BACK"))
		{
			MenuCode.menuPage = 0;
						
						delayTimer = 0;

						}

		}

}

}
