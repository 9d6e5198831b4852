/*
 * Controls one level: it activates the level object that matches the current level's numeric name,
 * shows a banner and two timed interstitials, and turns success or failure reports from scene
 * scripts into one result event. Success and Fail share the LevelCompleted flag, so only the first
 * report invokes its event, though every call still shows an interstitial. Scene scripts reach
 * this controller through the static ins and set PlayerIndex for Resume.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class GameControllerC : MonoBehaviour {

    public static GameControllerC ins;
    public string RateLink;
    public Canvas UI_Car, UI_Invector;
    public UnityEvent onFail;
    public UnityEvent onPause;
    public UnityEvent OnSuccess;

    private bool LevelCompleted;


    public int PlayerIndex;
    bool completed = false;
    


    public GameObject[] Levels;
    public int LevelIndex;




    void Awake ()
    {
        // Only the first instance to wake claims the static reference; later instances still run,
        // but ins keeps pointing at the first.
        if (ins == null)
        {
            ins = this;
        }
        // The level name must parse as an integer; for example, "3" gives LevelIndex 3 and
        // activates Levels[3], while a non-numeric name makes int.Parse throw.
        LevelIndex = int.Parse(MadLevelManager.MadLevel.currentLevelName);
    }

    IEnumerator FBAddCall()
    {
        yield return new WaitForSeconds(80f);
        ConsoliAds.Instance.ShowInterstitial(0);
    }
    IEnumerator AppLoveAddCall()
    {
        yield return new WaitForSeconds(150f);
        ConsoliAds.Instance.ShowInterstitial(4);    
    }


    public void SetIndex(int i)
    {
        PlayerIndex = i;
    }

    void Start ()
    {
        Levels[LevelIndex].SetActive(true);
        ConsoliAds.Instance.ShowBanner(5);

        StartCoroutine(FBAddCall());
        StartCoroutine(AppLoveAddCall());
       
    }
	
	
	void Update () {
	
	}
    public void Success(bool yes)
    {
        ConsoliAds.Instance.ShowInterstitial(2);

        if (yes && !LevelCompleted)
        {
            OnSuccess.Invoke();
            yes = false;
            LevelCompleted = true;
        }
    }
    public void Fail(bool yes)
    {
        ConsoliAds.Instance.ShowInterstitial(3);

        if (yes && !LevelCompleted)
        {
            onFail.Invoke();
            yes = false;
            LevelCompleted = true;
        }
    }

    public void Rate()
    {
        Application.OpenURL(RateLink);
    }


    public void Pause()
    {
        onPause.Invoke();
    }
    public void Resume()
    {
        // PlayerIndex 0 restores the on-foot canvas and 1 restores the car canvas; any other value
        // restores neither.
        if (PlayerIndex == 0)
        {
            UI_Invector.enabled = true;
        }
        if(PlayerIndex == 1)
        {
            UI_Car.enabled = true;
        }
        // GameObject.Find only sees active objects, so the pause panel must be active here.
        GameObject.Find("Pause Panel").SetActive(false);
    }



    public void LoadScene(string namec)
    {
        SceneManager.LoadScene(namec);
    }



    public void DestMusic()
    {
        Destroy(GameObject.Find("MusicManager"));
    }
    public void MarkLevelCompleted()
    {
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        completed = true;
        StartCoroutine(WaitForAnimation());
    }
    IEnumerator WaitForAnimation()
    {
        yield return new WaitForSeconds(2.2f);
        // After the 2.2 second wait, the group's continue path is tried first and the next level
        // in the group second; if neither exists, the current scene stays loaded.
        if (completed)
        {
            if (MadLevelManager.MadLevel.hasExtension && MadLevelManager.MadLevel.CanContinue())
            {
                MadLevelManager.MadLevel.Continue();
            }
            else if (MadLevelManager.MadLevel.HasNextInGroup(MadLevelManager.MadLevel.Type.Level))
            {
                MadLevelManager.MadLevel.LoadNextInGroup(MadLevelManager.MadLevel.Type.Level);
            }
        }
    }
}
