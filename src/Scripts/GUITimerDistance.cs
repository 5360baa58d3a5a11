using System;
using UnityEngine.SocialPlatforms;
using UnityEngine;

[Serializable]
public class GUITimerDistance : MonoBehaviour
{
	public static float timer;
	public static bool finished;
	public static float bestDistance;
	public int trigger = 4950;
	public float startTime = 60;
	public GUISkin myGUI;
	public int width;
	public int height;
	public static int menuStatus;
	public static string[] menuOptions = new string[2];
	public int selected;
	public static float distance;
	public  Texture2D speedTex;
	public Transform player;
	public GameObject ring;

	public virtual void Start () {
		// Static fields outlive scene loads, so they are reset here along with the other modes'
		// finished flags.
		distance = 0;
		timer = 0;
		trigger = 4950;
		startTime = 60;
		finished = false;
		GUITimerCheckpoint.finished = false;
		GUITimer.finished = false;
		
		if(Application.loadedLevelName=="60Seconds")
		{
			print(PlayerPrefs.GetFloat(Social.localUser.id+" 60 Seconds Best"));
			// The key is per local user id. GetFloat returns 0 when there is no entry, and then
			// bestDistance is left unchanged.
			if(PlayerPrefs.GetFloat(Social.localUser.id+" 60 Seconds Best")!=0)
				bestDistance = PlayerPrefs.GetFloat(Social.localUser.id+" 60 Seconds Best");	
			print(bestDistance);
		}
	}
	
	public virtual void Update () {
		//Keeps track of gameplay conditions
		if(!finished)
		{
			timer += Time.deltaTime;
			// The player starts at height 5000, so this is the distance fallen.
			distance = 5000-player.transform.position.y;
			
			//Once player reaches a certain point more rings will generate below
			if(player.transform.position.y<trigger)
			{
				// The first crossing below 4950 sets trigger to 4900 and spawns at y = -50. That
				// continues the 50-unit spacing below the 99 starting rings, which run from 4950
				// down to 50.
				trigger -= 50;
				// The int Range excludes its maximum, so x and z fall in -25..25.
				GameObject newRing = (GameObject)Instantiate(ring, new Vector3(UnityEngine.Random.Range(-25,26), trigger-4950, UnityEngine.Random.Range(-25,26)), Quaternion.identity);
				// RingHit detects rings by this exact name.
				newRing.name = "Ring";
				print(trigger.ToString());
			}
			
			//once timer is over the game will stop
			if(timer>startTime)
				finished = true;
		}
		
		else
		{
			if(Application.loadedLevelName=="60Seconds")
			{
				//Stores highest distance in player prefs
				if(distance>bestDistance)
				{
					bestDistance = distance;
					PlayerPrefs.SetFloat(Social.localUser.id+" 60 Seconds Best", distance);
					PlayerPrefs.Save();
				}
				
				
				if(Social.localUser.authenticated)
				{
					// The score is sent in hundredths of a metre: 1234.56 becomes 123456.
					Social.ReportScore((long)(distance*100), "LEADERBOARD_ID_PLACEHOLDER", delegate(bool success) {
						if (success)
							Debug.Log("Score posted");
						else
							Debug.Log("Score not posted");
					}
					);
		        }
			}
		}
		
		//When finished allows user to select returning to the menu or playing again
		if(finished)
		{
			// While an Invoke of this name is pending, a held input is not repeated. This gives a
			// 0.2 second repeat delay.
			if(Input.GetButton("MenuUp")&&!IsInvoking("MenuUp") || Input.GetAxisRaw("Menu")<-0.9f&&!IsInvoking("MenuUp"))
			{
				// Selection wraps from the first option to the last.
				if(selected==0)
					selected = menuOptions.Length-1;
				
				else
					selected -= 1;
				
				Invoke("MenuUp",0.2f);
			}
			
			if(Input.GetButton("MenuDown")&&!IsInvoking("MenuDown") || Input.GetAxisRaw("Menu")>0.9f&&!IsInvoking("MenuDown"))
			{
				if(selected==menuOptions.Length-1)
					selected = 0;
				
				else
					selected += 1;
				
				Invoke("MenuDown",0.2f);
			}
			
			if(Input.GetButtonDown("MenuSelect"))
			{
				if(selected==0)
					Application.LoadLevel("60Seconds");
				
				if(selected==1)
					Application.LoadLevel("Menu");
			}
		}
	}
	
	public virtual void OnGUI () {
		//Stores screen size in integer for easier changes
		width = Screen.width;
		height = Screen.height;
		//Sets the GUI skin to the specified one
		GUI.skin = myGUI;
		
		//if game is running will have GUI for diplaying gameplay information
		if(!finished)
		{
			GUI.skin.label.fontSize = Screen.width/50;
			
			//Draws time remaining
			GUI.Label(new Rect(0,0,width, height/10),"Time: "+(startTime-timer).ToString("f2"));
			
			//Draws distance traveled
			GUI.Label(new Rect(0,height/10,width, height/10),"Distance: "+distance.ToString("f2"));
			
			//Draws Speed
        	GUI.Label(new Rect(0,height/5,width, height/10), "Speed: "+RingHit.velocity);
			// One speed icon is drawn per 4 units of velocity, each width/100 apart: velocity 100
			// draws 25 icons.
			for(int i=0;i<RingHit.velocity/4;i++)
			{
				GUI.Label(new Rect((width/5)+(width/100*i),(height/5)+(height/100),width/20,height/20),speedTex);
			}
			
			//Draws a notification of gameplay condition during the first 8 seconds
			if(timer < 8)
	            GUI.Label(new Rect((width-width*0.25f * timer),height/10*9,width, height/10), "HIT THE ORANGE RINGS TO GAIN SPEED");
		}
		
		//Once game has ended draws a message and displays the score and options
		else
		{
			GUI.skin.button.fontSize = Screen.width/50;
			GUI.skin.label.fontSize = Screen.width/20;
			GUI.Label(new Rect(width/10,0, width, height),"FINISHED!");
			GUI.skin.label.fontSize = Screen.width/50;
			GUI.Label(new Rect(0,height/10*2, width, height/8), "DISTANCE:" + distance.ToString("f2"));
			if(Application.loadedLevelName=="60Seconds")
				GUI.Label(new Rect(0,height/10*3.5f, width, height/8), "BEST DISTANCE:" + bestDistance.ToString("f2"));
			
			GUI.SetNextControlName("Play");
			if(GUI.Button(new Rect(0,height/10*5,width/5,height/10), "RESTART"))
			{
				if(Application.loadedLevelName=="60Seconds")
					Application.LoadLevel("60Seconds");
			}
			
			GUI.SetNextControlName("Menu");
			if(GUI.Button(new Rect(0,height/10*6.5f,width/5,height/10), "MAIN MENU"))
			{
				Application.LoadLevel("Menu");
			}
		}
	}

    public virtual void Main () {
		// Selection logic uses only menuOptions.Length, which is 2 from the field initializer.
		menuOptions[0] = "Play";
		menuOptions[1] = "Menu";
	}
}
