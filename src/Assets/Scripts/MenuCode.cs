/*
 * Runs main-menu page 0 and owns the static page number that the other menu scripts read to decide
 * whether to take input or draw. Awake starts the Google Play Games sign-in. Update applies the
 * saved sound and control settings, steps a wrapping keyboard or stick selection over six entries
 * and opens the chosen page. OnGUI draws clickable buttons that set the same page numbers or flip
 * settings. The settings are stored in PlayerPrefs under "Sound" and "Controls" and copied into
 * static flags on SoundControl and FPSInputController.
 */
using UnityEngine;
using GooglePlayGames;

public class MenuCode : MonoBehaviour {

	public GUISkin myGUI;
	public int width;
	public int height;
		static public int menuStatus;
	public int selected;
	/// <summary>
	/// Static, so the mode, stats, settings and delete-save scripts all read and set this one
	/// value; writing a new number is how one page hands control to another.
	/// </summary>
	static public int menuPage;
		//0 - MAIN PAGE
		//1 - MODE PAGE
		//3 - Stat Page
		//4 - Help Page
		//5 - Credits Page
		//6 - Settings Page

		// makes the player logged in
		static public bool gameStart = false;



		static public string[] menuOptions = new string[6];

		void Awake()
        {
      						
				PlayGamesPlatform.DebugLogEnabled = true;
				PlayGamesPlatform.Activate();

				// auto logs player into google spurce when game is opened
				if (gameStart == false)
			        {
					// gameStart is static, so it survives scene loads and coming back to this
					// scene does not start sign-in again. It is set as soon as the request is
					// made, not in the callback, so after a failed sign-in the only retry is the
					// LOG-IN button in OnGUI.
					Social.localUser.Authenticate((bool success) => {
							if (success)
								Debug.Log("Authentication successful");
							else
								Debug.Log("Authentication failed");
							});
						gameStart = true;
				 }

		}    
       
	void Update () 
		{
						// All of Update is limited to page 0. The stored settings are copied into
						// the static flags on every frame, and a missing key reads as 0, so with
						// nothing saved both flags become false. A change made elsewhere must also
						// be written to PlayerPrefs, or this block undoes it on the next page-0
						// frame.
						if (menuPage == 0)
							{
							// SETS SCHEMES
							if (PlayerPrefs.GetInt ("Controls") == 1)

									FPSInputController.controlScheme = true;


							else if (PlayerPrefs.GetInt ("Controls") == 0)

									FPSInputController.controlScheme = false;

							if (PlayerPrefs.GetInt ("Sound") == 1)

									SoundControl.sound = true;

							else if (PlayerPrefs.GetInt ("Sound") == 0)

									SoundControl.sound = false;




					// The condition reduces to (button, or stick past -0.9) and no pending MenuUp
					// invoke. The Invoke below works as a cooldown: while it is pending IsInvoking
					// is true, so a held input steps once per 0.2 seconds. From 0 the selection
					// wraps to 5.
					if (Input.GetButton ("MenuUp") && !IsInvoking ("MenuUp") || Input.GetAxisRaw ("Menu") < -0.9f && !IsInvoking ("MenuUp")) 
	
				{
							
					if (selected == 0)
					selected = (menuOptions.Length - 1);
							else
					selected--;
				Invoke ("MenuUp", 0.2f);
				}
							if (Input.GetButton ("MenuDown") && !IsInvoking ("MenuDown") || Input.GetAxisRaw ("Menu") > 0.9f && !IsInvoking ("MenuDown")) 				
			{
		  
							if (selected == (menuOptions.Length - 1))
					selected = 0;
							else
	     			selected += 1;
				Invoke ("MenuDown", 0.2f);
			}
		

				 if (Input.GetButtonDown ("MenuSelect")) 						

						 //Select Correct Menu Option
						{

			
							// Each entry opens page selected + 1, so entry 2 opens stats page 3.
							// GetButtonDown is true for one frame per press, so one press changes
							// the page once.
							if (selected == 0)

										menuPage = 1; //MODE PAGE



							 if (selected == 1)

										menuPage = 2;



							if (selected == 2)

										menuPage = 3; //STATS PAGE



								if (selected == 3)

										menuPage = 4; //HELP PAGE



								if (selected == 4)

										menuPage = 5; // CREDITS PAGE



								if (selected == 5)

										menuPage = 6; //SETTINGS PAGE

		}
				//EXIT GAME
	
					if (Input.GetKeyDown (KeyCode.Escape))
						Application.Quit ();			
			}
}

