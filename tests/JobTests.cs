/*
 * Drives the game through Host's command runs, one fact per feature, and checks panels, texts,
 * positions, colours and stored preferences after each step. Each test starts from Host.New, which
 * deletes the preferences file, and some then call Host.Again to start a later run on the same
 * preferences, so values written with PlayerPrefs before Again are what the new scene reads.
 * Commands in one Do call run in the given order. Printed output is captured only for that call,
 * so a printed line must be looked for in the Do that produced it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, each through example/'s scene and its commands.</summary>
public class JobTests
{
    [Fact]
    public void MenuAtStartInDeviceLanguageWithHiScoreAndRank()
    {
        // Host.New puts the language into LANG before building the scene, so a Spanish locale
        // yields the Spanish menu texts.
        Scene scene = Host.New("es_ES.UTF-8");
        Assert.True(scene.game.panelMenu.activeSelf);
        Assert.False(scene.game.panelCounters.activeSelf);
        Assert.Equal("Mejor marca: 0\n\nPrincipiante", scene.game.hiScore.text);
        Assert.Equal("¡arrastra el cubo!", scene.game.moveText.text);

        // Again's default language is en_US, so the rebuilt scene shows the stored 30 with an
        // English rank.
        PlayerPrefs.SetInt("hiscore", 30);
        scene = Host.Again();
        Assert.Equal("Hi-score: 30\n\nVery good!", scene.game.hiScore.text);
    }

    [Fact]
    public void RankIsGreatFrom50AndReallyGreatFrom75()
    {
        // New is called here only to reset the preferences file; each Again rebuilds the scene so
        // the newly stored hi-score feeds the rank text.
        Host.New();
        PlayerPrefs.SetInt("hiscore", 60);
        Assert.Equal("Hi-score: 60\n\nGreat", Host.Again().game.hiScore.text);
        PlayerPrefs.SetInt("hiscore", 80);
        Assert.Equal("Hi-score: 80\n\nReally great", Host.Again().game.hiScore.text);
    }

    [Fact]
    public void PlayAndReplayResetCountersWallsStarsAndColours()
    {
        Scene scene = Host.New();
        scene.Do("frames 60", "play", "hit Goal", "hit Goal", "frames 1");
        Assert.Equal("2", scene.game.goalsCounter.text);
        Assert.False(scene.game.panelMenu.activeSelf);

        // A Wall contact ends the run. Replay must then bring back the cube and reset both
        // counters, both wall sets and the stars.
        scene.Do("hit Wall", "replay", "frames 1");
        Assert.Equal("0", scene.game.goalsCounter.text);
        Assert.Equal("0", scene.game.starsCounter.text);
        Assert.True(scene.cube.activeSelf);
        // Selecting activeSelf per wall gives an ordered sequence, so this pins which of the five
        // walls in the first set stand after replay: only the second and third.
        Assert.Equal(new[] { false, true, true, false, false }, scene.game.walls1.Select(w => w.activeSelf));
        Assert.All(scene.game.walls2, w => Assert.True(w.activeSelf));
        Assert.All(scene.game.stars1.Concat(scene.game.stars2), s => Assert.False(s.activeSelf));
        AssertColoursMatch(scene);
    }

    [Fact]
    public void TrackScrollsRecyclesAndShowsInstructionsFirstTwoSeconds()
    {
        Scene scene = Host.New();
        scene.Do("play", "frames 30");
        // Host.Speed takes the larger one-frame drop in the two grounds' z and divides it by
        // Scene.FrameLength, giving a rate rather than a per-frame step.
        Assert.Equal(0.5, Host.Speed(scene), 3);
        Assert.True(scene.game.panelInstructions.activeSelf);
        // 130 frames after play, the instructions panel is expected to be hidden.
        scene.Do("frames 100");
        Assert.False(scene.game.panelInstructions.activeSelf);

        // UntilRecycled steps single frames until ground1's z jumps up, failing after 3000 frames.
        // Right after the jump, ground1 should lie 10 ahead of ground2, with every wall in its set
        // active.
        Host.UntilRecycled(scene, scene.game.ground1);
        Assert.Equal(10, scene.game.ground1.transform.position.z - scene.game.ground2.transform.position.z, 3);
        Assert.All(scene.game.walls1, w => Assert.True(w.activeSelf));
        AssertColoursMatch(scene);
    }

    [Fact]
    public void PressOnTheCubeThenDragMovesItsXButNotAbove500OrOffTheCube()
    {
        Scene scene = Host.New();
        // The press at (240, 100) lands on the cube, but a drag to y 550 is above the 500 limit,
        // so x stays 0. The next drag at y 100 moves the cube to 1.2.
        scene.Do("play", "press 240 100", "drag 300 550");
        Assert.Equal(0, scene.cube.transform.position.x, 3);
        scene.Do("drag 300 100");
        Assert.Equal(1.2, scene.cube.transform.position.x, 3);

        // A press at (100, 300), off the cube, and a press at y 600 both start drags that must not
        // move the cube, so x stays 1.2.
        scene.Do("release", "press 100 300", "drag 200 300", "release", "press 240 600", "drag 200 100", "release");
        Assert.Equal(1.2, scene.cube.transform.position.x, 3);
    }

    [Fact]
    public void GoalsCountRankNarrowSpeedUpReddenAndWinAt999()
    {
        Scene scene = Host.New();
        // The baseline speed is sampled before any goal is scored.
        scene.Do("frames 60", "play", "frames 240");
        float speed = Host.Speed(scene);

        // Wall positions are read only after ground1 recycles, so the new set reflects the 10
        // goals: the inner walls are expected at ±5.7.
        scene.Do(Host.Times(10, "hit Goal"));
        Host.UntilRecycled(scene, scene.game.ground1);
        Assert.Equal("10", scene.game.goalsCounter.text);
        Assert.Equal("Good", scene.game.message.text);
        Assert.Equal(-5.7, scene.game.walls1[0].transform.Find("Wleft").localPosition.x, 3);
        Assert.Equal(5.7, scene.game.walls1[0].transform.Find("WRight").localPosition.x, 3);

        // At 25 goals the directional light is expected to have shifted colour, to green 0.81 and
        // blue 0.70.
        scene.Do(Host.Times(15, "hit Goal"));
        Color light = scene.game.dirLight.GetComponent<Light>().color;
        Assert.Equal(0.81, light.g, 3);
        Assert.Equal(0.70, light.b, 3);

        // Five more goals make 30, and the track should then be exactly 0.1 faster than the
        // baseline.
        scene.Do(Host.Times(5, "hit Goal"));
        Assert.Equal(speed + 0.1, Host.Speed(scene), 3);

        // 969 more goals reach 999. After one frame the Winner message and the won panel show.
        // Once ground1 recycles, no active object tagged Goal or Star remains.
        scene.Do(Host.Times(969, "hit Goal"));
        scene.Do("frames 1");
        Assert.Equal("Winner", scene.game.message.text);
        Assert.True(scene.game.panelWon.activeSelf);
        Host.UntilRecycled(scene, scene.game.ground1);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Goal"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Star"));
    }

    [Fact]
    public void StarIsHiddenAndCounted()
    {
        Scene scene = Host.New();
        scene.Do("play");
        // UntilStarShown runs up to 6000 single frames until an object tagged Star exists. The
        // first one found is the star that must be hidden by the contact.
        Host.UntilStarShown(scene);
        GameObject star = GameObject.FindGameObjectsWithTag("Star")[0];
        scene.Do("hit Star", "frames 1");
        Assert.False(star.activeSelf);
        Assert.Equal("1", scene.game.starsCounter.text);
    }

    [Fact]
    public void CrashShowsMenuSavesHiScoreAndHidesTheCube()
    {
        Scene scene = Host.New();
        // The Deaths line printed by the crash is in this Do's output. With no star collected,
        // continue is expected to stay hidden while replay shows.
        string output = scene.Do("frames 60", "play", "hit Goal", "hit Goal", "hit Goal", "hit Wall");
        Assert.Contains("Deaths: 1", output);
        Assert.True(scene.game.panelMenu.activeSelf);
        Assert.True(scene.buttons["replay"].activeSelf);
        Assert.False(scene.buttons["continue"].activeSelf);
        Assert.False(scene.cube.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("hiscore"));
        Assert.Equal("Hi-score: 3\n\nBeginner", scene.game.hiScore.text);
    }

    [Fact]
    public void ContinueCostsAStarBringsTheCubeBackAndRampsTheSpeed()
    {
        Scene scene = Host.New();
        scene.Do("play");
        // One collected star makes continue available after the crash, and spending it puts the
        // stars counter back to 0.
        Host.UntilStarShown(scene);
        scene.Do("hit Star", "hit Wall");
        Assert.True(scene.buttons["continue"].activeSelf);

        scene.Do("continue", "frames 1");
        Assert.True(scene.cube.activeSelf);
        Assert.False(scene.game.panelMenu.activeSelf);
        Assert.Equal("0", scene.game.starsCounter.text);
        // Right after continue the speed restarts at 0.5, and it is expected to reach at least 3
        // after 240 frames.
        Assert.Equal(0.5, Host.Speed(scene), 3);
        scene.Do("frames 240");
        Assert.True(Host.Speed(scene) >= 3);
    }

    [Fact]
    public void PauseStopsTheTrackAndCoroutines()
    {
        Scene scene = Host.New();
        // Pausing right after play should leave ground1's z unchanged through 120 frames.
        scene.Do("play", "pause");
        float z = scene.game.ground1.transform.position.z;
        scene.Do("frames 120");
        Assert.True(scene.game.panelPause.activeSelf);
        Assert.Equal(z, scene.game.ground1.transform.position.z);

        scene.Do("unpause");
        Assert.False(scene.game.panelPause.activeSelf);
        // The one-second wait before the speed ramps up stood still while paused.
        Assert.Equal(0.5, Host.Speed(scene), 3);
    }

    [Fact]
    public void SoundOffAndOn()
    {
        Scene scene = Host.New();
        // Sound off sets AudioListener.volume to 0 and swaps which of the two sound buttons is
        // shown; sound on reverses both.
        scene.Do("sound off");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(scene.buttons["sound on"].activeSelf);
        Assert.False(scene.buttons["sound off"].activeSelf);
        scene.Do("sound on");
        Assert.Equal(1, AudioListener.volume);
        Assert.False(scene.buttons["sound on"].activeSelf);
    }

    [Fact]
    public void RatingPromptEvery25thGameUntilRated()
    {
        Scene scene = Host.New();
        // Games 1 to 24 end without the rate panel. The 25th shows it, and rate later just closes
        // it.
        scene.Do("frames 60");
        for (int game = 1; game < 25; game++)
        {
            scene.Do("play", "hit Wall");
            Assert.False(scene.game.panelRate.activeSelf);
        }
        scene.Do("play", "hit Wall");
        Assert.True(scene.game.panelRate.activeSelf);
        scene.Do("rate later");
        Assert.False(scene.game.panelRate.activeSelf);

        // With games_played set to 49, the next play is the 50th, which prompts again. On the
        // default Android platform, rate now prints the Google Play link.
        PlayerPrefs.SetInt("games_played", 49);
        scene.Do("play", "hit Wall");
        Assert.True(scene.game.panelRate.activeSelf);
        Assert.Contains("Application.OpenURL: https://play.google.com/", scene.Do("rate now"));

        // Once the game has been rated, the 75th game gets no prompt.
        PlayerPrefs.SetInt("games_played", 74);
        scene.Do("play", "hit Wall");
        Assert.False(scene.game.panelRate.activeSelf);
    }

    [Fact]
    public void ShareCapturesWithoutTheSubPanelAndSharesTheMessage()
    {
        Scene scene = Host.New();
        // The first frame after share hides the menu sub-panel during the capture. Ten frames
        // later the sub-panel is back, and the printed share line carries the translated message
        // and a 480x800 image.
        scene.Do("share", "frames 1");
        Assert.False(scene.game.subPanelMenu.activeSelf);
        string output = scene.Do("frames 10");
        Assert.True(scene.game.subPanelMenu.activeSelf);
        Assert.Contains(Translator._t(Translator.Messages.share_message) + " | 480x800 image", output);
    }

    [Fact]
    public void KeysSaveScreenshotsAndChangeColours()
    {
        Scene scene = Host.New();
        // Each S key press saves a numbered screenshot at 3x scale, counting from 1.
        string output = scene.Do("key S", "key S");
        Assert.Contains("screenshot_1.png at 3x", output);
        Assert.Contains("screenshot_2.png at 3x", output);

        // The new colour is picked at random from a seed that Host fixes at 7, so C is pressed up
        // to 20 more times until the background differs. The walls must then wear the matching
        // colour.
        scene.Do("key C");
        Color before = Camera.main.backgroundColor;
        for (int i = 0; i < 20 && Camera.main.backgroundColor.Equals(before); i++)
        {
            scene.Do("key C");
        }
        Assert.NotEqual(before, Camera.main.backgroundColor);
        AssertColoursMatch(scene);
    }

    [Fact]
    public void AutoplayAfter21TapsSteersUntilATouch()
    {
        // Twenty taps leave autoplay off; the 21st turns it on and prints that it did.
        Scene scene = Host.New();
        scene.Do("play");
        scene.Do(Host.Times(20, "tap"));
        Assert.False(scene.cube.GetComponent<Autoplay>().enabled);
        Assert.Contains("Autoplay enabled", scene.Do("tap"));

        // After 30 frames, autoplay should have steered the cube to the x of the second wall in
        // the first set. Any press turns autoplay off again.
        scene.Do("frames 30");
        Assert.Equal(scene.game.walls1[1].transform.position.x, scene.cube.transform.position.x, 3);

        scene.Do("press 100 300");
        Assert.False(scene.cube.GetComponent<Autoplay>().enabled);
    }

    [Fact]
    public void TrapWallsFrom50GoalsShuttleBetweenBounds()
    {
        Scene scene = Host.New();
        // After 50 goals, up to 20 ground recycles are waited through until walls1 holds a Trap1
        // wall, since a trap need not appear in every set.
        scene.Do("frames 60", "play");
        scene.Do(Host.Times(50, "hit Goal"));
        Wall trap = null;
        for (int i = 0; i < 20 && trap == null; i++)
        {
            Host.UntilRecycled(scene, scene.game.ground1);
            trap = scene.game.walls1.Select(w => w.GetComponent<Wall>()).FirstOrDefault(w => w.type == Wall.WallType.Trap1);
        }
        Assert.NotNull(trap);

        // In the menu the track stands still, so the trap is watched on its own.
        scene.Do("hit Wall");
        // least and most start at 0, so the bounds are met only if the trap swings past zero both
        // ways. Over 2000 frames it should reach about -1.3 and 1.3.
        float least = 0;
        float most = 0;
        for (int i = 0; i < 2000; i++)
        {
            scene.Do("frames 1");
            least = System.Math.Min(least, trap.transform.position.x);
            most = System.Math.Max(most, trap.transform.position.x);
        }
        Assert.InRange(least, -1.31, -1.29);
        Assert.InRange(most, 1.29, 1.31);
    }

    [Fact]
    public void TheCubeSpins()
    {
        Scene scene = Host.New();
        // Ten frames should turn the cube by 15 degrees around x and 10 around y, read as
        // differences of Euler angles.
        Vector3 before = scene.cube.transform.eulerAngles;
        scene.Do("frames 10");
        Assert.Equal(15, scene.cube.transform.eulerAngles.x - before.x, 2);
        Assert.Equal(10, scene.cube.transform.eulerAngles.y - before.y, 2);
    }

    [Fact]
    public void TextsInEnglishSpanishAndEnglishForOtherLanguages()
    {
        // en_GB gives English texts, es_MX Spanish, and fr_FR falls back to English.
        Assert.Equal("Hi-score: 0\n\nBeginner", Host.New("en_GB.UTF-8").game.hiScore.text);
        Assert.Equal("Pausado\n", Host.New("es_MX.UTF-8").game.pausedText.text);
        Assert.Equal("Paused\n", Host.New("fr_FR.UTF-8").game.pausedText.text);

        // GetAllItems is expected to list all 34 messages in ascending value order, from
        // drag_the_cube to share_message.
        Translator.Messages[] all = Translator.GetAllItems<Translator.Messages>().ToArray();
        Assert.Equal(34, all.Length);
        Assert.Equal(Translator.Messages.drag_the_cube, all[0]);
        Assert.Equal(Translator.Messages.share_message, all[33]);
        Assert.Equal(all.OrderBy(m => (int)m), all);
    }

    [Fact]
    public void SetLanguageTakesTheStoredNameOverTheDevice()
    {
        // A name passed to setLanguage wins over LANG in the next run too, as Again shows. A name
        // with no texts of its own gives English.
        Host.New();
        Translator.setLanguage("Spanish");
        Assert.Equal("Mejor marca: ", Translator._t(Translator.Messages.hi_score));
        Assert.Equal("Mejor marca: 0\n\nPrincipiante", Host.Again().game.hiScore.text);

        Translator.setLanguage("Klingon");
        Assert.Equal("Hi-score: ", Translator._t(Translator.Messages.hi_score));
    }

    [Fact]
    public void HighScoreAndGamesPlayedOutlastARun()
    {
        // The crash after three goals stores hiscore 3 and counts one game. The new run shows that
        // score, and play in that run makes games_played 2.
        Scene scene = Host.New();
        scene.Do("frames 60", "play", "hit Goal", "hit Goal", "hit Goal", "hit Wall");

        scene = Host.Again();
        Assert.Equal("Hi-score: 3\n\nBeginner", scene.game.hiScore.text);
        scene.Do("play");
        Assert.Equal(2, PlayerPrefs.GetInt("games_played"));
    }

    /// <summary>The walls wear the colour that goes with the background's.</summary>
    private static void AssertColoursMatch(Scene scene)
    {
        // IndexOf compares colours by equality, so the background must be exactly one of
        // groundColors. Every wall's material colour is then checked against the wallColors entry
        // at the same index.
        int colour = System.Array.IndexOf(scene.game.groundColors, Camera.main.backgroundColor);
        Assert.True(colour >= 0);
        Assert.All(GameObject.FindGameObjectsWithTag("Wall"), w => Assert.Equal(scene.game.wallColors[colour], w.GetComponent<Renderer>().material.color));
    }
}
