/*
 * Drives level1 through Game.Load, Game.Run and Game.Touch and checks the hazard, the level
 * entries and the camera's opening, death and ad steps by reading transforms, component flags,
 * PlayerPrefs and the engine log. Values written between Load and the first Run are in place
 * before any frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoneWreckTests
{
    /// <summary>
    /// The marker copies, the lower or left end first.
    /// </summary>
    static Vector3[] Markers()
    {
        // Find returns only active objects, so hiding the first copy makes the next Find return
        // the other one; call this last, since that copy stays hidden.
        GameObject first = GameObject.Find("marker(Clone)");
        first.SetActive(false);
        return new[] { first.transform.position, GameObject.Find("marker(Clone)").transform.position };
    }

    [Fact]
    public void HazardWaitsThenEasesToOneEndTurnsBackAndSpins()
    {
        Game.Load("level1");
        // At 0.4 s the hazard still sits at its start x of 10 but has already rotated.
        Game.Run(0.4f);
        Transform hazard = Game.Find<Transform>("hazard");
        Assert.Equal(10f, hazard.position.x);
        Assert.NotEqual(0f, hazard.localRotation.z);
        // By 1.4 s it nears the left end at 8 without reaching it; by 2.4 s it has turned back
        // past 10 toward 12.
        Game.Run(1f);
        Assert.InRange(hazard.position.x, 8f, 9.9f);
        Game.Run(1f);
        Assert.InRange(hazard.position.x, 10.1f, 12f);
        Assert.Equal(new[] { new Vector3(8, 2, 0), new Vector3(12, 2, 0) }, Markers());
    }

    [Fact]
    public void VerticalHazardHasItsEndsBelowAndAbove()
    {
        Game.Load("level1");
        // Set before the first frame, so the hazard moves on y and its ends become 0 and 4 around
        // the start y of 2.
        Game.Find<BoneWreck>("hazard").horizontal = false;
        Game.Run(1.4f);
        Assert.InRange(Game.Find<Transform>("hazard").position.y, 0f, 1.9f);
        Assert.Equal(new[] { new Vector3(10, 0, 0), new Vector3(10, 4, 0) }, Markers());
    }
}

public class addlevelLockerTests
{
    [Fact]
    public void PlayerTouchingAnEntryLoadsTheSceneNamedLikeIt()
    {
        Game.Load("level1");
        Game.Run(0.1f);
        Game.Touch("mainmenu", "Player");
        Game.Run(0.1f);
        // Touching the entry named mainmenu loads the scene of that same name.
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void LockedEntryIsOffAndBlackedOut()
    {
        Game.Load("level1");
        // Only mainmenu is locked, so the level1 entry stays enabled.
        PlayerPrefs.SetInt("mainmenu_locked", 1);
        Game.Run(0.1f);
        GameObject entry = GameObject.Find("mainmenu");
        Assert.False(entry.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(new Color(0, 0, 0, 1), entry.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
        Assert.True(Game.Find<BoxCollider2D>("level1").enabled);
    }

    [Fact]
    public void OthersOrAnEmptyLevelToLockLoadNothing()
    {
        Game.Load("level1");
        Game.Run(0.1f);
        // Neither a non-player touch nor a player touch on an entry with an empty level2lock may
        // log an Application.LoadLevel line.
        Game.Touch("mainmenu", "enemy");
        Game.Find<addlevelLocker>("level1").level2lock = "";
        Game.Touch("level1", "Player");
        Game.Run(0.1f);
        Assert.DoesNotContain(Engine.log, line => line.StartsWith("Application.LoadLevel"));
    }
}

public class smoothFollowTests
{
    [Fact]
    public void LevelOpensFollowsThePlayerAndReloadsAfterDeath()
    {
        Game.Load("level1");
        // Mid-opening the sphere is partly scaled and the controls are off; by 2 s it is gone and
        // all three canvases are on.
        Game.Run(0.5f);
        Assert.Equal("1", Game.Find<Text>("levelName").text);
        Assert.InRange(Game.Find<Transform>("Sphere").localScale.x, 0.5f, 29f);
        Assert.False(Game.Find<Canvas>("CanvasControls").enabled);
        Game.Run(1.5f);
        Assert.Equal(0f, Game.Find<Transform>("Sphere").localScale.x);
        Assert.True(Game.Find<Canvas>("CanvasControls").enabled && Game.Find<Canvas>("CanvasWarning").enabled && Game.Find<Canvas>("CanvasFg").enabled);
        Assert.InRange(Game.Find<Transform>("Main Camera").position.x, -1f, 0f);
        Assert.True(AdMobAndroid.isInterstitalReady());

        // A death grows the sphere again, then counts one death in ias, reloads level1 and clears
        // deadTimer.
        Game.Touch("character", "death");
        Game.Run(0.2f);
        Assert.True(Game.Find<Transform>("Sphere").localScale.x > 10);
        Game.Run(0.4f);
        Assert.Equal(1, PlayerPrefs.GetInt("ias"));
        Assert.Contains("Application.LoadLevel level1", Engine.log);
        Assert.Equal(0f, Game.Find<charController>("character").deadTimer);
    }

    [Theory]
    [InlineData(1, false, 3, 5)]
    [InlineData(-1, false, 2, 5)]
    [InlineData(0, true, 0, 0)]
    public void RestartAfterDeathRestoresOrResetsWhatWasGone(int checkpoint, bool back, int restarts, int crystals)
    {
        // Checkpoint 1 leaves the crystal and skeleton gone and adds a restart; -1 changes neither
        // counter; 0 brings both back and zeroes both counters.
        Game.Load("level1");
        Game.Run(0.1f);
        GameObject.Find("crystal").SetActive(false);
        GameObject.Find("skeleton").SetActive(false);
        PlayerPrefs.SetInt("checkpoint", checkpoint);
        PlayerPrefs.SetInt("statsRestarts", 2);
        PlayerPrefs.SetInt("levelcrystals", 5);
        Game.Touch("character", "death");
        Game.Run(0.5f);
        Assert.Equal(back, GameObject.Find("crystal") != null);
        Assert.Equal(back, GameObject.Find("skeleton") != null);
        Assert.Equal(restarts, PlayerPrefs.GetInt("statsRestarts"));
        Assert.Equal(crystals, PlayerPrefs.GetInt("levelcrystals"));
    }

    [Fact]
    public void LongLevelNameGetsNoTitleAndNoFreshStart()
    {
        // The same scene builder under a longer name gives no title, and restarts are not zeroed
        // as in the checkpoint 0 row.
        Engine.AddScene("level1 in the cave", Program.Level1);
        Game.Load("level1 in the cave");
        PlayerPrefs.SetInt("statsRestarts", 2);
        Game.Run(0.1f);
        Assert.Null(Game.Find<Text>("levelName").text);
        Assert.Equal(2, PlayerPrefs.GetInt("statsRestarts"));
    }

    [Theory]
    [InlineData(2, false, 0, "AdMobAndroid.displayInterstital", 3)]
    [InlineData(5, true, 0, "AdColony.ShowVideoAd ADCOLONY_ZONE_ID", 6)]
    [InlineData(5, false, 0, "Advertisement.Show", 0)]
    [InlineData(8, false, 0, "Advertisement.Show", 0)]
    [InlineData(9, false, 0, null, 0)]
    [InlineData(2, false, 1, null, 3)]
    public void DeathsCountTowardAds(int deaths, bool video, int disableAds, string shown, int after)
    {
        Game.Load("level1");
        // Run past the opening first. Rows: 2 deaths show AdMob and count on; 5 with a video show
        // AdColony; 5 or 8 without a video show Advertisement and reset to 0; 9 shows nothing and
        // resets; DisableAds 1 shows nothing yet counts on.
        Game.Run(2f);
        PlayerPrefs.SetInt("ias", deaths);
        PlayerPrefs.SetInt("DisableAds", disableAds);
        AdColony.videoAvailable = video;
        Game.Find<smoothFollow>("Main Camera").showIas();
        Assert.Equal(shown == null ? new string[0] : new[] { shown }, Engine.log.Where(line => line.StartsWith("Ad")));
        Assert.Equal(after, PlayerPrefs.GetInt("ias"));
        Assert.False(Game.Find<Canvas>("CanvasControls").enabled || Game.Find<Canvas>("CanvasWarning").enabled);
    }
}
