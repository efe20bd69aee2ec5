/*
 * Checks the timing, threshold and platform rules behind the game's features, each from a fresh
 * Host.New scene driven by commands. Preferences are written directly with PlayerPrefs to jump to
 * a chosen game count, and each Do call's printed output is searched for the ad and store calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void ContactsWithinOneSecondOfAContinueAreIgnoredAndTheLastStarHidesContinue()
    {
        Scene scene = Host.New();
        scene.Do("play");
        Host.UntilStarShown(scene);
        // After continue, a wall contact 59 frames later is ignored and the cube stays. Two frames
        // on, a contact ends the run, and with the only star spent, continue is hidden.
        scene.Do("hit Star", "hit Wall", "continue", "frames 59", "hit Wall");
        Assert.True(scene.cube.activeSelf);

        scene.Do("frames 2", "hit Wall");
        Assert.False(scene.cube.activeSelf);
        Assert.False(scene.buttons["continue"].activeSelf);
    }

    [Fact]
    public void NoTrapsBelow50Goals()
    {
        Scene scene = Host.New();
        scene.Do("frames 60", "play");
        // 49 goals is one short of 50, so through ten recycles every wall in both sets stays
        // Normal.
        scene.Do(Host.Times(49, "hit Goal"));
        for (int i = 0; i < 10; i++)
        {
            Host.UntilRecycled(scene, scene.game.ground1);
            Assert.All(scene.game.walls1.Concat(scene.game.walls2), w => Assert.Equal(Wall.WallType.Normal, w.GetComponent<Wall>().type));
        }
    }

    [Fact]
    public void AdOnEveryThirdCrashOnPhonesOnly()
    {
        Scene scene = Host.New();
        scene.Do("frames 60");
        // Over six play-and-crash runs on Android, the ad call appears on the third and sixth. On
        // the OSX editor platform, three crashes show none.
        bool[] ads = Enumerable.Range(0, 6).Select(i => scene.Do("play", "hit Wall").Contains("Advertisement.Show")).ToArray();
        Assert.Equal(new[] { false, false, true, false, false, true }, ads);

        scene = Host.New(platform: RuntimePlatform.OSXEditor);
        scene.Do("frames 60");
        Assert.DoesNotContain("Advertisement.Show", scene.Do("play", "hit Wall", "play", "hit Wall", "play", "hit Wall"));
    }

    [Fact]
    public void RatingOpensTheAppStoreOnIPhoneAndNeverAsksAgainAfterNever()
    {
        // With games_played set to 24, this play is the 25th, which prompts. On iPhone, rate now
        // opens the App Store link.
        Scene scene = Host.New(platform: RuntimePlatform.IPhonePlayer);
        PlayerPrefs.SetInt("games_played", 24);
        scene.Do("frames 60", "play", "hit Wall");
        Assert.Contains("Application.OpenURL: https://itunes.apple.com/", scene.Do("rate now"));

        scene = Host.New();
        PlayerPrefs.SetInt("games_played", 24);
        // Rate never closes the panel, and the 50th game then shows no prompt.
        scene.Do("frames 60", "play", "hit Wall", "rate never");
        Assert.False(scene.game.panelRate.activeSelf);
        PlayerPrefs.SetInt("games_played", 49);
        scene.Do("play", "hit Wall");
        Assert.False(scene.game.panelRate.activeSelf);
    }

    [Fact]
    public void NothingCountsInTheMenuOrWhilePaused()
    {
        Scene scene = Host.New();
        // A wall contact in the menu prints no Deaths line and leaves replay hidden.
        Assert.DoesNotContain("Deaths", scene.Do("frames 60", "hit Wall"));
        Assert.False(scene.buttons["replay"].activeSelf);

        // While paused, the goal, wall and drag commands have no effect: after unpausing, the
        // counter stays 0 and the cube stays active at x 0.
        scene.Do("play", "frames 60", "pause", "hit Goal", "hit Wall", "press 240 100", "drag 300 100", "release", "unpause", "frames 1");
        Assert.Equal("0", scene.game.goalsCounter.text);
        Assert.True(scene.cube.activeSelf);
        Assert.Equal(0, scene.cube.transform.position.x, 3);
    }
}
