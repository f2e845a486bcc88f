/*
 * Handles the menus and scene changes: the level-select panel, pause and resume, restart, and a
 * two-second loading delay. Level buttons unlock as the shared HightCode.highscore reaches their
 * number, and 12 caps both the level and the best score. Other scripts work with it through the
 * statics LoadingBool, LevelPanelTrue, RestertTrue and NewPlay. ManagerGame reaches its
 * pauseButton and logoGame through the object named "ManagerGame".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuAndButton : MonoBehaviour
{
    public PlayerMove _PlayerMove;
    //========Panel==========
    [SerializeField]
    private GameObject pausePanel;
    [SerializeField]
    private GameObject PauseButtonOb;
    [SerializeField]
    private Button restartGameButton;

    public GameObject pauseButton;
    public GameObject logoGame;
    public GameObject LoadingPanel;
    //========LevelButton=========
    public GameObject LV1;
    public GameObject LV2;
    public GameObject LV3;
    public GameObject LV4;
    public GameObject LV5;
    public GameObject LV6;
    public GameObject LV7;
    public GameObject LV8;
    public GameObject LV9;
    public GameObject LV10;
    public GameObject LV11;
    public GameObject LVPlus;
    //========CanPause========
    public bool CanPause;
    public GameObject NextLevel;
    /// <summary>
    /// Every level start and every restart here sets this to true; no method in this class sets it
    /// false.
    /// </summary>
    public static bool NewPlay = false;
    
    //==========SkinIntText======
    public Text SkinIntText;

    /// <summary>
    /// While this is true, Update keeps time running and starts another WaitLoading on every frame;
    /// any copy that finds it false when it wakes does nothing.
    /// </summary>
    public static bool LoadingBool;
    public GameObject LevelPanel;
    public static bool LevelPanelTrue;
    public static bool RestertTrue;
    public static int AddSkinInt;

    void Start()
    {
        RestertTrue = false;
        AddSkinInt = 1;
        Time.timeScale = 1;
        CanPause = true;
    }

    void Update()
    {
        //=========LevelButton=========
        if (PlayerMove.LevelGameInt >= 12)
        {
            // Reaching level 12 hides the next-level button and pins the level there.
            NextLevel.SetActive(false);
            PlayerMove.LevelGameInt = 12;
        }

        // The unlock checks only ever turn buttons on, and each threshold is inclusive, so a best
        // of 7 shows LV1 through LV7.
        if (HightCode.highscore >= 1)
        {
            LV1.SetActive(true);
        }
        if (HightCode.highscore >= 2)
        {
            LV2.SetActive(true);
        }
        if (HightCode.highscore >= 3)
        {
            LV3.SetActive(true);
        }
        if (HightCode.highscore >= 4)
        {
            LV4.SetActive(true);
        }
        if (HightCode.highscore >= 5)
        {
            LV5.SetActive(true);
        }
        if (HightCode.highscore >= 6)
        {
            LV6.SetActive(true);
        }
        if (HightCode.highscore >= 7)
        {
            LV7.SetActive(true);
        }
        if (HightCode.highscore >= 8)
        {
            LV8.SetActive(true);
        }
        if (HightCode.highscore >= 9)
        {
            LV9.SetActive(true);
        }
        if (HightCode.highscore >= 10)
        {
            LV10.SetActive(true);
        }
        if (HightCode.highscore >= 11)
        {
            LV11.SetActive(true);
        }
        if (HightCode.highscore >= 12)
        {
            // Pinning the best score at 12 also caps what HightCode writes to PlayerPrefs.
            LVPlus.SetActive(true);
            HightCode.highscore = 12;
        }
        //=========================
        if (LevelPanelTrue == true)
        {
            // The panel follows the static flag on every frame, so other code opens or closes it
            // just by setting LevelPanelTrue.
            LevelPanel.SetActive(true);
        }
        if (LevelPanelTrue == false)
        {
            LevelPanel.SetActive(false);
        }
        // Keyboard on-off Pause
        if (Input.GetKeyDown(KeyCode.P))
        {
            // The P key flips CanPause: one press freezes time and shows the panel, the next
            // resumes.
            if (CanPause)
            {
                Debug.Log("pause");
                Time.timeScale = 0;
                CanPause = false;
                pausePanel.SetActive(true);
            }
            else
            {
                CanPause = true;
                Time.timeScale = 1;
                pausePanel.SetActive(false);
            }
        }

        // Time is forced to normal while loading because WaitForSeconds counts scaled time and
        // would never finish while paused at timeScale 0.
        if (LoadingBool  == true)
        {
            Time.timeScale = 1;
            StartCoroutine(WaitLoading());
        }
       
    }
    //=======================NextLevel=======================
    public void nextLevel1()
    {
        // Level 1 goes through the loading panel and WaitLoading, while levels 2 to 12 load "Main"
        // right away.
        LoadingBool = true;
        NewPlay = true;
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 1;
        LevelPanelTrue = false;
        LevelPanelTrue = false;
        pausePanel.SetActive(false);
        LoadingPanel.SetActive(true);
        StartCoroutine(WaitLoading());
    }
    public void nextLevel2()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 2;
        LevelPanelTrue = false;
        // This button also hides the panel object directly; the others leave that to Update
        // following LevelPanelTrue.
        LevelPanel.SetActive(false);
        LevelPanelTrue = false;
    }
    public void nextLevel3()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 3;
        LevelPanelTrue = false;
        LevelPanelTrue = false;
    }
    public void nextLevel4()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 4;
        LevelPanelTrue = false;
        LevelPanelTrue = false;
    }
    public void nextLevel5()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 5;
        LevelPanelTrue = false;
        LevelPanelTrue = false;
    }
    public void nextLevel6()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 6;
        LevelPanelTrue = false;
        LevelPanelTrue = false;
    }
    public void nextLevel7()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 7;
        LevelPanelTrue = false;
        LevelPanelTrue = false;
    }
    public void nextLevel8()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 8;
        LevelPanelTrue = false;
        LevelPanelTrue = false;
    }
    public void nextLevel9()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 9;
        LevelPanelTrue = false;
    }
    public void nextLevel10()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 10;
        LevelPanelTrue = false;
    }
    public void nextLevel11()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 11;
        LevelPanelTrue = false;
    }
    public void nextLevel12()
    {
        NewPlay = true;
        Application.LoadLevel("Main");
        Time.timeScale = 1;
        PlayerMove.LevelGameInt = 12;
        LevelPanelTrue = false;
    }

    //============================================================
    public void MenuButton()
    {
        Application.LoadLevel("Menu");
        LevelPanelTrue = false;
    }

    /// <summary>
    /// Opening level select freezes time; LevelButtonFalse clears the flag and restarts time.
    /// </summary>
    public void LevelButton()
    {
        LevelPanel.SetActive(true);
        LevelPanelTrue = true;
        RestertTrue = false;
        Time.timeScale = 0;
    }
    public void HelpButton()
    {
        Application.LoadLevel("Help");
    }
    public void LevelButtonFalse()
    {
        LevelPanelTrue = false;
        Time.timeScale = 1;
    }
    public void QuitButton()
    {
        Application.Quit();
    }

    //============Pause=========
    public void PauseButton()
    {
        // Pausing points the restart button at resume, clearing earlier listeners first so one
        // click cannot run several handlers. Resetting the ad timer brings the banner back while
        // paused.
        Time.timeScale = 0;
        RestertTrue = false;
        pausePanel.SetActive(true);

        restartGameButton.onClick.RemoveAllListeners();
        restartGameButton.onClick.AddListener(() => {  
            ResumeGame();
        });
        PauseButtonOb.SetActive(false);
        GoogleMobileAdsForMe.TimeActiveAds = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
        PauseButtonOb.SetActive(true);
    
       
    }

    /// <summary>
    /// Restart sets RestertTrue and takes the same two-second loading path as level 1, reloading
    /// "Main" without changing the level.
    /// </summary>
    public void RestartGame()
    {
        NewPlay = true;
        Time.timeScale = 1;
        pausePanel.SetActive(false);
        RestertTrue = true;

       LoadingBool = true;
       LoadingPanel.SetActive(true);
        StartCoroutine(WaitLoading());
        GoogleMobileAdsForMe.TimeActiveAds = 0;
    }
   //=============Skin+1=============
     public void AddSkinButton()
    {
        // Cycles the shared skin 1, 2, 3, 1; ManagerGame.Update shows the matching skin object.
        ManagerGame.SkinInt += 1; 
        if(ManagerGame.SkinInt > 3 )
        {
            ManagerGame.SkinInt = 1;
        }
    }
    //===========================
    IEnumerator WaitLoading()
    {
        // Waits two seconds of scaled time, then loads "Main" only if loading is still flagged, so
        // a later copy that finds the flag cleared does nothing.
        yield return new WaitForSeconds(2);
        if (LoadingBool == true)
        {
            Time.timeScale = 1;
            Application.LoadLevel("Main");
            LoadingPanel.SetActive(false);
            LoadingBool = false;
        }
    }
}
