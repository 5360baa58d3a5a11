/*
 * Awards one-time platform achievements from live game state. Start loads a per-user unlock flag
 * for each of twelve achievements from PlayerPrefs into statics. While the local user is
 * authenticated, Update tests the conditions for the loaded scene against statics of GUITimer,
 * RingHit, GUITimerDistance and GUITimerCheckpoint. A met condition whose flag is still zero sends
 * a 100% report through Social.ReportProgress. Only a successful callback sets the flag to 1 and
 * saves it, which stops later reports for that achievement.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

[Serializable]
public class AchievementCheck : MonoBehaviour
{
    /// <summary>
    /// Unlock flags: 0 until the platform confirms the report, then 1. They are static, so they
    /// persist across scene loads and are shared by every instance.
    /// </summary>
    [NonSerialized]
    public static int achievement1;
    [NonSerialized]
    public static int achievement2;
    [NonSerialized]
    public static int achievement3;
    [NonSerialized]
    public static int achievement4;
    [NonSerialized]
    public static int achievement5;
    [NonSerialized]
    public static int achievement6;
    [NonSerialized]
    public static int achievement7;
    [NonSerialized]
    public static int achievement8;
    [NonSerialized]
    public static int achievement9;
    [NonSerialized]
    public static int achievement10;
    [NonSerialized]
    public static int achievement11;
    [NonSerialized]
    public static int achievement12;

    /// <summary>
    /// Each key is the local user id, a space and the achievement name, so each signed-in user has
    /// separate flags on one device. A missing key reads as 0.0 and casts to 0, so that achievement
    /// counts as locked.
    /// </summary>
    public virtual void Start()
    {
        achievement1 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement1"));
        achievement2 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement2"));
        achievement3 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement3"));
        achievement4 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement4"));
        achievement5 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement5"));
        achievement6 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement6"));
        achievement7 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement7"));
        achievement8 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement8"));
        achievement9 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement9"));
        achievement10 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement10"));
        achievement11 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement11"));
        achievement12 = ((int) PlayerPrefs.GetFloat(Social.localUser.id + " Achievement12"));
    }

    /// <summary>
    /// Nothing is checked until the user is authenticated. Only the block whose name matches the
    /// loaded scene runs, so each scene has its own set of achievements.
    /// </summary>
    public virtual void Update()
    {
        if (Social.localUser.authenticated)
        {
            if (Application.loadedLevelName == "GridFall")
            {
                // This needs no finished run: GUITimer.timer grows during play, so this can unlock
                // mid-run once the timer passes 120 seconds.
                if (GUITimer.timer > 120 && achievement1 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_1", 100f, (bool success) =>
                    {
                        // This runs when the platform answers. On success the flag is set and
                        // written under the key Start reads, and PlayerPrefs.Save writes it to
                        // disk at once. On failure the flag stays 0, so the check is repeated on
                        // later frames. Every block below follows this pattern.
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement1 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement1", achievement1);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                // GUITimer stops adding to timer once finished is set, so this compares the final
                // run time with 50 seconds.
                if (GUITimer.finished && GUITimer.timer < 50 && achievement2 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_2", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement2 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement2", achievement2);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                // GUITimer.bestTime is shared with GUITimer, whose Update lowers it to the run
                // time when a finished run beats it, so this reads whatever value that update has
                // left.
                if (GUITimer.finished && GUITimer.timer > GUITimer.bestTime && achievement3 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_3", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement3 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement3", achievement3);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });
            }

            // These long-course checks read the same GUITimer statics as the block above.
            if (Application.loadedLevelName == "GridFallLong")
            {
                // This depends only on RingHit.velocity, so it can unlock at any moment in the
                // run.
                if (RingHit.velocity > 373 && achievement4 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_4", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement4 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement4", achievement4);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                // The final time must fall in a narrow window above 68.99 and below 70: 69.5
                // qualifies, while 70.0 and 68.9 do not.
                if (GUITimer.finished && GUITimer.timer < 70f && GUITimer.timer > 68.99f && achievement5 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_5", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement5 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement5", achievement5);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                // bestTimeLong is GUITimer's long-course best. It is 500 when nothing is stored,
                // and GUITimer lowers it when a run finishes under it.
                if (GUITimer.finished && GUITimer.timer < GUITimer.bestTimeLong && achievement6 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_6", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement6 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement6", achievement6);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });
            }

            if (Application.loadedLevelName == "60Seconds")
            {
                if (RingHit.velocity > 340 && achievement7 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_7", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement7 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement7", achievement7);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                // Both parts must hold in the same frame, so a frame with velocity at or below 340
                // skips this even after the distance is passed. Crossing 10000 meets this check
                // and the next one together if neither flag is set.
                if (RingHit.velocity > 340 && GUITimerDistance.distance > 5000 && achievement8 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_8", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement8 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement8", achievement8);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                if (RingHit.velocity > 340 && GUITimerDistance.distance > 10000 && achievement9 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_9", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement9 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement9", achievement9);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });
            }

            // GUITimerCheckpoint.distance is 5000 minus the player's height, updated each frame
            // until its run finishes.
            if (Application.loadedLevelName == "Checkpoint")
            {
                if (RingHit.velocity > 340 && GUITimerCheckpoint.distance > 9000 && achievement10 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_10", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement10 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement10", achievement10);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                // This tests velocity alone, at a higher threshold than the other velocity checks.
                if (RingHit.velocity > 500 && achievement11 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_11", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement11 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement11", achievement11);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });

                // This has the same shape as the 9000 check with a larger distance, so passing
                // 21097 also meets that check if it is still locked.
                if (RingHit.velocity > 340 && GUITimerCheckpoint.distance > 21097 && achievement12 == 0)
                    Social.ReportProgress("ACHIEVEMENT_ID_12", 100f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("POP");
                            achievement12 = 1;
                            PlayerPrefs.SetFloat(Social.localUser.id + " Achievement12", achievement12);
                            PlayerPrefs.Save();
                        }
                        else
                            Debug.Log("NO POP");
                    });
            }
        }
    }

    public virtual void Main()
    {
    }
}
