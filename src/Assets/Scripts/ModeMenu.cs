/*
 * Runs the mode-select page whenever MenuCode.menuPage is 1, where the player picks one of four
 * game scenes or goes back to page 0. Update moves a wrapping selection over five entries, with
 * the same 0.2-second cooldown as the main menu, and loads the chosen scene by name. OnGUI draws
 * buttons that load the same scenes when clicked.
 */
using UnityEngine;

public class ModeMenu : MonoBehaviour {

	public GUISkin myGUI;
	public int width;
	public int height;
	public int selected;
	/// <summary>
	/// Holds the time spent on this page, capped just past 0.25 seconds. A keyboard select counts
	/// only once it is above 0.2, and each keyboard select, Escape and Back resets it to 0.
	/// </summary>
	public float delayTimer;

	static public int menuPage;

	static public string[] menuOptions = new string[5];

	void Update () {

		if (MenuCode.menuPage == 1)

			{
			//uses time because the touching version would instantly flip into a mode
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
			
			// The press that opened this page from the main menu can arrive here in the same
			// frame. delayTimer is then near 0, so that press does not also pick a mode. At 60
			// frames per second the first select is accepted after about 13 frames.
			if (Input.GetButtonDown("MenuSelect") && delayTimer > 0.2f)					
						
				{

							delayTimer = 0;
					
						if (selected == 0)
				Application.LoadLevel("GridFall");
						
						if (selected == 1)   
				Application.LoadLevel("GridFallLong");

						if (selected == 2)
				Application.LoadLevel("60Seconds");

						if (selected == 3)
				Application.LoadLevel("Checkpoint");

						if (selected == 4)
					{
						// Back resets the selection, so the next visit starts on Short Race.
						MenuCode.menuPage = 0;
						selected = 0;
					}
				
			}

					//EXIT	
				if (Input.GetKeyDown (KeyCode.Escape))
					{

						delayTimer = 0;

						// Escape leaves selected as it was, unlike the Back entry.
						MenuCode.menuPage = 0;



				}
			
		}
	
	}

	void Main ()
	{
		menuOptions[0] = "Short Race";
		menuOptions[1] = "Long Race";
		menuOptions[2] = "60Seconds";
		menuOptions[3] = "Checkpoint";
		menuOptions[4] = "Back";

	}

	
	void OnGUI () {

		
		
		if (MenuCode.menuPage == 1)
			{
			width = Screen.width;
						height = Screen.height;
								

						GUI.skin = myGUI;
						GUI.skin.button.fontSize = Screen.width/50;
						GUI.skin.label.fontSize = Screen.width/20;
						GUI.Label (new Rect ((width/10), 0, width, height), "MODE SELECT");

						GUI.skin.label.fontSize = Screen.width/60;
						
						//MODE ONE
						GUI.SetNextControlName ("Short Race");
						// A mouse or touch click loads at once, without the delayTimer check that
						// keyboard selection uses.
						if (GUI.Button (new Rect (0, height/10*1.5f, width/5, height/10), "SHORT RACE"))
				Application.LoadLevel("GridFall");
						

						//MODE TWO
						GUI.SetNextControlName ("Long Race");
						if (GUI.Button (new Rect (0, height/10*3.25f, width/5, height/10), "LONG RACE"))
				Application.LoadLevel("GridFallLong");
						


						//MODE THREE
						GUI.SetNextControlName ("60Seconds");
						if (GUI.Button (new Rect (0, height/10*5, width/3.5f, height/10), "60 SECOND SPRINT"))
				Application.LoadLevel("60Seconds");

						//MODE FOUR
						GUI.SetNextControlName ("Checkpoint");
						if (GUI.Button (new Rect (0, height/10*6.75f, width/5, height/10), "CHECKPOINT"))
				Application.LoadLevel("Checkpoint");


						// BACK TO MENU
						GUI.SetNextControlName ("Back");
						if (GUI.Button (new Rect (0, height/10*9, width/10, height/10), "BACK"))
			{
				MenuCode.menuPage = 0;
				delayTimer = 0;
			}
						
						//MODE ONE EXPLANATION
						GUI.Label (new Rect (0, height/10 * 2.25f, width, height /5), "AIM: REACH THE FINISH AS FAST AS POSSIBLE");
						//MODE TWO EXPLANATION
						GUI.Label (new Rect (0, height/10 * 4, width, height /5), "AIM: REACH THE FINISH AS FAST AS POSSIBLE");
						//MODE THREE EXPLANATION
						GUI.Label (new Rect (0, height/10 * 5.75f, width, height /5), "AIM: TRAVEL AS FAR AS POSSIBLE IN 60 SECONDS");
						//MODE FOUR EXPLANATION
						GUI.Label (new Rect (0, height/10 * 7.5f, width, height /5), "AIM: TRAVEL AS FAR AS POSSIBLE, CHECKPOINTS GIVE EXTRA TIME");

			}

	}
}
