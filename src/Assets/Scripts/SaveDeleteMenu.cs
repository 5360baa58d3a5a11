/*
 * Asks for confirmation before erasing all PlayerPrefs data, which includes the sound and control
 * settings and the stats records. SettingsMenu sets the static flag appear. While it is true, this
 * script handles the navigation input and SettingsMenu skips its own, and the prompt is drawn only
 * on page 6.
 */
using UnityEngine;

public class SaveDeleteMenu : MonoBehaviour {

	public GUISkin myGUI;
	public int width;
	public int height;
	public int selected;
	static public int menuPage;
	public float delayTimer;
	static public string[] menuOptions = new string[2];
	static public bool appear;

	void Main ()
	{
		menuOptions[0] = "No";
		menuOptions[1] = "Yes";
		
	}
	
	// Update is called once per frame
	void Update () {
		if(appear)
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


			// The delay stops the press that opened this prompt from also answering it. selected
			// is 0 the first time, so the first default answer is No.
			if (Input.GetButtonDown("MenuSelect") && delayTimer > 0.2f)					
				
			{
				
				delayTimer = 0;
				
				if(selected == 0)
					
					appear = false;

				if(selected == 1)
				{
					// After the wipe, MenuCode's page-0 read finds no keys and sets both the sound
					// and control flags to false.
					PlayerPrefs.DeleteAll();
					appear = false;

				}


			}

			//EXIT	
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				
				delayTimer = 0;
				
				MenuCode.menuPage = 0;

				appear = false;
				
				
				
			}
			
		}



	}

	
	void OnGUI () {
		if(MenuCode .menuPage == 6)
		{
			if (appear)
			{
				width = Screen.width;
				height = Screen.height;
			
				GUI.skin = myGUI;
				GUI.skin.button.fontSize = Screen.width/50;
				GUI.skin.label.fontSize = Screen.width/10;
			

			GUI.SetNextControlName("No");
			if(GUI.Button(new Rect(0, height/10*6.5f, width/10, height/10), "NO"))
			{
				appear = false;
				delayTimer = 0;
			}


			GUI.SetNextControlName("Yes");
			if(GUI.Button(new Rect(0, height/10*8, width/10, height/10), "YES"))
			{
				PlayerPrefs.DeleteAll();
				appear = false;
				delayTimer = 0;
		
			}







			GUI.FocusControl(menuOptions[selected]);
			}
		}
	}
}
