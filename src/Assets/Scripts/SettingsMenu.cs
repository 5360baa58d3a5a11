/*
 * Runs settings page 6: sound on or off, tilt or touch controls, opening the delete-save prompt,
 * and back to page 0. Update takes keyboard and stick input only while the SaveDeleteMenu prompt
 * is hidden, so the prompt takes over input while it is shown. OnGUI draws matching buttons whose
 * control names follow menuOptions. Each toggle writes its value to PlayerPrefs at once, because
 * MenuCode copies the stored values back into the static flags on every main-menu frame.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour {

		public GUISkin myGUI;
		public int width;
		public int height;
		public int selected;
		static public int menuPage;
		/// <summary>
		/// This is the same capped timer as in ModeMenu: a keyboard select needs more than 0.2
		/// seconds on this page, which blocks the press that opened the page from the main menu.
		/// </summary>
		public float delayTimer;

		static public string[] menuOptions = new string[4];
		
		// Update is called once per frame
		void Update () {

				if (MenuCode.menuPage == 6 && SaveDeleteMenu.appear == false)
						
						{

								if(delayTimer < 0.25f)
										delayTimer += Time.deltaTime;

				if (Input.GetButton("MenuUp") && !IsInvoking("MenuUp") || Input.GetAxisRaw("Menu") < -0.9f && !IsInvoking("MenuUp"))
						{
						
						if (selected == 0)
								selected = (menuOptions.Length-1);
						else
								selected --;
						Invoke("MenuUp",0.2f);

						}

								if (Input.GetButton("MenuDown") && !IsInvoking("MenuDown") || Input.GetAxisRaw("Menu") > 0.9f && !IsInvoking("MenuDown") )				
						{
				 	
								if (selected == (menuOptions.Length  -1))
									selected = 0;
								else
									selected += 1;
								Invoke("MenuDown", 0.2f);

						}



						if (Input.GetButtonDown("MenuSelect") && delayTimer > 0.2f)					
								{

										delayTimer = 0;
								
										
										//SOUND
									if(selected == 0)
									//	SETUP TOGGLE
			{

				if (SoundControl.sound)
					
					SoundControl.sound = false;

				else
					
					SoundControl.sound = true;
				// Stored as 1 or 0, the values MenuCode maps back to true and false.
				PlayerPrefs.SetInt("Sound", SoundControl.sound ? 1 : 0);
				PlayerPrefs.Save();
				
			}


				if(selected == 1)
						{
						
				if (FPSInputController.controlScheme)

						FPSInputController.controlScheme = false;

				else
					
						FPSInputController.controlScheme = true;
				PlayerPrefs.SetInt("Controls", FPSInputController.controlScheme ? 1 : 0);
				PlayerPrefs.Save();
								
						}
						
					// delayTimer was reset just above and does not grow while the prompt is shown,
					// so on return this page waits another 0.2 seconds before accepting a select.
					if(selected == 2)
					
				 			SaveDeleteMenu.appear = true;

				if(selected == 3)
						
						{

						// Back resets the selection to Sound; Escape below returns without
						// resetting it.
						MenuCode.menuPage = 0;

						selected = 0;
						}
								
					}

								//EXIT	
								if (Input.GetKeyDown (KeyCode.Escape))
									{

											delayTimer = 0;

											MenuCode.menuPage = 0;



									}
								
						}
				
		}
		
		void Main ()
		{
				menuOptions[0] = "Sound";
				menuOptions[1] = "Control";
				menuOptions[2] = "Save";
				menuOptions[3] = "Back";
				
				

		}
		
		
		
		void OnGUI () {
				if(MenuCode .menuPage == 6)
						{
								width = Screen.width;
								height = Screen.height;
						
								GUI.skin = myGUI;
								GUI.skin.button.fontSize = Screen.width/50;
								GUI.skin.label.fontSize = Screen.width/20;
								GUI.Label (new Rect ((width/10), 0, width, height), "SETTINGS");
								
								// The name is set once before the branch, so it goes to whichever
								// of the two sound buttons is drawn. The same holds for Control
								// below.
								GUI.SetNextControlName("Sound");
								if (SoundControl.sound == true)
									
									
									
								{
										
										if (GUI.Button(new Rect(0, (height /10) *2, width/5, height/10), "SOUND: ON"))
											
											{
												SoundControl.sound = false;
												PlayerPrefs.SetInt("Sound", 0);
												PlayerPrefs.Save();
												
											}
									
								}				
								else
								{
										if (GUI.Button(new Rect(0, (height /10) *2, width/5, height/10), "SOUND: OFF"))
											
											{
												SoundControl.sound = true;
												PlayerPrefs.SetInt("Sound", 1);
												PlayerPrefs.Save();
												
											}
								}
								//CONTROL SETTING
								GUI.SetNextControlName("Control");
								if (FPSInputController.controlScheme)
									
									
									
								{
									
									
									
									
									if (GUI.Button(new Rect(0, height/10*3.5f, width/3, height/10), "CONTROLS: TILT"))
											
											{
												FPSInputController.controlScheme = false;
												PlayerPrefs.SetInt("Controls", 0);
												PlayerPrefs.Save();
												
												
												
											}
									
								}
								
								else
									
								{			
									
									
									if (GUI.Button(new Rect(0, height/10*3.5f, width/3, height/10), "CONTROLS: TOUCH"))
										
										{
											FPSInputController.controlScheme = true;
											PlayerPrefs.SetInt("Controls", 1);
											PlayerPrefs.Save();
											
											
											
										}
									
								}
								//SAVE MENU
								GUI.SetNextControlName("Save");
								if(GUI.Button(new Rect(0, height /10 *5, width/5, height/10), "DELETE SAVE"))
									SaveDeleteMenu.appear = true;

								// BACK TO MENU
								GUI.SetNextControlName ("Back");
								if (GUI.Button (new Rect (0, height/10*9, width/10, height/10), "BACK"))
								{
										MenuCode.menuPage = 0;
										delayTimer = 0;
								}




								// The menuOptions strings equal the control names set above, so
								// this highlights the entry that Update has selected.
								GUI.FocusControl(menuOptions[selected]);


								

						}
				

				
		}
}
