/*
 * Runs the timed and checkpoint modes. GUITimer counts elapsed seconds until its static finished
 * flag is true. GUITimerCheckpoint counts against a time budget that grows each time the player
 * drops below a trigger height, where it spawns rings and a checkpoint. Their state lives in
 * statics that other scripts read, so each Start resets it and clears the other timer classes'
 * finished flags. After finishing, each mode keeps a per-user best in PlayerPrefs, posts to a
 * leaderboard when authenticated, and shows an end screen driven by buttons or menu input.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

[Serializable]
public class GUITimer : MonoBehaviour
{
    /// <summary>
    /// Elapsed run time in seconds, static so other scripts such as the achievement checks can read
    /// it. It stops growing once finished is true.
    /// </summary>
    [NonSerialized]
    public static float timer;
    [NonSerialized]
    public static bool finished;
    public GUISkin myGUI;
    public int width;
    public int height;
    [NonSerialized]
    public static int menuStatus;
    /// <summary>
    /// The highlighted end-screen option. The wrap-around in Update keeps it within 0 to
    /// menuOptions.Length-1: 0 restarts and 1 goes to the menu.
    /// </summary>
    public int selected;
    public Texture2D speedTex;
    /// <summary>
    /// Lower is better. 500 remains until a nonzero stored time or a faster finished run replaces
    /// it. It is static, so it persists across scene loads.
    /// </summary>
    [NonSerialized]
    public static float bestTime = 500f;
    [NonSerialized]
    public static float bestTimeLong = 500f;
    [NonSerialized]
    public static string[] menuOptions = new string[2];

    /// <summary>
    /// Statics keep their values across scene loads, so the run is reset here. The other modes'
    /// finished flags are cleared too, so a true value left by an earlier mode does not carry over.
    /// </summary>
    public virtual void Start()
    {
        timer = 0;
        finished = false;
        GUITimerCheckpoint.finished = false;
        GUITimerDistance.finished = false;
        if (Application.loadedLevelName == "GridFall")
        {
            print(PlayerPrefs.GetFloat(Social.localUser.id + " Best Time"));
            // PlayerPrefs returns 0 for a missing key, so 0 means no saved best and the current
            // value is kept.
            if (PlayerPrefs.GetFloat(Social.localUser.id + " Best Time") != 0)
                bestTime = PlayerPrefs.GetFloat(Social.localUser.id + " Best Time");

            print(bestTime);
        }

        if (Application.loadedLevelName == "GridFallLong")
        {
            print(PlayerPrefs.GetFloat(Social.localUser.id + " Best Time Long"));
            if (PlayerPrefs.GetFloat(Social.localUser.id + " Best Time Long") != 0)
                bestTimeLong = PlayerPrefs.GetFloat(Social.localUser.id + " Best Time Long");

            print(bestTimeLong);
        }
    }

    /// <summary>
    /// Time.deltaTime accumulates scaled frame time, so timer counts seconds of game time. After
    /// the finish, the save and report branch runs on each frame while finished stays true.
    /// </summary>
    public virtual void Update()
    {
        if (!finished)
        {
            timer += Time.deltaTime;
        }
        else
        {
            if (Application.loadedLevelName == "GridFall")
            {
                // For example, with bestTime 52.3 and a finished time of 48.1, bestTime becomes
                // 48.1 and is saved under this user's Best Time key.
                if (timer < bestTime)
                {
                    bestTime = timer;
                    PlayerPrefs.SetFloat(Social.localUser.id + " Best Time", bestTime);
                    PlayerPrefs.Save();
                }

                // Seconds become whole milliseconds by truncation for the long score, so 48.1234 s
                // posts 48123.
                if (Social.localUser.authenticated)
                    Social.ReportScore((long) (timer * 1000), "LEADERBOARD_ID_GRIDFALL",
                        (bool success) =>
                        {
                            if (success)
                                Debug.Log("Score posted");
                            else
                                Debug.Log("Score not posted");
                        });
            }

            if (Application.loadedLevelName == "GridFallLong")
            {
                if (timer < bestTimeLong)
                {
                    bestTimeLong = timer;
                    PlayerPrefs.SetFloat(Social.localUser.id + " Best Time Long", bestTimeLong);
                    PlayerPrefs.Save();
                }

                if (Social.localUser.authenticated)
                    Social.ReportScore((long) (timer * 1000), "LEADERBOARD_ID_GRIDFALL_LONG",
                        (bool success) =>
                        {
                            if (success)
                                Debug.Log("Score posted");
                            else
                                Debug.Log("Score not posted");
                        });
            }
        }

        if (finished)
        {
            // Held input repeats. MenuUp, or a Menu axis below -0.9, moves up and wraps from 0 to
            // the last index. Invoke schedules a named call 0.2 s ahead, and while it is pending
            // IsInvoking blocks another move, which gives a repeat delay.
            if ((Input.GetButton("MenuUp") && !IsInvoking("MenuUp")) || (Input.GetAxisRaw("Menu") < -0.9f && !IsInvoking("MenuUp")))
            {
                if (selected == 0)
                    selected = menuOptions.Length - 1;
                else
                    selected--;

                Invoke("MenuUp", 0.2f);
            }

            // This mirrors the up case and wraps from the last index to 0. It is throttled under
            // its own name, so up and down repeat independently.
            if ((Input.GetButton("MenuDown") && !IsInvoking("MenuDown")) || ((Input.GetAxisRaw("Menu") > 0.9f) && !IsInvoking("MenuDown")))
            {
                if (selected == menuOptions.Length - 1)
                    selected = 0;
                else
                    selected++;

                Invoke("MenuDown", 0.2f);
            }

            // GetButtonDown fires once per press. Reloading the current scene runs Start again,
            // which resets the run.
            if (Input.GetButtonDown("MenuSelect"))
            {
                if (selected == 0)
                {
                    if (Application.loadedLevelName == "GridFall")
                        Application.LoadLevel("GridFall");
                    if (Application.loadedLevelName == "GridFallLong")
                        Application.LoadLevel("GridFallLong");
                }

                if (selected == 1)
                    Application.LoadLevel("Menu");
            }
        }
    }

    /// <summary>
    /// Sizes are recomputed from the screen on every call. Setting font sizes through GUI.skin
    /// changes the styles of the assigned myGUI skin itself.
    /// </summary>
    public virtual void OnGUI()
    {
        width = Screen.width;
        height = Screen.height;
        GUI.skin = myGUI;
        if (!finished)
        {
            GUI.skin.label.fontSize = Screen.width / 50;
            GUI.Label(new Rect(0, 0, width, height / 10), "Time: " + timer.ToString("f2"));
            GUI.Label(new Rect(0, height / 10, width, height / 10), "Speed: " + RingHit.velocity);
            // The speed bar draws one speedTex per four units of RingHit.velocity, each step
            // width/100 to the right of width/5. At 1920 px wide the icons start at 384 and step
            // 19 px.
            for (int i = 0; i < RingHit.velocity / 4; i++)
                GUI.Label(new Rect((width / 5) + ((width / 100) * i), (height / 10) + (height / 100), width / 20, height / 20), speedTex);

            // The hint slides across from the right edge: x = width - width*0.25*timer. At 1920 px
            // it is at 1920 at 0 s, 0 at 4 s and -1920 at 8 s, when it stops being drawn.
            if (timer < 8)
                GUI.Label(new Rect(width - (width * 0.25f * timer), (height / 10) * 9, width, height / 10), "HIT THE ORANGE RINGS TO GAIN SPEED");
        }
        else
        {
            GUI.skin.button.fontSize = Screen.width / 50;
            GUI.skin.label.fontSize = Screen.width / 20;
            GUI.Label(new Rect(width / 10, 0, width, height), "FINISHED!");
            GUI.skin.label.fontSize = Screen.width / 50;
            GUI.Label(new Rect(0, (height / 10) * 2, width, height / 8), "TIME:" + timer.ToString("f2"));
            if (Application.loadedLevelName == "GridFall")
                GUI.Label(new Rect(0, (height / 10 * 3.5f), width, height / 8), "BEST TIME:" + bestTime.ToString("f2"));

            if (Application.loadedLevelName == "GridFallLong")
                GUI.Label(new Rect(0, (height / 10 * 3.5f), width, height / 8),
                    "BEST TIME:" + bestTimeLong.ToString("f2"));
            GUI.SetNextControlName("Play");
            if (GUI.Button(new Rect(0, (height / 10) * 5, width / 5, height / 10), "RESTART"))
            {
                if (Application.loadedLevelName == "GridFall")
                    Application.LoadLevel("GridFall");
                if (Application.loadedLevelName == "GridFallLong")
                    Application.LoadLevel("GridFallLong");
            }

            GUI.SetNextControlName("Menu");
            if (GUI.Button(new Rect(0, (height / 10) * 6.5f, width / 5, height / 10), "MAIN MENU"))
                Application.LoadLevel("Menu");
        }
    }

    /// <summary>
    /// Only the array length affects navigation, and OnGUI draws its own fixed button text.
    /// </summary>
    public virtual void Main()
    {
        menuOptions[0] = "Play";
        menuOptions[1] = "Menu";
    }
}

/// <summary>
/// Checkpoint mode: the score is the distance descended before a growing countdown runs out.
/// </summary>
[Serializable]
public class GUITimerCheckpoint : MonoBehaviour
{
    [NonSerialized]
    public static float timer;
    [NonSerialized]
    public static bool finished;
    /// <summary>
    /// Start resets this and the two time fields, so Inspector values for them are overwritten. The
    /// value is lowered by 1000 each time the player passes it.
    /// </summary>
    public int trigger = 4000;
    /// <summary>
    /// startTime is the total number of seconds allowed. Each trigger adds extraTime, which then
    /// shrinks by 0.9 while it is above 0.2: 10, 9.1, 8.2 … 1.0, then about 0.1, where it stays.
    /// </summary>
    public float startTime = 40f;
    public float extraTime = 10f;
    public GUISkin myGUI;
    public int width;
    public int height;
    [NonSerialized]
    public static int menuStatus;
    public int selected;
    public Texture2D speedTex;
    public Transform player;
    public GameObject ring;
    public GameObject checkpoint;
    [NonSerialized]
    public static float distance;
    /// <summary>
    /// Higher is better. It starts at 0 and is loaded in Start when a nonzero value is stored.
    /// </summary>
    [NonSerialized]
    public static float bestDistance;
    [NonSerialized]
    public static string[] menuOptions = new string[2];

    public virtual void Start()
    {
        distance = 0;
        timer = 0;
        trigger = 4000;
        startTime = 40f;
        extraTime = 10f;
        finished = false;
        GUITimer.finished = false;
        GUITimerDistance.finished = false;
        if (Application.loadedLevelName == "Checkpoint")
        {
            print(PlayerPrefs.GetFloat(Social.localUser.id + " Checkpoint Best"));
            if (PlayerPrefs.GetFloat(Social.localUser.id + " Checkpoint Best") != 0)
                bestDistance = PlayerPrefs.GetFloat(Social.localUser.id + " Checkpoint Best");

            print(bestDistance);
        }
    }

    public virtual void Update()
    {
        if (!finished)
        {
            timer += Time.deltaTime;
            // For example, the player at y = 3200 gives distance 1800.
            distance = 5000 - player.transform.position.y;
            // This fires at most once per frame. The threshold then drops by 1000, so the next
            // section is built after another 1000 units of descent.
            if (player.transform.position.y < trigger)
            {
                // Builds 19 rings, 50 apart downward from the trigger (4000, 3950 … 3100 on the
                // first pass). Each gets a random integer x and z in -25..25, since the int
                // Random.Range excludes 26.
                for (int i = 0; i < 19; i++)
                {
                    GameObject newRing =
                        (GameObject) Instantiate(ring,
                            new Vector3(UnityEngine.Random.Range(-25, 26), trigger - (i * 50),
                                UnityEngine.Random.Range(-25, 26)), Quaternion.identity);
                    newRing.name = "Ring";
                }

                print(trigger.ToString());
                trigger = trigger - 1000;
                Instantiate(checkpoint, new Vector3(0, trigger, 0), Quaternion.identity);
                // Budget trace: 40 s grows to 50 at the first trigger, 59.1 at the second and 67.3
                // at the third.
                startTime += extraTime;
                if (extraTime > 0.2f)
                    extraTime -= 0.9f;
            }

            // Ends the run when the on-screen countdown startTime - timer goes below zero.
            if (startTime < timer)
            {
                finished = true;
            }
        }
        else
        {
            if (Application.loadedLevelName == "Checkpoint")
            {
                // Only improvements are saved, under this user's Checkpoint Best key.
                if (distance > bestDistance)
                {
                    bestDistance = distance;
                    PlayerPrefs.SetFloat(Social.localUser.id + " Checkpoint Best", distance);
                    PlayerPrefs.Save();
                }

                // Multiplying the distance by 100 and truncating keeps two decimals in the long,
                // so 1234.567 posts 123456.
                if (Social.localUser.authenticated)
                    Social.ReportScore((long) (distance * 100), "LEADERBOARD_ID_CHECKPOINT",
                        (bool success) =>
                        {
                            if (success)
                                Debug.Log("Score posted");
                            else
                                Debug.Log("Score not posted");
                        });
            }
        }

        // This uses the same throttled navigation as GUITimer, on this class's own selection, and
        // option 0 reloads Checkpoint.
        if (finished)
        {
            if ((Input.GetButton("MenuUp") && !IsInvoking("MenuUp")) || (Input.GetAxisRaw("Menu") < -0.9f && !IsInvoking("MenuUp")))
            {
                if (selected == 0)
                    selected = menuOptions.Length - 1;
                else
                    selected--;

                Invoke("MenuUp", 0.2f);
            }

            if ((Input.GetButton("MenuDown") && !IsInvoking("MenuDown")) || ((Input.GetAxisRaw("Menu") > 0.9f) && !IsInvoking("MenuDown")))
            {
                if (selected == menuOptions.Length - 1)
                    selected = 0;
                else
                    selected++;

                Invoke("MenuDown", 0.2f);
            }

            if (Input.GetButtonDown("MenuSelect"))
            {
                if (selected == 0)
                    Application.LoadLevel("Checkpoint");
                if (selected == 1)
                    Application.LoadLevel("Menu");
            }
        }
    }

    public virtual void OnGUI()
    {
        width = Screen.width;
        height = Screen.height;
        GUI.skin = myGUI;
        if (!finished)
        {
            GUI.skin.label.fontSize = Screen.width / 50;
            // Shows the time remaining rather than elapsed time. The speed bar sits one row lower
            // than in GUITimer to fit the distance line.
            GUI.Label(new Rect(0, 0, width, height / 10), "Time: " + (startTime - timer).ToString("f2"));
            GUI.Label(new Rect(0, height / 10, width, height / 10), "Distance: " + distance.ToString("f2"));
            GUI.Label(new Rect(0, height / 5, width, height / 10), "Speed: " + RingHit.velocity);
            for (int i = 0; i < RingHit.velocity / 4; i++)
                GUI.Label(
                    new Rect((width / 5) + ((width / 100) * i), (height / 5) + (height / 100), width / 20, height / 20),
                    speedTex);

            if (timer < 8)
                GUI.Label(new Rect(width - (width * 0.25f * timer), (height / 10) * 9, width, height / 10),
                    "HIT THE ORANGE RINGS TO GAIN SPEED");
        }
        else
        {
            GUI.skin.button.fontSize = Screen.width / 50;
            GUI.skin.label.fontSize = Screen.width / 20;
            GUI.Label(new Rect(width / 10, 0, width, height), "FINISHED!");
            GUI.skin.label.fontSize = Screen.width / 50;
            GUI.Label(new Rect(0, (height / 10) * 2, width, height / 8), "DISTANCE:" + distance.ToString("f2"));
            if (Application.loadedLevelName == "Checkpoint")
                GUI.Label(new Rect(0, (height / 10 * 3.5f), width, height / 8),
                    "BEST DISTANCE:" + bestDistance.ToString("f2"));
            GUI.SetNextControlName("Play");
            if (GUI.Button(new Rect(0, (height / 10) * 5, width / 5, height / 10), "RESTART"))
            {
                if (Application.loadedLevelName == "Checkpoint")
                    Application.LoadLevel("Checkpoint");
            }

            GUI.SetNextControlName("Menu");
            if (GUI.Button(new Rect(0, (height / 10) * 6.5f, width / 5, height / 10), "MAIN MENU"))
                Application.LoadLevel("Menu");
        }
    }

    public virtual void Main()
    {
        menuOptions[0] = "Play";
        menuOptions[1] = "Menu";
    }
}
