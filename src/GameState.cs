/*
 * Runs the startup work and stays alive across scenes. It turns on multi-touch, may clear
 * PlayerPrefs, reports the app open to MoPub, activates Google Play Games and signs in after a
 * delay, then requests launch ad placements and logs a splash event. A short Invoke later it moves
 * to the loading scene with ServerLogin as the target. While enabled, it logs failed MoPub
 * interstitials, can show an ad when the game resumes, and turns Escape or P into a pause during
 * gameplay.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;

public class GameState : MonoBehaviour
{
    const float INIT_TIME = 25f;

    bool doneInit = false;
    bool shownOnce = false;

    public bool ClearPref;

    IEnumerator LoginPlayServices()
    {
        yield return new WaitForSeconds(3f);

        // Sign-in is tried once, three seconds after Awake, and only when the user is not already
        // authenticated. A failure is only logged and is not retried.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("Log In successfull with google play games");
                    PreferenceManager.HasLogIn = true;

                    Social.LoadAchievements(OnLoadAC);
                }
                else
                {
                    Debug.Log("Failed to sign in with Google Play Games.");
                }

            });
        }
    }

    //on load achievement
    public void OnLoadAC(IAchievement[] achievements)
    {
        Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
    }

    void Awake()
    {
        Input.multiTouchEnabled = true;

        // Invoke delays the scene change by 0.1 s, so the rest of Awake, including
        // DontDestroyOnLoad, runs first and this object carries over into the loading scene.
        Invoke("loadGameplayScene", 0.1f);

        // While ClearPref is set, every launch deletes all saved PlayerPrefs.
        if (ClearPref)
            PlayerPrefs.DeleteAll();

		MoPubAndroid.reportApplicationOpen();

		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		StartCoroutine(LoginPlayServices());

        #region AdManager

        AdManager.ShowPHContent("game_launch");

        // The launch placement is always requested; the second one only while ads have not been
        // removed.
        if (!PreferenceManager.AdsRemoved)
        {
            AdManager.ShowPHContent("ads_game_launch");
        }

        #endregion
        DontDestroyOnLoad(gameObject);


        // The event trail starts here, and loadGameplayScene appends ":LoadingStart", so the
        // second logged trail is "SplashStart:LoadingStart".
        Constants.EventFlowString2 = "SplashStart";
        Constants.LogGAEvent(Constants.EventFlowString2);
    }


    #region AdEvent
    void OpenPlayHavenGameLaunch()
    {
        AdManager.ShowPHContent("game_launch");
    }
    #endregion


    void OnEnable()
    {
		Debug.Log("*********Enable");
        MoPubManager.onInterstitialFailedEvent += OnMopubFailed;
    }


    void OnDisable()
    {
        MoPubManager.onInterstitialFailedEvent -= OnMopubFailed;
    }

    private void OnMopubFailed()
    {
		Debug.Log("AdLog: Failed to reload. Attempting again ...");
    }
		

    private void onAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }
  
    void loadGameplayScene()
    {

        SwitchScreenScript.Target = "ServerLogin";
        Constants.EventFlowString2 += ":LoadingStart";
        Constants.LogGAEvent(Constants.EventFlowString2);
        Application.LoadLevel("LoadingScene");
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Pause events in the first 25 s after startup are ignored. The first event after that
        // only sets doneInit, so no resume ad is shown for it.
        if (Time.realtimeSinceStartup < INIT_TIME)
        {
            Debug.Log("returning, realtime is : " + Time.realtimeSinceStartup);
            return;
        }



        if (!doneInit)
        {
            doneInit = true;
            return;
        }



        if (!pauseStatus)
        {
            // shownOnce flips on each resume, so the resume placement is requested on every other
            // resume: the first, third and so on.
            if (!shownOnce)
            {
                shownOnce = true;
                #region Ad Code
                AdManager.ShowPHContent("game_resume");
                #endregion
            }
            else
            {
                shownOnce = false;
            }
        }
    }

  

    // Update is called once per frame
    void Update()
    {
        // A key press pauses only in gameplay, while the player is not moving, after the tutorial,
        // when pausing is allowed, after Begin was pressed and when the game is not already
        // paused. In any other state the key is ignored.
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.P))
        {
            if (Constants.isPlayerMoving) return;

            if (Constants.Current_Scene == Constants.Android_Scene.LOADING)
                return;

            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                return;

            if (Constants.Current_Scene == Constants.Android_Scene.GAMEPLAY)
            {
                if (!Constants.DontPause && Constants.BeginPressed)
                {
                    if (!Methods.isPaused())
                    {
                        Methods.pauseGame();
                        Constants.getHud().onBackPause();
                    }
                }
            }
        }
    }
}
