/*
 * Drives bossEnemy in the level1 scene. Each test loads the level, runs it for spans of seconds
 * and touches the boss with marker tags or calls its methods. It then checks the boss's transform,
 * Animator bools, health bar and Rigidbody2D, and the sound and load lines the stubs write to
 * Engine.log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class bossEnemyTests
{
    static bossEnemy Boss()
    {
        return Game.Find<bossEnemy>("boss");
    }

    [Fact]
    public void BossWalksTurnsAtAMarkerShowsItsHealthAndLeavesForTheMenuAfterDying()
    {
        Game.Load("level1");
        Game.Run(1f);
        Transform boss = Game.Find<Transform>("boss");
        // Level1 places the boss at x = 20, moving right, so after one second it must have moved
        // right by 0.5 to 2.
        Assert.InRange(boss.position.x, 20.5f, 22f);
        Assert.True(Game.Find<Animator>("boss").GetBool("walk"));
        Assert.Contains("AudioSource.PlayClipAtPoint footstepGround 1", Engine.log);
        Boss().health = 2;
        Game.Touch("boss", "bossturn");
        Game.Run(0.1f);
        // A y of 1 is a half turn about the y axis: Quaternion.Euler(0, 180, 0) is (0, 1, 0, 0).
        Assert.Equal(-1f, boss.localScale.z);
        Assert.Equal(1f, boss.localRotation.y, 3);
        Assert.Equal(2f / 3, Game.Find<Slider>("bossLife").value, 3);

        Game.Touch("boss", "death");
        Game.Run(0.9f);
        Assert.True(Game.Find<Rigidbody2D>("boss").isKinematic);
        Assert.True(Game.Find<Animator>("boss").GetBool("dead"));
        Assert.Contains("AudioSource.PlayClipAtPoint dead 1", Engine.log);
        // Application.LoadLevel only requests the scene, so the menu appears at the end of a frame
        // between 0.9 s and 1.1 s after the death contact.
        Assert.Equal("level1", Application.loadedLevelName);
        Game.Run(0.2f);
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void SecondTurnMarkerWithinTheLockIsIgnored()
    {
        Game.Load("level1");
        Game.Run(0.1f);
        Game.Touch("boss", "bossturn");
        Game.Run(0.5f);
        Game.Touch("boss", "bossturn");
        Assert.True(Boss().movingLeft);
        Game.Run(0.6f);
        Game.Touch("boss", "bossturn");
        // The second marker, 0.5 s after the first turn, is ignored; the third, 1.1 s after it,
        // turns the boss back.
        Assert.True(Boss().movingRight);
    }

    [Fact]
    public void BossJumpsAtAMarkerAndDoubleJumpsOnceWithAPassingEffect()
    {
        Game.Load("level1");
        Game.Run(0.1f);
        Game.Touch("boss", "bossjump");
        Game.Run(0.1f);
        Rigidbody2D body = Game.Find<Rigidbody2D>("boss");
        Assert.Equal(10f, body.velocity.y, 3);
        Assert.True(Game.Find<Animator>("boss").GetBool("jump"));
        body.velocity = Vector2.zero;
        Boss().Jump();
        Game.Run(0.6f);
        Assert.Equal("boss", Game.Find<Transform>("jumpEffect(Clone)").parent.name);
        Assert.Equal(Game.Find<Transform>("groundCheckboss").position, Game.Find<Transform>("jumpEffect(Clone)").position);
        body.velocity = Vector2.zero;
        Boss().Jump();
        Game.Run(0.2f);
        Assert.Null(GameObject.Find("jumpEffect(Clone)"));
        // Three jumps were asked for but only two played the sound: the marker jump and one double
        // jump.
        Assert.Equal(2, Engine.log.Count(line => line == "AudioSource.PlayClipAtPoint jump 1"));
    }

    [Fact]
    public void BossSwingsOnlyAtAPlayerCloseInFront()
    {
        Game.Load("level1");
        Game.Run(0.1f);
        Transform boss = Game.Find<Transform>("boss");
        Transform player = Game.Find<Transform>("character");
        // A player behind the boss, which is still moving right, draws no swing; a player in front
        // does.
        player.position = boss.position - new Vector3(0.5f, 0, 0);
        Game.Run(0.1f);
        Assert.DoesNotContain("AudioSource.PlayClipAtPoint attack 1", Engine.log);
        player.position = boss.position + new Vector3(0.5f, 0, 0);
        Game.Run(0.1f);
        Assert.Contains("AudioSource.PlayClipAtPoint attack 1", Engine.log);
        Assert.True(GameObject.Find("axeTrailboss") != null && Game.Find<CircleCollider2D>("axe").enabled);
        player.position = Vector3.zero;
        Game.Run(0.15f);
        Assert.True(Game.Find<Animator>("boss").GetBool("attack"));
        Game.Run(0.6f);
        Assert.Null(GameObject.Find("axeTrailboss"));
        Assert.False(Game.Find<CircleCollider2D>("axe").enabled);
    }

    [Fact]
    public void DamageTurnsTheBossAfterFourTenthsOfASecond()
    {
        Game.Load("level1");
        Game.Run(0.1f);
        Boss().takeDamage();
        Game.Run(0.35f);
        // The boss is still moving right 0.35 s after the hit and has turned by 0.45 s.
        Assert.True(Boss().movingRight);
        Game.Run(0.1f);
        Assert.True(Boss().movingLeft);
    }
}
