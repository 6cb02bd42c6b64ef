/*
 * Drives the game through Host.Do text commands such as scene, click, drag, wait, key and send,
 * then checks names, positions, enabled flags and printed output. xUnit makes a new instance for
 * every test, so the constructor re-registers scenes and resets the engine and the ad settings
 * each time. Play swaps Console.Out, which is why the assembly turns off parallel tests.
 */
using System;
using System.IO;
using System.Linq;
using brilarix;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// Each job played from the start's scene layouts with the host's own commands, as a player would.
public class GameTests
{
    /// <summary>
    /// Heights of the five bubble rows that SoapTheBubbles sweeps.
    /// </summary>
    static readonly string[] rows = { "0.5", "1", "1.5", "2", "2.5" };
    /// <summary>
    /// Clicks the shower button, then drags the shower around a rectangle from x -4.41 to 1.09 and
    /// y -0.61 to 0.39.
    /// </summary>
    static readonly string[] showerTheBubbles =
        { "click showerbtn", "drag shower -4.41 -0.61", "drag shower 1.09 -0.61", "drag shower 1.09 0.39", "drag shower -4.41 0.39" };

    /// <summary>
    /// Tests that change Advertisement.ready or result rely on this per-test reset to ready and
    /// Finished.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        Engine.Reset();
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
    }

    // Plays the commands and returns what the game printed.
    static string Play(params string[] commands)
    {
        // Only output written while these commands run is captured, and the old writer is put back
        // for the next call.
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        foreach (var command in commands)
            Host.Do(command);
        Console.SetOut(console);
        return printed.ToString();
    }

    static void SoapTheBubbles()
    {
        // Each row takes two drags, at x -1.3 and then 1.8, which makes ten drags for the five
        // rows.
        foreach (var y in rows)
            Play($"drag soap -1.3 {y}", $"drag soap 1.8 {y}");
    }

    static GameObject Get(string name) => Engine.Named(name);
    static Vector3 At(string name) => Get(name).transform.position;
    static bool On<T>(string name) where T : Behaviour => Get(name).GetComponent<T>().enabled;

    [Fact]
    public void PlayGoesThroughLoadingSceneToScene1AndTheStoreButtonsOpenTheirAddresses()
    {
        string printed = Play("scene HomeScene", "click rateUs", "click moreFun", "click plybtn");
        Assert.Contains("OpenURL " + Scenes.RateUrl, printed);
        Assert.Contains("OpenURL " + Scenes.MoreUrl, printed);
        // The second click on plybtn is refused, and the frames run before the scene leaves
        // HomeScene must add up to 2 seconds, compared to one decimal place.
        double clicked = Engine.time;
        Assert.False(Engine.Click(Get("plybtn")));
        while (Engine.scene == "HomeScene")
            Engine.Frame();
        Assert.Equal(2, Engine.time - clicked, 1);
        Assert.Equal("LoadingScene", Engine.scene);
        // LoadingScene hands over to Scene1 after a single further frame.
        Engine.Frame();
        Assert.Equal("Scene1", Engine.scene);
    }

    [Fact]
    public void EachSceneShowsItsBanner()
    {
        // Contains on the split array needs each banner message as a whole line, not as part of a
        // longer one.
        foreach (var (scene, banner) in new[] { ("HomeScene", "BannerTop"), ("Scene1", "BannerTopRight"),
            ("Scene2", "top"), ("Scene3", "middle"), ("Scene4", "bottom") })
            Assert.Contains("Banner at " + banner, Play("scene " + scene).Split(Environment.NewLine));
    }

    [Fact]
    public void Scene1BandagesInOrderThenBringsTheNextButton()
    {
        Play("scene Scene1", "wait 7.1");
        // These numeric asserts compare to two decimal places.
        Assert.Equal(0, At("Main Camera").x, 2);
        Assert.True(Get("girlobj2").activeSelf);
        Assert.Equal(-400, At("Scroll View").x, 2);
        // One second after btn0 the bandage has slid in to x -3.1, and dragging it to the origin
        // enables its Animator and the next button.
        Play("click btn0", "wait 1");
        Assert.Equal(-3.1f, At("band0").x, 2);
        Play("drag band0 0 0");
        Assert.True(On<Animator>("band0"));
        Assert.True(On<Button>("btn1"));
        // band1 is clicked rather than dragged, and band2 is dragged, before nxtbtn settles at x
        // 306.
        Play("click btn1", "click btn2", "wait 1", "click band1", "wait 4.1", "drag band2 0 0", "wait 3.1");
        Assert.Equal(306, At("nxtbtn").x, 2);
    }

    [Fact]
    public void Scene2SoapsThe30BubblesAndTheShowerWashesThemAway()
    {
        Play("scene Scene2");
        SoapTheBubbles();
        Assert.True(On<Button>("showerbtn"));
        // The soap ends at -1.95 rather than at the last drag point of 1.8, so it is moved after
        // the last row.
        Assert.Equal(-1.95f, At("soap").x, 2);
        Play(showerTheBubbles);
        Assert.Null(Get("bubble29"));
        Assert.False(Get("shower").activeSelf);
        Assert.True(Get("maskimg2").activeInHierarchy);
    }

    [Fact]
    public void Scene2PlayedAgainScrubsAllFourSpotsBeforeTheShampoo()
    {
        // Both rounds scrub four times and rinse at x -3. The second round then rinses at -2 and
        // -1, and shampoobj stays hidden until a fourth rinse at 0. The first round's rinse
        // therefore does not count towards the second.
        for (int play = 0; play < 2; play++)
        {
            Play("scene Scene2");
            SoapTheBubbles();
            Play(showerTheBubbles);
            Play("click maskimg2", "wait 3.2", "send brush scrubcolor", "send brush scrubcolor", "send brush scrubcolor", "send brush scrubcolor",
                "click showerbtn", "drag shower -3 -0.6");
        }
        Play("drag shower -2 -0.6", "drag shower -1 -0.6", "wait 3.1");
        Assert.False(Get("shampoobj").activeSelf);
        Play("drag shower 0 -0.6", "wait 3.1");
        Assert.True(Get("shampoobj").activeSelf);
    }

    [Fact]
    public void ASpotIsSoapedOnceHoweverOftenTheSoapComesBack()
    {
        Play("scene Scene2");
        // These 60 drags over one spot at x -1 would reach 30 bubbles if repeats counted, yet the
        // shower button stays off.
        for (int i = 0; i < 30; i++)
            Play("drag soap -1 0.5", "drag soap -1 -0.5");
        Assert.False(On<Button>("showerbtn"));
    }

    [Fact]
    public void Scene3BlushOnBothCheeksParksTheBrushAndIsKept()
    {
        // A double click on blush1 still gives the brush a single Drag.
        Play("scene Scene3", "click blushbtn", "click blush1", "click blush1");
        Assert.Single(Get("bbrush1").GetComponents<Drag>());
        // The brush keeps Drag after the left cheek and loses it only after the right one, when it
        // is parked at (1.99, -1.83).
        Play("drag bbrush1 -0.8 0.5", "wait 4");
        Assert.NotNull(Get("bbrush1").GetComponent<Drag>());
        Play("drag bbrush1 0.8 0.5", "wait 4");
        Assert.Null(Get("bbrush1").GetComponent<Drag>());
        Assert.Equal("(1.99, -1.83, 0)", At("bbrush1").ToString());
        // sparry holds the applied pieces in the order they were put on, left before right.
        Assert.Equal(new[] { "blushL1", "blushR1" }, Scene3.sparry.Take(2).Select(s => s.name));
    }

    [Fact]
    public void Scene4ShowsTheMakeupFromScene3AndShoesBringTheNextButton()
    {
        // eye2 picked in Scene3 shows in Scene4 as the eyeR2 sprite, so the choice outlives the
        // scene change.
        Play("scene Scene3", "click eyebtn", "click eye2", "scene Scene4");
        Assert.Equal("eyeR2", Get("eyeR").GetComponent<SpriteRenderer>().sprite.name);
        Play("click shoesbtn", "click shoes0", "wait 1.1");
        Assert.Equal("shoes0", Get("shoes").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(258, At("nxtbtn").x, 2);
    }

    [Fact]
    public void EscapeOpensTheExitPopupNoClosesItYesQuits()
    {
        string[] home = { "plybtn", "rateUs", "moreFun" };
        Play("scene HomeScene", "key Escape");
        var popup = Get("ExitPopBg");
        Assert.True(popup.activeSelf);
        // Escape tints the popup with one of ExitPopUp's arrayOfColors and hides the three home
        // buttons, and No sets the tint back to white.
        Assert.Contains(popup.GetComponent<Image>().color, Get("Canvas").GetComponent<ExitPopUp>().arrayOfColors);
        Assert.All(home, name => Assert.False(Get(name).activeSelf));
        Play("click nobtn");
        Assert.False(popup.activeSelf);
        Assert.Equal(Color.white, popup.GetComponent<Image>().color);
        Assert.All(home, name => Assert.True(Get(name).activeSelf));
        Play("key Escape", "click yesbtn");
        // Yes ends the game by setting Engine.quit.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheExitPopupWorksWithoutMainPageButtons()
    {
        // This scene has only the canvas, its audio source and the popup background, so the test
        // runs Escape and NoButton without the home buttons and looks for no Exception text in the
        // output.
        Engine.Register("BareExit", () =>
        {
            var exit = new GameObject("Canvas").AddComponent<ExitPopUp>();
            exit.buttonAudioSource = exit.gameObject.AddComponent<AudioSource>();
            exit.ExitPopBg = new GameObject("ExitPopBg");
            exit.ExitPopBg.AddComponent<Image>();
        });
        string printed = Play("scene BareExit", "key Escape", "send Canvas NoButton");
        Assert.DoesNotContain("Exception", printed);
        Assert.False(Get("ExitPopBg").activeSelf);
    }

    [Fact]
    public void TheBackKeyInAGameSceneGoesHomeWhereTheSecondVisitDropsTheExtraBackground()
    {
        // On this second visit to HomeScene, reached with Escape and a 0.1 second wait, the extra
        // background b.g16 (1) is gone.
        Play("scene HomeScene", "scene Scene3", "key Escape", "wait 0.1");
        Assert.Equal("HomeScene", Engine.scene);
        Assert.Null(Get("b.g16 (1)"));
    }

    [Fact]
    public void AFinishedVideoUnlocksItsItemForGood()
    {
        // A Finished rewarded video stores 1 under the shirt2 key and removes the video icon.
        string printed = Play("scene Scene4", "click shirtbtn", "click shirt2");
        Assert.Contains("Ad shown: rewardedVideo", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("shirt2"));
        Assert.Null(Get("videoicon"));
        // With ads now off, a fresh Scene4 still unlocks shirt2 and dresses it, so the unlock
        // comes from the saved key.
        Advertisement.ready = false;
        Play("scene Scene4", "click shirtbtn", "click shirt2");
        Assert.True(Get("shirt2").GetComponent<Button>().interactable);
        Assert.Null(Get("videoicon"));
        Assert.Equal("shirt2", Get("shirt").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void AVideoNotWatchedToTheEndLeavesItsItemLocked(ShowResult result)
    {
        // Skipped and Failed both leave the key at 0. With ads off, the button stays
        // non-interactable and its icon shows the lock sprite.
        Advertisement.result = result;
        Play("scene Scene4", "click shirtbtn", "click shirt2");
        Assert.Equal(0, PlayerPrefs.GetInt("shirt2"));
        Advertisement.ready = false;
        Play("wait 0.1");
        Assert.False(Get("shirt2").GetComponent<Button>().interactable);
        Assert.Equal("lock", Get("videoicon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ConfigHelpersMoveSlideDropDragAndDisableButtons()
    {
        Play("scene Scene1");
        // The helpers are called directly on Scene1, and a single 2.5 second wait lets everything
        // they start finish. By then hand is at (1, 2), nxtbtn has slid to x 392 and grown above 2
        // in y, band0 has no Drag and btn0 is disabled.
        Config.move_fun("hand", 1, 2, .5f);
        Config.NextScene_fun("nxtbtn");
        Config.Destroy_fun("band0");
        Config.Button_UI(Get("btn0").GetComponent<Button>(), false);
        Play("wait 2.5");
        Assert.Equal("(1, 2, 0)", At("hand").ToString());
        Assert.Equal(392, At("nxtbtn").x, 2);
        Assert.True(Get("nxtbtn").transform.localScale.y > 2);
        Assert.Null(Get("band0").GetComponent<Drag>());
        Assert.False(On<Button>("btn0"));
    }
}
