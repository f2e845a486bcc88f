/*
 * Drives the game scene through the host's text commands, with one xUnit fact per feature. Each
 * test calls Play to rebuild the scene at a chosen level, then sends clicks, touches, key presses
 * and frame advances through Do. It then checks positions, shown objects, component fields,
 * statics and the printed log. Between commands the tests read and set statics such as level,
 * score and player health directly, so a test can force a state (a near-dead baby, a zero-health
 * enemy, the win flag) and watch the next frame react. Said empties the captured output, so
 * calling it without using the result drops earlier lines before a check.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job the game offers.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartsALevel()
    {
        // A level of 0 has become 1 once the first frame has run, so no game runs below level 1.
        Play(0f);
        Assert.Equal(1f, PlayerMove.LevelGameInt);
        // Replaying rebuilds the scene. At level 3 the player starts at full health of 100, and
        // the level text reads 3 while the time, score and added-level texts read 0.
        Play(3f);
        Assert.Equal(100f, PlayerMove.HealtPlayerInt);
        Assert.Equal(new[] { "3", "0", "0", "0" }, new[] { "LevelGameText", "TimeleftText", "ScoreText", "AddLevelGameText" }.Select(t => Get<Text>(t).text));
        Vector3 player = Ob("Player").transform.position, enemy = Ob("EnemyOne").transform.position;
        // Spawn positions vary, so only ranges are checked: the player stands at y -1 anywhere in
        // x from -8 to 7, and the enemy appears between y 1 and 2.
        Assert.InRange(player.x, -8f, 7f);
        Assert.Equal(-1f, player.y);
        Assert.True(Shown("EnemyOne"));
        Assert.InRange(enemy.x, -8f, 7f);
        Assert.InRange(enemy.y, 1f, 2f);
    }

    [Fact]
    public void MovesWithTheButtons()
    {
        Play(1f);
        Transform player = Ob("Player").transform;
        float x = player.position.x;
        // Ten frames after a right click the player shows the running pose and faces right through
        // a scale x of -1. It has moved 0.35, which is ten of the 0.035 steps asserted for a
        // single frame further down.
        Do("click RightButton", "frames 10");
        Assert.True(Shown("PlayerRun"));
        Assert.False(Shown("PlayerStand"));
        Assert.Equal(x + 0.35f, player.position.x, 3);
        Assert.Equal(-1f, player.localScale.x);
        // With no further input, the running pose gives way to standing within 30 frames.
        Do("frames 30");
        Assert.True(Shown("PlayerStand"));
        Assert.False(Shown("PlayerRun"));
        // A player dropped to y -6 is put back at the origin on the next frame, and the check is
        // exact.
        player.position = new Vector3(2f, -6f, 0f);
        Do("frames 1");
        Assert.Equal(new Vector3(0f, 0f, 0f), player.position);
        // A run after a jump keeps to the ground, and a turn starts again from one step.
        Do("click JumpButton", "frames 1", "click LeftButton");
        Vector3 at = player.position;
        Do("frames 1");
        Assert.Equal(at.x - 0.035f, player.position.x, 3);
        Assert.Equal(at.y, player.position.y, 3);
        // A right turn one frame after the left step cancels it exactly, bringing x back to the
        // recorded value.
        Do("click RightButton", "frames 1");
        Assert.Equal(at.x, player.position.x, 3);
    }

    [Fact]
    public void CatchesABugAndFeedsABaby()
    {
        Play(2f);
        // Spawned objects carry the "(Clone)" suffix. Get returns the first object found with that
        // name.
        BabyGame baby = Get<BabyGame>("Baby(Clone)");
        baby.HealthBabyInt = 50f;
        PlayerMove.HealtPlayerInt = 50f;
        // Touching the baby while no bug has been caught leaves its BugActiveInt at 0.
        Do("touch Baby(Clone) PlayerStand");
        Assert.Equal(0f, baby.BugActiveInt);
        // After two bug touches the chat bubble shows, player health has gone from 50 to 51 and
        // the score from 0 to 1.
        Do("touch Player Bug(Clone)", "touch Player Bug(Clone)");
        Assert.True(Shown("ChatBug"));
        Assert.Equal(51f, PlayerMove.HealtPlayerInt);
        Assert.Equal(1f, PlayerMove.ScoreGameInt);
        // Delivering the caught bug raises BugActiveInt to 0.2 and baby health from 50 to 56. It
        // adds 20 to the score (1 to 21), hides the bubble and prints the "Ok" sound.
        Do("touch Baby(Clone) PlayerStand");
        Assert.Equal(0.2f, baby.BugActiveInt, 3);
        Assert.Equal(56f, baby.HealthBabyInt, 3);
        Assert.False(Shown("ChatBug"));
        Assert.Equal(21f, PlayerMove.ScoreGameInt);
        Assert.Contains("sound Ok", Said());
    }

    [Fact]
    public void ABabyDrainsAndEndsTheGame()
    {
        Play(1f);
        BabyGame baby = Get<BabyGame>("Baby(Clone)");
        // An enemy's standing pose touching the baby sets SeeBabyInt to 1 and switches the baby to
        // its running pose.
        Do("touch EnemyOneStand Baby(Clone)");
        Assert.Equal(1f, baby.SeeBabyInt);
        Assert.True(Shown("RunBaby"));
        // Health falls from 3 to about 1 in 50 frames. The next 50 frames empty it: the baby turns
        // black, the game-over panel shows and time stops.
        baby.HealthBabyInt = 3f;
        Do("frames 50");
        Assert.Equal(1f, baby.HealthBabyInt, 2);
        Assert.False(Shown("OverPanel"));
        Do("frames 50");
        Assert.Equal(new Color(0f, 0f, 0f, 1f), baby.RendererBaby.color);
        Assert.True(Shown("OverPanel"));
        Assert.Equal(0f, Time.timeScale);
        // With the time scale at 0 the countdown text must stay unchanged over 100 frames.
        string time = Get<Text>("TimeleftText").text;
        Do("frames 100");
        Assert.Equal(time, Get<Text>("TimeleftText").text);
    }

    [Fact]
    public void ABabyGrowsUpAndGoesHome()
    {
        Play(1f);
        BabyGame baby = Get<BabyGame>("Baby(Clone)");
        // One 0.2 delivery on top of 9.9 gives 10.1, and with it the mother pose replaces the baby
        // pose.
        baby.BugActiveInt = 9.9f;
        Do("touch Player Bug(Clone)", "touch Baby(Clone) PlayerStand");
        Assert.True(Shown("StandMother"));
        Assert.False(Shown("StandBaby"));
        // At 15 the borders steer the baby. The right border sets SeeBabyInt to 2.1, and the left
        // sets it to 2.2 and flips scale x to -1 on the next frame.
        baby.BugActiveInt = 15f;
        Do("touch Baby(Clone) BorderRight");
        Assert.Equal(2.1f, baby.SeeBabyInt);
        Do("touch Baby(Clone) BorderLeft", "frames 1");
        Assert.Equal(2.2f, baby.SeeBabyInt);
        Assert.Equal(-1f, baby.transform.localScale.x);
        // At 26, two touches of HomeBaby set SeeBabyInt to 3, add one to AddLevelGameInt and print
        // the "Mother" sound, but one arrival does not win level 1.
        baby.BugActiveInt = 26f;
        Do("touch Baby(Clone) HomeBaby", "touch Baby(Clone) HomeBaby");
        Assert.Equal(3f, baby.SeeBabyInt);
        Assert.Equal(1f, PlayerMove.AddLevelGameInt);
        Assert.Contains("sound Mother", Said());
        Assert.False(ManagerGame.WinTrue);
        // Level 1 needs a second arrival, by the next baby.
        baby.gameObject.name = "Mother";
        // TimeActiveAds is forced to 20 before the 260-frame wait; the win below is then expected
        // to print "banner shown".
        GoogleMobileAdsForMe.TimeActiveAds = 20f;
        Do("frames 260");
        Get<BabyGame>("Baby(Clone)").BugActiveInt = 26f;
        Said();
        // The second arrival brings AddLevelGameInt to 2, which at level 1 shows the win panel and
        // sets the time scale to 0.
        Do("touch Baby(Clone) HomeBaby", "frames 1");
        Assert.Equal(2f, PlayerMove.AddLevelGameInt);
        Assert.True(Shown("WinPanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("banner shown", Said());
    }

    [Fact]
    public void TheNextLevelFollowsAWin()
    {
        Play(3f);
        EnemyMove enemy = Get<EnemyMove>("EnemyOne");
        // An enemy whose health is 0 is moved up to y 10 within one frame.
        enemy.HealthEnemyInt = 0f;
        Do("frames 1");
        Assert.Equal(10f, enemy.transform.position.y);
        // Forcing a win with time stopped shows the win panel and hides the pause button on the
        // next frame. It also restores the enemy to 100 health at y -0.5.
        ManagerGame.WinTrue = true;
        Time.timeScale = 0f;
        Do("frames 1");
        Assert.True(Shown("WinPanel"));
        Assert.False(Shown("PauseButton"));
        Assert.Equal(100f, enemy.HealthEnemyInt);
        Assert.Equal(-0.5f, enemy.transform.position.y);
        // NextLevelButton raises level 3 to 4, sets the time scale back to 1, swaps the panels
        // back and shows Skin1.
        Do("click NextLevelButton", "frames 1");
        Assert.Equal(4f, PlayerMove.LevelGameInt);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("WinPanel"));
        Assert.True(Shown("PauseButton"));
        Assert.True(Shown("Skin1"));
        // Winning from level 11 and pressing next moves to level 12. A further win there shows the
        // panel without NextLevelButton.
        PlayerMove.LevelGameInt = 11f;
        ManagerGame.WinTrue = true;
        Do("frames 1", "click NextLevelButton", "frames 1");
        ManagerGame.WinTrue = true;
        Do("frames 1");
        Assert.True(Shown("WinPanel"));
        Assert.False(Shown("NextLevelButton"));
    }

    [Fact]
    public void EnemiesChaseAndArePushed()
    {
        Play(1f);
        Assert.True(Shown("EnemyOne"));
        // Level 1 activates only the first enemy.
        Assert.False(Shown("EnemyTwo"));
        Assert.False(Shown("EnemyThree"));
        Do("frames 1");
        Transform enemy = Ob("EnemyOne").transform;
        // The player is placed 3 units to the enemy's right. A touch on the player body makes the
        // enemy step 0.12 toward it in a frame, in its running pose.
        Ob("Player").transform.position = enemy.position + new Vector3(3f, 0f, 0f);
        float x = enemy.position.x;
        Do("touch Player EnemyOne", "frames 1");
        Assert.Equal(x + 0.12f, enemy.position.x, 3);
        Assert.True(Shown("EnemyOneRun"));
        x = enemy.position.x;
        // A touch on the standing pose instead gives a 0.2 step and the shooting pose.
        Do("touch PlayerStand EnemyOne", "frames 1");
        Assert.Equal(x + 0.2f, enemy.position.x, 3);
        Assert.True(Shown("EnemyOneShoot"));
        // Sliding into the enemy tilts it to 45 degrees about z.
        Do("click DownButton", "touch PlayerDown EnemyOne");
        Assert.Equal(Quaternion.Euler(0f, 0f, 45f), enemy.rotation);
        // The right border flips the enemy to scale x -1.
        Do("touch EnemyOne BorderRight");
        Assert.Equal(-1f, enemy.localScale.x);
        // An enemy at x 13 is sent back to CenterMap on the next frame.
        enemy.position = new Vector3(13f, 1f, 0f);
        Do("frames 1");
        Assert.Equal(Ob("CenterMap").transform.position, enemy.position);
    }

    [Fact]
    public void ShootingAnEnemyHurtsIt()
    {
        Play(2f);
        EnemyMove enemy = Get<EnemyMove>("EnemyOne");
        // A shot landing at level 2 takes the enemy from 100 to 94 health, adds 10 to the score
        // and plays the "TrueShoot" sound. The hit effect spawns where EnemyOneHit stands.
        Do("click ShootButton", "touch PlayerShoot EnemyOneHit");
        Assert.Equal(94f, enemy.HealthEnemyInt);
        Assert.Equal(10f, PlayerMove.ScoreGameInt);
        Assert.Contains("sound TrueShoot", Said());
        Assert.Equal(Ob("EnemyOneHit").transform.position, Ob("BoolPlayer(Clone)").transform.position);
        // With 5 health one more hit finishes the enemy. The next frame moves it to y 10 with
        // scale x 0.
        enemy.HealthEnemyInt = 5f;
        Do("touch PlayerShoot EnemyOneHit", "frames 1");
        Assert.Equal(10f, enemy.transform.position.y);
        Assert.Equal(0f, enemy.transform.localScale.x);
    }

    [Fact]
    public void AnEnemyHitHurtsThePlayer()
    {
        Play(2f);
        // An enemy hit takes the player from 100 to 98 health and the score from 0 to -10. The hit
        // effect spawns at the player.
        Do("touch EnemyOnePoint Player");
        Assert.Equal(98f, PlayerMove.HealtPlayerInt);
        Assert.Equal(-10f, PlayerMove.ScoreGameInt);
        Assert.Contains("sound TruePlay", Said());
        Assert.Equal(Ob("Player").transform.position, Ob("BoolEnemy(Clone)").transform.position);
        // At 2 health one more hit empties the bar, which shows the game-over panel and stops
        // time.
        PlayerMove.HealtPlayerInt = 2f;
        Do("touch EnemyOnePoint Player", "frames 1");
        Assert.True(Shown("OverPanel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EnemiesEatBugs()
    {
        Play(2f);
        EnemyMove enemy = Get<EnemyMove>("EnemyOne");
        enemy.HealthEnemyInt = 50f;
        // An enemy's mouth eating a bug takes its health from 50 to 51 and the score to -3. One of
        // the two starting bugs is left.
        Do("touch EnemyOneMouth Bug(Clone)", "frames 1");
        Assert.Equal(51f, enemy.HealthEnemyInt);
        Assert.Equal(-3f, PlayerMove.ScoreGameInt);
        Assert.Equal(1, Count("Bug(Clone)"));
    }

    [Fact]
    public void BugsAndBabiesSpawn()
    {
        Play(1f);
        // Level 1 starts with two bugs and one baby. After 360 frames there are four bugs but
        // still one baby.
        Assert.Equal(2, Count("Bug(Clone)"));
        Assert.Equal(1, Count("Baby(Clone)"));
        Do("frames 360");
        Assert.Equal(4, Count("Bug(Clone)"));
        Assert.Equal(1, Count("Baby(Clone)"));
    }

    [Fact]
    public void BirdsEatBugsAndFlyOff()
    {
        Play(1f);
        Assert.True(Shown("BirdBody"));
        // Touching the player sends the bird to a new spot within x -8 to 8 and y -1.5 to 0.
        Do("touch Player Bird");
        Vector3 at = Ob("Bird").transform.position;
        Assert.InRange(at.x, -8f, 8f);
        Assert.InRange(at.y, -1.5f, 0f);
        // After eating a bug the bird shows its ear pose 150 frames later. It is back in its
        // standing pose after 60 more.
        Do("touch Bird Bug(Clone)", "frames 150");
        Assert.True(Shown("BirdEar"));
        Assert.False(Shown("BirdStand"));
        Assert.Equal(1, Count("Bug(Clone)"));
        Do("frames 60");
        Assert.True(Shown("BirdStand"));
        // At level 2 the bird body is hidden.
        Play(2f);
        Assert.False(Shown("BirdBody"));
    }

    [Fact]
    public void TheColourButtonColoursThePlayer()
    {
        Play(1f);
        // The first press colours the standing and knocked poses and the swatch red within two
        // frames. The second turns the running pose yellow.
        Do("click ColorButton", "frames 2");
        Assert.Equal(Red, Get<SpriteRenderer>("PlayerStand").color);
        Assert.Equal(Red, Get<SpriteRenderer>("PlayerNock").color);
        Assert.Equal(Red, Get<Image>("ColorSwatch").color);
        Do("click ColorButton", "frames 2");
        Assert.Equal(new Color(1f, 1f, 0f, 1f), Get<SpriteRenderer>("PlayerRun").color);
    }

    [Fact]
    public void TheSkinButtonCyclesTheSkins()
    {
        Play(1f);
        // Skin3 shows at the start. Each press advances exactly one skin and wraps from Skin3 to
        // Skin1.
        Assert.True(Shown("Skin3"));
        foreach (string skin in new[] { "Skin1", "Skin2", "Skin3", "Skin1" })
        {
            Do("click SkinButton", "frames 1");
            Assert.Equal(new[] { skin }, new[] { "Skin1", "Skin2", "Skin3" }.Where(Shown));
        }
    }

    [Fact]
    public void PauseResumeAndRestart()
    {
        Play(1f);
        // Pausing stops time, shows the pause panel and hides the pause button; Resume reverses
        // all three.
        Do("click PauseButton", "frames 5");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("PauseButton"));
        Do("click ResumeButton", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Assert.True(Shown("PauseButton"));
        // The P key toggles the same pause on and off.
        Do("key P", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Do("key P", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Said();
        // Restart shows the loading panel. The "Main" scene load is printed only after 90 frames
        // and by 110.
        Do("click PauseButton", "click RestartButton", "frames 90");
        Assert.True(Shown("LoadingPanel"));
        Assert.DoesNotContain("scene Main", Said());
        Do("frames 20");
        Assert.Contains("scene Main", Said());
    }

    [Fact]
    public void TheLevelPanelChoosesALevel()
    {
        Play(3f);
        // Opening the level panel stops time and shows level buttons up to the current level 3
        // only.
        Do("click LevelButton", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("LV3"));
        Assert.False(Shown("LV4"));
        Do("click LevelCloseButton", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("LevelPanel"));
        Said();
        // The hidden LV4 ignores its click. LV2 hides the banner and reloads Main. The output is
        // compared after dropping carriage returns, so it holds for either newline style.
        Do("click LevelButton", "click LV4", "click LV2", "frames 1");
        Assert.Equal("no active button LV4\nbanner hidden\nscene Main\n", Said().Replace("\r", ""));
        Do("frames 1");
        Assert.Equal("2", Get<Text>("LevelGameText").text);
    }

    [Fact]
    public void MenuHelpAndQuit()
    {
        Play(1f);
        // Each pause-panel button loads its scene. Quit prints "quit" and sets Engine.QuitAsked.
        Do("click PauseButton", "click MenuButton", "frames 1");
        Assert.Contains("scene Menu", Said());
        Do("click PauseButton", "click HelpButton", "frames 1");
        Assert.Contains("scene Help", Said());
        Do("click PauseButton", "click QuitButton");
        Assert.Contains("quit", Said());
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void TheBestLevelIsShownKeptToTwelveAndSaved()
    {
        // The best level appears in HighscoreText and is written to PlayerPrefs.txt. Level 14 is
        // capped to 12.
        Play(5f);
        Do("frames 1");
        Assert.Equal("5", Get<Text>("HighscoreText").text);
        Assert.Contains("highscore=5", File.ReadAllText("PlayerPrefs.txt"));
        PlayerMove.LevelGameInt = 14f;
        Do("frames 2");
        Assert.Equal("12", Get<Text>("HighscoreText").text);
        Assert.Contains("highscore=12", File.ReadAllText("PlayerPrefs.txt"));
        // A lower level chosen later keeps the best one.
        Do("click LevelButton", "click LV2", "frames 2");
        Assert.Equal("12", Get<Text>("HighscoreText").text);
        Assert.Contains("highscore=12", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void TheSoundButtonTogglesTheVolume()
    {
        Play(1f);
        // Muting sets the volume to 0, swaps the audio icons and stops sound lines from being
        // printed.
        Do("click SoundButton");
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Get<Image>("OffAudio").enabled);
        Assert.False(Get<Image>("OnAudio").enabled);
        Said();
        Do("touch Player Bug(Clone)");
        Assert.DoesNotContain("sound", Said());
        Do("click SoundButton");
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Get<Image>("OnAudio").enabled);
    }

    [Fact]
    public void TheBannerShowsForNineteenSeconds()
    {
        Play(1f);
        Assert.Contains("banner shown", Said());
        // The two frame counts bracket the moment the banner is hidden.
        Do("frames 940");
        Assert.DoesNotContain("banner hidden", Said());
        Do("frames 20");
        Assert.Contains("banner hidden", Said());
        Assert.False(Shown("CloseAdsButton"));
        // The ad buttons and the pause panel each bring the banner back or take it down.
        Do("click OpenAdsButton");
        Assert.Contains("banner shown", Said());
        Do("click CloseAdsButton");
        Assert.Contains("banner hidden", Said());
        Do("click PauseButton", "frames 1");
        Assert.Contains("banner shown", Said());
        // A restart takes the old banner down with its scene.
        Do("click RestartButton", "frames 102");
        // Carriage returns are dropped so the three-line order check holds for either newline
        // style.
        Assert.Contains("banner hidden\nscene Main\nbanner shown", Said().Replace("\r", ""));
    }

    [Fact]
    public void TheCameraFollowsThePlayer()
    {
        Play(1f);
        // The camera tracks the player's position, offset by -10 in z.
        Do("click RightButton", "frames 5");
        Assert.Equal(Ob("Player").transform.position + new Vector3(0f, 0f, -10f), Ob("Camera").transform.position);
    }

    [Fact]
    public void HitEffectsVanish()
    {
        Play(2f);
        // A hit effect still exists 20 frames after the shot and is gone 10 frames later.
        Do("click ShootButton", "touch PlayerShoot EnemyOneHit", "frames 20");
        Assert.Equal(1, Count("BoolPlayer(Clone)"));
        Do("frames 10");
        Assert.Equal(0, Count("BoolPlayer(Clone)"));
    }
}
