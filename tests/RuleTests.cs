/*
 * Checks the narrower rules that the job tests rest on, using the same Play and Do helpers. It
 * covers the per-frame offsets of jump and slide, the knock-down timer after touching a dead
 * enemy, and which enemies and how many bug kids and babies each level brings. It also covers how
 * a grown baby reacts to enemies and the rose, and how the colour cycle wraps.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, related cases together.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void JumpSlideAndDashTakeTheirPoseAndOffset()
    {
        Play(1f);
        Transform player = Ob("Player").transform;
        // The frame after a left jump moves the player 0.08 left and 0.12 up in the jump pose.
        Do("click LeftButton", "click JumpButton", "frames 1");
        Vector3 at = player.position;
        Do("frames 1");
        Assert.True(Shown("PlayerJumpe"));
        Assert.Equal(at.x - 0.08f, player.position.x, 3);
        Assert.Equal(at.y + 0.12f, player.position.y, 3);
        // The slide keeps the last direction, and the run offset adds to it.
        Do("click DownButton", "frames 1");
        at = player.position;
        Do("frames 1");
        Assert.True(Shown("PlayerDown"));
        // One slide frame moves 0.1 left.
        Assert.Equal(at.x - 0.1f, player.position.x, 3);
        // The shooting pose shows at once, but rotation stays identity until the second press and
        // frame give 25 degrees about z and a gravity scale of 4.
        Do("click RightButton", "click ShootButton");
        Assert.True(Shown("PlayerShoot"));
        Assert.Equal(Quaternion.identity, player.rotation);
        Do("click ShootButton", "frames 1");
        Assert.Equal(Quaternion.Euler(0f, 0f, 25f), player.rotation);
        Assert.Equal(4f, player.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void ADeadEnemyKnocksThePlayerDown()
    {
        Play(1f);
        Get<EnemyMove>("EnemyOne").HealthEnemyInt = 0f;
        // While knocked down, the shoot button cannot replace the knocked pose.
        Do("touch Player EnemyOne", "frames 1", "click ShootButton");
        Assert.True(Shown("PlayerNock"));
        Assert.False(Shown("PlayerShoot"));
        // The knock ends 3 s after the countdown that Start set (2 s) runs out.
        Do("frames 200");
        // The two frame counts bracket the end of the knock.
        Assert.True(Shown("PlayerNock"));
        Do("frames 60");
        Assert.False(Shown("PlayerNock"));
        Assert.True(Shown("PlayerStand"));
    }

    [Fact]
    public void MoreEnemiesComeAtLevelsSixAndNine()
    {
        Play(6f);
        Assert.True(Shown("EnemyTwo"));
        Assert.False(Shown("EnemyThree"));
        Play(9f);
        Assert.True(Shown("EnemyThree"));
    }

    [Fact]
    public void WavesAndTheBabyCapGrowWithTheLevel()
    {
        Play(3f);
        // Level 3 brings two bug kids and level 6 brings four.
        Assert.Equal(2, Count("BugKid(Clone)"));
        Play(6f);
        Assert.Equal(4, Count("BugKid(Clone)"));
        // Half of level 4: a second baby comes at 5 s, no third at 10 s.
        Play(4f);
        Do("frames 560");
        Assert.Equal(2, Count("Baby(Clone)"));
    }

    [Fact]
    public void AGrownBabyMeetsEnemiesAndTheRose()
    {
        Play(3f);
        BabyGame baby = Get<BabyGame>("Baby(Clone)");
        baby.BugActiveInt = 12f;
        Do("touch EnemyOneStand Baby(Clone)");
        // At 12 the baby runs as a mother from an enemy, and SeeBabyInt stays 0.
        Assert.True(Shown("RunMother"));
        Assert.Equal(0f, baby.SeeBabyInt);
        // Homebound, an enemy costs it 12 / level health.
        baby.BugActiveInt = 26f;
        baby.HealthBabyInt = 50f;
        Do("touch EnemyOneStand Baby(Clone)");
        // At level 3 the cost is 12 / 3 = 4, taking health from 50 to 46.
        Assert.Equal(46f, baby.HealthBabyInt);
        Do("touch Baby(Clone) Rose");
        // Touching the rose moves the baby onto the player's position.
        Assert.Equal(Ob("Player").transform.position, baby.transform.position);
    }

    [Fact]
    public void TheColourWrapsFromWhiteToRed()
    {
        Play(1f);
        // Three presses reach white; a fourth returns to red.
        Do("click ColorButton", "click ColorButton", "click ColorButton", "frames 1");
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Get<SpriteRenderer>("PlayerStand").color);
        Do("click ColorButton", "frames 2");
        Assert.Equal(Red, Get<SpriteRenderer>("PlayerStand").color);
    }
}
