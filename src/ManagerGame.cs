/*
 * Runs a round: it places the enemies and the player at random, shows the skin picked by SkinInt,
 * and opens the win or game-over panel from the static WinTrue and OverTrue flags. It enables one,
 * two or three enemies depending on the level. NextLevelButton moves up a level, clears the win,
 * reshuffles positions and cycles the skin. EnemyMove reads WinTrue in the same frames and
 * restores each enemy while the flag stays set.
 */
using UnityEngine;
using UnityEngine.UI;
public class ManagerGame : MonoBehaviour
{
    public GameObject EnemyOne, EnemyTwo, EnemyThree, WinPanel, OverPanel;
    //========WinAndOver=======
    public static bool WinTrue, OverTrue;
    //==========Color Skin============
    public static int SkinInt, ColorPlayerInt; // Skin and ColorPlayer
    public Image PlayerColorImage;
    public GameObject Skin1, Skin2, Skin3;
    //=========================
    void Start()
    {
        // Both flags are set elsewhere; in this class only NextLevelButton clears WinTrue again,
        // and only Start clears OverTrue.
        WinTrue = false;
        OverTrue = false;
        EnemyOne.SetActive(false);
        EnemyTwo.SetActive(false);
        EnemyThree.SetActive(false);
        // The int overload of Random.Range excludes the upper bound, so x lands on a whole number
        // from -8 to 7.
        EnemyOne.transform.position = new Vector3(Random.Range(-8, 8), Random.Range(2, 0), 0);
        EnemyTwo.transform.position = new Vector3(Random.Range(-8, 8), Random.Range(2, 0), 0);
        EnemyThree.transform.position = new Vector3(Random.Range(-8, 8), Random.Range(2, 0), 0);
        // Every start of this scene opens on skin 3.
        SkinInt = 3;//Skin1 , Skin2, Skin3
        // Random.Range(-1, 0) on ints can only return -1, so the player starts at y = -1.
        GameObject.Find("Player").transform.position = new Vector3(Random.Range(-8, 8), Random.Range(-1, 0), 0);
    }

    void Update()
    {
        // ColorPlayerInt wraps from 4 back to 1.
        if (ColorPlayerInt > 3)
        {
            ColorPlayerInt = 1 ;
        }
        //===========Skin ================
        if (SkinInt == 1)
        {
            Skin1.SetActive(true);
            Skin2.SetActive(false);
            Skin3.SetActive(false);
        } //Skin1, Skin2, Skin3
        if (SkinInt == 2)
        {
            Skin1.SetActive(false);
            Skin2.SetActive(true);
            Skin3.SetActive(false);
        }
        if (SkinInt == 3)
        {
            Skin1.SetActive(false);
            Skin2.SetActive(false);
            Skin3.SetActive(true);
        }
        // While a win is flagged, the ad timer is reset to 0 on every frame, so the banner stays
        // up for as long as the panel is open.
        if (WinTrue == true)
        {
            WinPanel.SetActive(true);
            GameObject.Find("ManagerGame").GetComponent<MenuAndButton>().pauseButton.SetActive(false);
            GameObject.Find("ManagerGame").GetComponent<MenuAndButton>().logoGame.SetActive(true);
            GoogleMobileAdsForMe.TimeActiveAds = 0;
        }
        else
        { 
            WinPanel.SetActive(false);
        }
        if (OverTrue == true)
        {
            // Game over also freezes time; in this class only NextLevelButton sets timeScale back
            // to 1.
            OverPanel.SetActive(true);
            GameObject.Find("ManagerGame").GetComponent<MenuAndButton>().pauseButton.SetActive(false);
            GameObject.Find("ManagerGame").GetComponent<MenuAndButton>().logoGame.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            OverPanel.SetActive(false);
        }
        //=========
        if (PlayerMove.LevelGameInt >= 1 && PlayerMove.LevelGameInt < 6)
        {
            // Level bands: levels 1 to 5 get one enemy, 6 to 8 get two, and 9 and up get three. A
            // level below 1 leaves the enemies as they were last set.
            EnemyOne.SetActive(true);
            EnemyTwo.SetActive(false);
            EnemyThree.SetActive(false);
        }
        if (PlayerMove.LevelGameInt >= 6 && PlayerMove.LevelGameInt < 9 )
        {
            EnemyOne.SetActive(true);
            EnemyTwo.SetActive(true);
            EnemyThree.SetActive(false);
        }
        if (PlayerMove.LevelGameInt >= 9 )
        {
            EnemyOne.SetActive(true);
            EnemyTwo.SetActive(true);
            EnemyThree.SetActive(true);
        }
    }

    public void NextLevelButton()
    {
        PlayerMove.LevelGameInt += 1;
        PlayerMove.AddLevelGameInt = 0;
        Time.timeScale = 1;
        PlayerMove.BabyIntBool = true;
        PlayerMove.BabyInt = 0;
        WinTrue = false;
        GameObject.Find("ManagerGame").GetComponent<MenuAndButton>().pauseButton.SetActive(true);
        GameObject.Find("ManagerGame").GetComponent<MenuAndButton>().logoGame.SetActive(false);
        EnemyOne.transform.position = new Vector3(Random.Range(-8, 8), Random.Range(2, 0), 0);
        EnemyTwo.transform.position = new Vector3(Random.Range(-8, 8), Random.Range(2, 0), 0);
        EnemyThree.transform.position = new Vector3(Random.Range(-8, 8), Random.Range(2, 0), 0);
        GameObject.Find("Player").transform.position = new Vector3(Random.Range(-8, 8), Random.Range(-1, 0), 0);
        // Each cleared level moves the skin 1, 2, 3, then back to 1.
        SkinInt += 1;
        if (SkinInt >= 4 )
            {
            SkinInt = 1;
            }
    }
    public void AddColorPlayerButton()
    {
        ColorPlayerInt += 1 ;
    }
}