     	void OnGUI ()
	{

						// Sizes are read from the screen on every call, so the layout follows
						// resolution changes. On a screen 1920 wide the button font is 38 and the
						// title font is 192.
						if (menuPage == 0) 
							{
								width = Screen.width;
								height = Screen.height;
									
								GUI.skin = myGUI;
						
								//TITLE OF GAME
								GUI.skin.button.fontSize = Screen.width / 50;
								GUI.skin.label.fontSize = Screen.width / 10;
								GUI.Label (new Rect ((width / 10), 0, width, height), "CYBER DROP");

								//TITLE DIVIDER LABELS
								GUI.skin.label.fontSize = Screen.width / 100;
								// height / 10 is integer division done before the float multiply:
								// a screen 1080 high gives 108 * 2.5 = 270.
								GUI.Label (new Rect ((width / 3), height / 10 * 2.5f, width, height), "DEPTH          PERCEPTION             DANGER");
		

						//PLAY BUTTON
						GUI.SetNextControlName ("Play");
						if (GUI.Button (new Rect (0, (height / 10) *3, width / 5, height / 10), "PLAY"))
					menuPage = 1;
	
						//CREDITS BUTTON
						GUI.SetNextControlName ("Credits");
						if (GUI.Button (new Rect (0, height / 10 * 9, width / 5, height / 10), "CREDITS"))

										menuPage = 5;

						//SETTINGS BUTTON
						GUI.SetNextControlName ("Settings");

		// LOG-IN BUTTON

						if (!Social.localUser.authenticated)

								{
								if (GUI.Button(new Rect(0, height / 10*6, width / 5, height / 10), "LOG-IN"))

									Social.localUser.Authenticate((bool success) => {
									if (success)
									Debug.Log("Authentication successful");
									else
									Debug.Log("Authentication failed");
							});
								}
						else
								{
								//ACHIEVEMENT BUTTON
								GUI.SetNextControlName("Achievements");

									if (GUI.Button(new Rect(0, height / 10*5, width / 4.5f, height / 10), "ACHIEVEMENTS"))

										Social.ShowAchievementsUI();

						

						// LEADERBOARD BUTTON

									if (GUI.Button(new Rect(0, height / 10*7, width / 4, height / 10), "LEADERBOARDS"))

										Social.ShowLeaderboardUI();
								}

						//SOUND SETTING

						if (SoundControl.sound == true)
						{

							// The pref is written and saved together with the flag because Update
							// copies the pref back on every page-0 frame; changing only the flag
							// would last one frame.
							if (GUI.Button(new Rect((width /2), height /10 * 4.5f, width / 5, height / 10), "SOUND: ON"))

									{
										SoundControl.sound = false;

										PlayerPrefs.SetInt("Sound", 0);
										
										PlayerPrefs.Save();
										
						}

						}				
							 else
									{
									if (GUI.Button(new Rect((width /2), height /10 * 4.5f, width / 5, height / 10), "SOUND: OFF"))
									
										{
										SoundControl.sound = true;

										PlayerPrefs.SetInt("Sound", 1);
										
										PlayerPrefs.Save();

									}
							  	 }


						//CONTROL SETTING
						GUI.skin.label.fontSize = Screen.width / 50;

				if (FPSInputController.controlScheme)


						{				

						GUI.Label (new Rect((width /2), height /10 * 7.5f, width / 2, height / 4), "TILT CONTROLS: TILT THE DEVICE IN THE DIRECTION YOU WISH TO MOVE");
							
									if (GUI.Button(new Rect((width /2), height /10 * 6.5f, width / 3, height / 10), "CONTROLS: TILT"))
									
										{
											FPSInputController.controlScheme = false;

										PlayerPrefs.SetInt("Controls", 0);
										
										PlayerPrefs.Save();

									}

						}

					else
							
						{			
						GUI.Label (new Rect((width /2), height /10 * 7.5f, width / 2, height / 4), "TOUCH CONTROLS: TOUCH THE DIRECTION YOU WISH TO MOVE");

						if (GUI.Button(new Rect((width /2), height /10 * 6.5f, width / 3, height / 10), "CONTROLS: TOUCH"))
						
							{
								FPSInputController.controlScheme = true;

										PlayerPrefs.SetInt("Controls", 1);
										
										PlayerPrefs.Save();

						}

								}


						GUI.skin.label.fontSize = Screen.width / 40;


		}

}

	void Main ()
	{
	menuOptions[0] = "Play";
	menuOptions[1] = "Achievements";
	menuOptions[2] = "Stats";
	menuOptions[3] = "Help";
	menuOptions[4] = "Credits";
	menuOptions[5] = "Settings";

	}

}
