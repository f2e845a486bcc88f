/*
 * Keeps the best level reached in the static highscore and writes it to PlayerPrefs under
 * "highscore" on every frame. It also lifts a level of 0 or below toward 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class HightCode : MonoBehaviour
{
    public static float highscore;
    public Text highscoreText;
    public PlayerMove _PlayerMove;
    void Start()
    {
        // Starts from the stored best level, or from the current level when that is higher.
        highscore = Mathf.Max(PlayerPrefs.GetFloat("highscore"), PlayerMove.LevelGameInt);
    }

    void Update()
    {
        if (MenuAndButton.LoadingBool == false)
        { highscoreText.text = highscore.ToString(); }
        // The level rises by one per frame, so a level of -1 reaches 1 after two frames.
        if (PlayerMove.LevelGameInt <= 0)
        {
            PlayerMove.LevelGameInt += 1;
        }
        if (PlayerMove.LevelGameInt > highscore)
        {
            highscore = PlayerMove.LevelGameInt;
        }
        OnDestroy();
    }
    void OnDestroy()
    {
        PlayerPrefs.SetFloat("highscore", highscore);
        PlayerPrefs.Save();
    }

}
