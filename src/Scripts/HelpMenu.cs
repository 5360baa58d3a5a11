/*
 * Shows the help page while MenuCode.menuPage is 4 and returns to page 0 on Back, on Escape, or on
 * MenuSelect once the page has been open for more than 0.2 seconds. The keys are read in Update,
 * and the text and button are drawn in OnGUI.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpMenu : MonoBehaviour
{
	public GUISkin myGUI;
	public int width;
	public int height;
	public float delayTimer;
	
	public virtual void Update () {
		if(MenuCode.menuPage==4)
		{
			// Time on the page is capped a little above the 0.2 second gate, so MenuSelect needs a
			// short wait.
			if(delayTimer < 0.25)
				delayTimer+= Time.deltaTime;
			
			if(Input.GetButtonDown("MenuSelect")&&delayTimer>0.2f)
			{
				delayTimer = 0;
				MenuCode.menuPage = 0;
			}
			
			// Escape exits without waiting for the delay.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				delayTimer = 0;
				MenuCode.menuPage = 0;
			}
		}
	}
	
	public virtual void OnGUI () {
		width = Screen.width;
		height = Screen.height;
		GUI.skin = myGUI;
		
		if(MenuCode.menuPage==4)
		{
			GUI.skin.button.fontSize = Screen.width/50;
			GUI.skin.label.fontSize = Screen.width/20;
			GUI.Label(new Rect(width/10,0, width, height/5), "HELP");
			GUI.skin.label.fontSize = Screen.width/50;
			// The labels are not written in screen order. Their y multipliers (1.5, 2.75, 4, 5.25,
			// 6.5, 7.75 tenths of the height) put the rings hint first and the mode aims last.
			GUI.Label(new Rect(0,height/10*5.25f, width, height/5), "RACE AIM: REACH THE FINISH AS FAST AS POSSIBLE");
			GUI.Label(new Rect(0,height/10*6.5f, width, height/5), "60 SECOND SPRINT AIM: TRAVEL AS FAR AS POSSIBLE IN 60 SECONDS");
			GUI.Label(new Rect(0,height/10*7.75f, width, height/5), "CHECKPOINT AIM: TRAVEL AS FAR AS POSSIBLE, CHECKPOINTS GIVE EXTRA TIME");
			GUI.Label(new Rect(0,height/10*1.5f, width, height/5), "HIT THE ORANGE RINGS TO GAIN SPEED");
			GUI.Label(new Rect(0,height/10*2.75f, width, height/5), "TILT CONTROLS: TILT THE DEVICE IN THE DIRECTION YOU WISH TO MOVE");
			GUI.Label(new Rect(0,height/10*4f, width, height/5), "TOUCH CONTROLS: TOUCH THE DIRECTION YOU WISH TO MOVE");
			
			GUI.SetNextControlName("Back");
			// The button uses the same exit as the keys and resets the delay.
			if(GUI.Button(new Rect(0,height/10*9,width/10,height/10), "BACK"))
			{
				MenuCode.menuPage = 0;
				delayTimer = 0;
			}
		}
	}

    public virtual void Main () {
	}
}
