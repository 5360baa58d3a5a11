/*
 * Draws the achievements page and hands control back to the main menu page when the player leaves
 * it. Update and OnGUI each act only while the shared static MenuCode.menuPage equals 2, and every
 * exit path sets it to 0. Each of twelve AchievementCheck flags picks a green "Unlocked" or red
 * "Not Unlocked" title row, and a white description is drawn under each row. delayTimer makes a
 * MenuSelect press count only after the page has been open for more than 0.2 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementsMenu : MonoBehaviour
{
	public GUISkin myGUI;
	public int width;
	public int height;
	/// <summary>
	/// Seconds spent on this page. It is reset to 0 on every exit, so the delay starts again on
	/// each visit.
	/// </summary>
	public float delayTimer;
	
	public virtual void Update () {
		if(MenuCode.menuPage==2)
		{
			// Counting stops once the value passes 0.25, so it stays small. At 60 fps it grows by
			// about 0.0167 per frame and passes 0.2 after about 13 frames.
			if(delayTimer < 0.25)
				delayTimer+= Time.deltaTime;
			
			// MenuSelect closes the page only after the delay has run.
			if(Input.GetButtonDown("MenuSelect")&&delayTimer>0.2f)
			{
				delayTimer = 0;
				MenuCode.menuPage = 0;
			}
			
			// Escape closes the page straight away, with no delay check.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				delayTimer = 0;
				MenuCode.menuPage = 0;
			}
		}
	}
	
	/// <summary>
	/// OnGUI runs on every GUI event, even when another page is showing. That is why the size and
	/// skin are stored before the page check.
	/// </summary>
	public virtual void OnGUI () {
		width = Screen.width;
		height = Screen.height;
		GUI.skin = myGUI;
		
		if(MenuCode.menuPage==2)
		{	
			GUI.skin.button.fontSize = Screen.width/50;
			GUI.skin.label.fontSize = Screen.width/20;
			GUI.Label(new Rect(width/10,0, width, height/5), "ACHIEVEMENTS");
			GUI.skin.label.fontSize = Screen.width/75;
			
			// Any nonzero flag counts as unlocked. Rows start at height/20*3 and step by 1.3 units
			// of height/20. With height 1080, height/20 is 54, so the first row is at 162 and the
			// second at 232.2.
			if(AchievementCheck.achievement1!=0)
			{
				// contentColor stays in effect for every later control until it is set again.
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*3, width, height/8), "Falling turtles go faster - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*3, width, height/8), "Falling turtles go faster - Not Unlocked");
			}
			
			if(AchievementCheck.achievement2!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*4.3f, width, height/8), "Gone in 50 seconds - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*4.3f, width, height/8), "Gone in 50 seconds - Not Unlocked");
			}
			
			if(AchievementCheck.achievement3!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*5.6f, width, height/8), "Better luck next time - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*5.6f, width, height/8), "Better luck next time - Not Unlocked");
			}
			
			if(AchievementCheck.achievement4!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*6.9f, width, height/8), "Felix who? - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*6.9f, width, height/8), "Felix who? - Not Unlocked");
			}
			
			if(AchievementCheck.achievement5!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*8.2f, width, height/8), "69 is the time - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*8.2f, width, height/8), "69 is the time - Not Unlocked");
			}
			
			if(AchievementCheck.achievement6!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*9.5f, width, height/8), "Things can only get better - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*9.5f, width, height/8), "Things can only get better - Not Unlocked");
			}
			
			if(AchievementCheck.achievement7!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*10.8f, width, height/8), "Sonic boom - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*10.8f, width, height/8), "Sonic boom - Not Unlocked");
			}
			
			if(AchievementCheck.achievement8!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*12.1f, width, height/8), "Short racer - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*12.1f, width, height/8), "Short racer - Not Unlocked");
			}
			
			if(AchievementCheck.achievement9!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*13.4f, width, height/8), "Long racer - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*13.4f, width, height/8), "Long racer - Not Unlocked");
			}
			
			if(AchievementCheck.achievement10!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*14.7f, width, height/8), "It's... over 9000! - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*14.7f, width, height/8), "It's... over 9000! - Not Unlocked");
			}
			
			if(AchievementCheck.achievement11!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*16f, width, height/8), "Off the scale - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*16f, width, height/8), "Off the scale - Not Unlocked");
			}
			
			if(AchievementCheck.achievement12!=0)
			{
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(0,height/20*17.3f, width, height/8), "Half-marathon - Unlocked");
			}
			else
			{
				GUI.contentColor = Color.red;
				GUI.Label(new Rect(0,height/20*17.3f, width, height/8), "Half-marathon - Not Unlocked");
			}
			
			// Reset to white so that the descriptions and the Back button are not tinted by the
			// last achievement's colour.
			GUI.contentColor = Color.white;
			GUI.skin.label.fontSize = Screen.width/120;
			// Each description uses its title row's multiplier plus height/25, so moving a row
			// means editing both lines. With height 1080 this one sits at 162 + 43 = 205.
			GUI.Label(new Rect(0,height/20*3+height/25, width, height/8), "Short Race - Have a time slower than 120 seconds");
			GUI.Label(new Rect(0,height/20*4.3f+height/25, width, height/8), "Short Race - Finish in under 50 seconds");
			GUI.Label(new Rect(0,height/20*5.6f+height/25, width, height/8), "Short Race - Fail to beat your best time");
			GUI.Label(new Rect(0,height/20*6.9f+height/25, width, height/8), "Long Race - Have a speed over 373 metres per second");
			GUI.Label(new Rect(0,height/20*8.2f+height/25, width, height/8), "Long Race - Have a finishing time of 69 seconds");
			GUI.Label(new Rect(0,height/20*9.5f+height/25, width, height/8), "Long Race - Beat your previous best time");
			GUI.Label(new Rect(0,height/20*10.8f+height/25, width, height/8), "60 Second Sprint - Have a speed over 340 metres per second");
			GUI.Label(new Rect(0,height/20*12.1f+height/25, width, height/8), "60 Second Sprint - Travel over 5000 metres in one run");
			GUI.Label(new Rect(0,height/20*13.4f+height/25, width, height/8), "60 Second Sprint - Travel over 10000 metres in one run");
			GUI.Label(new Rect(0,height/20*14.7f+height/25, width, height/8), "Checkpoint - Travel over 9000 metres in one run");
			GUI.Label(new Rect(0,height/20*16+height/25, width, height/8), "Checkpoint - Have a speed over 500 metres per second");
			GUI.Label(new Rect(0,height/20*17.3f+height/25, width, height/8), "Checkpoint - Travel over 21097 metres in one run");
			
			
			
			// Naming the button lets FocusControl below target it.
			GUI.SetNextControlName("Back");
			// The button sits at 92.5% of the screen height and is a tenth of the width wide.
			if(GUI.Button(new Rect(0,height/10*9.25f,width/10,height/10), "BACK"))
			{
				// A click has the same effect as Escape.
				MenuCode.menuPage = 0;
				delayTimer = 0;
			}
			
			// Focus is requested on every GUI call, so the Back button stays the focused control.
			GUI.FocusControl("Back");
		}
	}

    /// <summary>
    /// Empty body; nothing runs here.
    /// </summary>
    public virtual void Main () {
	}
}
