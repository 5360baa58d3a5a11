/*
 * Shows the credits page while MenuCode.menuPage is 5 and returns to page 0 on Back, on Escape, or
 * on MenuSelect once delayTimer has passed 0.2 seconds. Update handles the keys and OnGUI draws
 * the labels and the button.
 */
using System;
using UnityEngine;

[Serializable]
public class CreditsMenu : MonoBehaviour
{
	public GUISkin myGUI;
	public int width;
	public int height;
	public float delayTimer;
	
	public virtual void Update () {
		if(MenuCode.menuPage==5)
		{
			// Counting stops above 0.25. This gates MenuSelect so that a quick press does not
			// close the page at once.
			if(delayTimer < 0.25)
				delayTimer+= Time.deltaTime;
			
			if(Input.GetButtonDown("MenuSelect")&&delayTimer>0.2f)
			{
				MenuCode.menuPage = 0;
				delayTimer = 0;
			}
			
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
		
		if(MenuCode.menuPage==5)
		{
			GUI.skin.button.fontSize = Screen.width/50;
			GUI.skin.label.fontSize = Screen.width/20;
			GUI.Label(new Rect(width/10,0, width, height/5), "CREDITS");
			// Smaller font for the body lines after the large title.
			GUI.skin.label.fontSize = Screen.width/50;
			GUI.Label(new Rect(0,height/10*2f, width/2, height/10), "MADE BY JORDAN WEST");
			GUI.Label(new Rect(0,height/10*3.5f, width, height/10), "MUSIC CREATED BY NIGHTBROOKAUDIO");
			GUI.Label(new Rect(0,height/10*5f, width, height/10), "MUSIC CAN BE FOUND AT http://www.music.example");
			GUI.Label(new Rect(0,height/10*6.5f, width, height/10), "ORIGINALLY MADE IN TWO DAYS FOR THE LONDON GAME JAM");
			
			GUI.SetNextControlName("Back");
			// This page makes no FocusControl call, so nothing forces focus onto Back.
			if(GUI.Button(new Rect(0,height/10*9,width/10,height/10), "Back"))
			{
				MenuCode.menuPage = 0;
				delayTimer = 0;
			}
		}
	}

    public virtual void Main () {
	}
}
