/*
 * Drives the level-select screen. Start reads per-level unlock flags from PlayerPrefs, hides the
 * matching lock images, enables their buttons and makes the highest unlocked level's button pulse
 * with iTween. Each LevelN button handler saves its number under the "level" key and calls
 * LoadLevel. LoadLevel swaps the canvas for a loading panel and starts loading scene 2
 * asynchronously. While that load runs, Update turns its progress into the x position of the Cycle
 * object, so Cycle moves across the panel like a progress bar. Home returns to scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Lock overlays start from level 2: entry 0 covers Level[1], so the LevelNUnlock flag hides
    /// entry N-2.
    /// </summary>
    public GameObject[] LevelLockImages;
    public GameObject loadingpanel;
    public GameObject canvas;
    public GameObject Cycle;
    /// <summary>
    /// Handle of the async scene load, assigned by LoadLevel and polled by Update only while
    /// loadingbar is true.
    /// </summary>
    public AsyncOperation redbar;
    public GameObject[] Level;
    /// <summary>
    /// Raised by LoadLevel in the same call that assigns redbar, so no Update sees it true before
    /// redbar exists.
    /// </summary>
    public bool loadingbar = false;
    float cycleX;
    /// <summary>
    /// After Start, this holds the zero-based index of the highest unlocked level. It is 0 when no
    /// unlock flag is set, which selects Level[0].
    /// </summary>
    public int ScaleChange = 0;


    int levelnumber;

    void Start()
    {
        // Level[1] starts disabled and is re-enabled below only if Level2Unlock is 1. The other
        // buttons keep the enabled state the scene gave them.
        Level[1].GetComponent<Button>().enabled = false;
        // Time scale and audio pause are global, so they are reset here to let the menu's tweens
        // and sound run at normal speed, whatever values were set before this scene started.
        Time.timeScale = 1f;
        AudioListener.pause = false;
        // GetInt returns 0 for a missing key, so a level stays locked until its flag is exactly 1.
        // The checks run in ascending order and each one overwrites ScaleChange, so the last true
        // check wins. For example, with only Level2Unlock and Level5Unlock set, ScaleChange ends
        // at 4.
        if (PlayerPrefs.GetInt("Level2Unlock") == 1)
        {
            LevelLockImages[0].SetActive(false);
            Level[1].GetComponent<Button>().enabled = true;
            ScaleChange = 1;
        }

        if (PlayerPrefs.GetInt("Level3Unlock") == 1)
        {
            LevelLockImages[1].SetActive(false);
            Level[2].GetComponent<Button>().enabled = true;
            ScaleChange = 2;
        }
        if (PlayerPrefs.GetInt("Level4Unlock") == 1)
        {
            LevelLockImages[2].SetActive(false);
            Level[3].GetComponent<Button>().enabled = true;
            ScaleChange = 3;
        }
        if (PlayerPrefs.GetInt("Level5Unlock") == 1)
        {
            LevelLockImages[3].SetActive(false);
            Level[4].GetComponent<Button>().enabled = true;
            ScaleChange = 4;
        }
        if (PlayerPrefs.GetInt("Level6Unlock") == 1)
        {
            LevelLockImages[4].SetActive(false);
            Level[5].GetComponent<Button>().enabled = true;
            ScaleChange = 5;
        }
        if (PlayerPrefs.GetInt("Level7Unlock") == 1)
        {
            LevelLockImages[5].SetActive(false);
            Level[6].GetComponent<Button>().enabled = true;
            ScaleChange = 6;
        }
        if (PlayerPrefs.GetInt("Level8Unlock") == 1)
        {
            LevelLockImages[6].SetActive(false);
            Level[7].GetComponent<Button>().enabled = true;
            ScaleChange = 7;
        }
        if (PlayerPrefs.GetInt("Level9Unlock") == 1)
        {
            LevelLockImages[7].SetActive(false);
            Level[8].GetComponent<Button>().enabled = true;
            ScaleChange = 8;
        }
        if (PlayerPrefs.GetInt("Level10Unlock") == 1)
        {
            LevelLockImages[8].SetActive(false);
            Level[9].GetComponent<Button>().enabled = true;
            ScaleChange = 9;
        }
        if (PlayerPrefs.GetInt("Level11Unlock") == 1)
        {
            LevelLockImages[9].SetActive(false);
            Level[10].GetComponent<Button>().enabled = true;
            ScaleChange = 10;
        }
        if (PlayerPrefs.GetInt("Level12Unlock") == 1)
        {
            LevelLockImages[10].SetActive(false);
            Level[11].GetComponent<Button>().enabled = true;
            ScaleChange = 11;
        }
        // Only one button is animated, chosen by ScaleChange. Its x and y scale go to 1.4 over
        // half a second with a spring ease, then ping-pong back and forth without end.
        if (ScaleChange == 0)
        {
            iTween.ScaleTo(Level[0], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }

        else if (ScaleChange == 1)
        {
            iTween.ScaleTo(Level[1], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 2)
        {
            iTween.ScaleTo(Level[2], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 3)
        {
            iTween.ScaleTo(Level[3], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 4)
        {
            iTween.ScaleTo(Level[4], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 5)
        {
            iTween.ScaleTo(Level[5], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 6)
        {
            iTween.ScaleTo(Level[6], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 7)
        {
            iTween.ScaleTo(Level[7], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 8)
        {
            iTween.ScaleTo(Level[8], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 9)
        {
            iTween.ScaleTo(Level[9], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 10)
        {
            iTween.ScaleTo(Level[10], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
        else if (ScaleChange == 11)
        {
            iTween.ScaleTo(Level[11], iTween.Hash("x", 1.4f, "y", 1.4f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
        }
    }

    void Update()
    {
        if (loadingbar)
        {
            print("isOK");
            // Once loading finishes, Cycle is pinned at x = 3, the value the formula below gives
            // for progress 1.
            if (redbar.isDone == true)
            {
                Cycle.transform.position = new Vector3(3f, -0.8f, 0);
            }
            else
            {
                // Maps progress to x = progress * 5 - 2, so 0 gives -2, 0.5 gives 0.5 and 0.9
                // gives 2.5. The y and z values stay fixed at -0.8 and 0.
                cycleX = redbar.progress * 5;
                cycleX = cycleX - 2;
                print(cycleX);
                Cycle.transform.position = new Vector3(cycleX, -0.8f, 0);
            }
        }
    }

    /// <summary>
    /// The LevelN handlers differ only in the number they store. All of them load the same scene 2,
    /// so the "level" key is the only record of which button was pressed.
    /// </summary>
    public void Level1()
    {
        PlayerPrefs.SetInt("level", 1);
        Debug.Log("playerpref 1  ");
        LoadLevel();
    }
    public void Level2()
    {
        PlayerPrefs.SetInt("level", 2);
        Debug.Log("playerpref 2  ");
        LoadLevel();
    }
    public void Level3()
    {
        PlayerPrefs.SetInt("level", 3);
        Debug.Log("playerpref 3  ");
        LoadLevel();
    }
    public void Level4()
    {
        PlayerPrefs.SetInt("level", 4);
        Debug.Log("playerpref 4  ");
        LoadLevel();
    }
    public void Level5()
    {
        PlayerPrefs.SetInt("level", 5);
        Debug.Log("playerpref 5  ");
        LoadLevel();
    }
    public void Level6()
    {
        PlayerPrefs.SetInt("level", 6);
        Debug.Log("playerpref 6  ");
        LoadLevel();
    }
    public void Level7()
    {
        PlayerPrefs.SetInt("level", 7);
        Debug.Log("playerpref 7  ");
        LoadLevel();
    }
    public void Level8()
    {
        PlayerPrefs.SetInt("level", 8);
        Debug.Log("playerpref 8  ");
        LoadLevel();
    }
    public void Level9()
    {
        PlayerPrefs.SetInt("level", 9);
        Debug.Log("playerpref 9  ");
        LoadLevel();
    }
    public void Level10()
    {
        PlayerPrefs.SetInt("level", 10);
        Debug.Log("playerpref 10  ");
        LoadLevel();
    }
    public void Level11()
    {
        PlayerPrefs.SetInt("level", 11);
        Debug.Log("playerpref 11  ");
        LoadLevel();
    }
    public void Level12()
    {
        PlayerPrefs.SetInt("level", 12);
        Debug.Log("playerpref 12  ");
        LoadLevel();
    }
    /// <summary>
    /// Loads scene 0 synchronously, without showing the loading panel or moving Cycle.
    /// </summary>
    public void Home()
    {
        Debug.Log("back button press");
        Application.LoadLevel(0);

    }
    void LoadLevel()
    {
        // The canvas is hidden and the loading panel shown before the load starts. loadingbar is
        // raised so that the next Update starts moving Cycle.
        canvas.SetActive(false);
        loadingpanel.SetActive(true);
        loadingbar = true;
        redbar = Application.LoadLevelAsync(2);

        // The interstitial is requested only after the async load has been started, so the request
        // does not hold back the start of the load.
        TsAdsManager.ShowAdmobInterstitial();

    }
}
