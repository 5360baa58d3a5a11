/*
 * Pauses play by cutting Time.timeScale to 0.0001 and shows three choices: continue, restart the
 * current scene, or load the Menu scene. Pausing is refused once any of the three timer classes
 * reports finished. Each choice, by key or by button, sets timeScale back to 1 before clearing the
 * static isPaused. timeScale is global and carries into the next loaded scene.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour {

	static public bool isPaused;
	public GUISkin myGUI;

	public int width;
	public int height;

	public int selected;

	static public string[] pauseOptions = new string[3];
	
	public void Start ()
{

		width = Screen.width;
		height = Screen.height;
		

}
	
	void Update () {
	
				if (Input.GetButtonDown("Pause") && !isPaused && !GUITimer.finished && !GUITimerCheckpoint.finished && !GUITimerDistance.finished)
						
						{
					
								Time.timeScale = 0.0001f;

								isPaused = true;

								// Each pause starts with Continue selected.
								selected = 0;
					
				}

				if (isPaused)
						{


						if (Input.GetButton("MenuUp") && !IsInvoking("MenuUp") || Input.GetAxisRaw("Menu") < -0.9f && !IsInvoking("MenuUp"))
				{
						
						if (selected == 0)
				selected = (pauseOptions.Length-1);
						else
				selected --;
				// Invoke runs on scaled time, so the cooldown is divided by 10000 to match the
				// slowed clock. 0.2 / 10000 = 0.00002 scaled seconds, which at timeScale 0.0001 is
				// 0.2 real seconds.
				Invoke("MenuUp",0.2f/10000);
				}
						if (Input.GetButton("MenuDown") && !IsInvoking("MenuDown") || Input.GetAxisRaw("Menu") > 0.9f && !IsInvoking("MenuDown") )				
				{
				 	
						if (selected == (pauseOptions.Length  -1))
				selected = 0;
						else
				selected += 1;
				Invoke("MenuDown", 0.2f/10000);
				}

								if (Input.GetButtonDown("MenuSelect")) 
								{
								if (selected == 0) 
												{
								
										Time.timeScale = 1f;
														
														isPaused = false;
												}
						
								if (selected == 1)
										{
														
												  Time.timeScale = 1f;
														
												   isPaused = false;
															
												   // Reloading by index restarts whichever level is
												   // running.
												   Application.LoadLevel(Application.loadedLevel);
										}

								if (selected == 2)
										{
														
												  Time.timeScale = 1f;
														
												   isPaused = false;
															
												   Application.LoadLevel("Menu");
										}
						
								}
								// Escape while paused only sets the menu page; the game stays
								// paused and timeScale is unchanged.
								if (Input.GetKeyDown(KeyCode.Escape))

						
					MenuCode.menuPage = 0;
				
						}

}

	
	void OnGUI () {
	
	width = Screen.width;
	height = Screen.height;
	
	GUI.skin = myGUI;
	
	if (isPaused)
			{

			GUI.skin.button.fontSize = Screen.width/50;

		
			//CONTINUE BUTTON		
			GUI.SetNextControlName("Continue");
			if (GUI.Button(new Rect(0, (height /10) *3, width/5, height/10), "Continue"))
					{
				
						Time.timeScale = 1f;
						
						isPaused = false;
						
				}
			//RESTART BUTTON	
			GUI.SetNextControlName("Restart");
			if (GUI.Button(new Rect(0, height/10*4.5f, width/5, height/10), "Restart"))
					{
						
						Time.timeScale = 1f;
						
						isPaused = false;
						
						Application.LoadLevel(Application.loadedLevel);
						

						
				}

			//MENU BUTTON
			GUI.SetNextControlName("Main Menu");
			if (GUI.Button(new Rect(0, height / 10*6, width/5, height/10), "Main Menu"))
					{
						
						Time.timeScale = 1f;
						
						isPaused = false;
						
						Application.LoadLevel("Menu");

						
				}

			// Highlights the button whose control name matches the selected entry. The names given
			// to SetNextControlName above equal the pauseOptions strings.
			GUI.FocusControl(pauseOptions[selected]);
					

	}

}


	void Main ()
		{
		pauseOptions[0] = "Continue";
		pauseOptions[1] = "Restart";
		pauseOptions[2] = "Main Menu";


		}
}
