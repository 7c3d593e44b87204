/*
 * Plays level 1 through Player.Play and checks the Brain script's panels, dials, loop icons and
 * sounds, mostly from the text each call returns. That text holds "sound" lines for clips that
 * play, pause or stop, and "screen" listings of boxes, labels and textures with their alpha. Most
 * tests first click the skip control at 880 40 and wait 2.5 seconds so the intro movie fades and
 * the first panel opens, then go on with -1 calls.
 */
using UnityEngine;
using Xunit;

public class HighwayCodaTests
{
    static Brain brain { get { return Player.Find<Brain>("Brain"); } }

    [Fact]
    public void SkippingTheMovieFadesItAndOpensTheFirstPanel()
    {
        // After the skip, the movie's alpha has gone just below zero and its sound has stopped,
        // panel 1 shows at 0.37, and the skip object can no longer be found.
        string shown = Player.Play(1, "wait 1", "click 880 40", "wait 2.5", "screen");
        Assert.Contains("sound movie stops movie sound", shown);
        Assert.Contains("texture intro movie alpha -0.01", shown);
        Assert.Contains("Box (100, 145, 380, 190) panel 1 alpha 0.37", shown);
        Assert.Equal(1, Brain.curPanel);
        Assert.Null(GameObject.Find("skip"));
    }

    [Fact]
    public void APanelOpensAndClosesItsStanzaAndOpensTheNextWhenItsTimeRunsOut()
    {
        // The first click on panel 1 at 290 360 shows stanza 1 and starts voice 1 and dial track
        // 1.
        string shown = Player.Play(1, "click 880 40", "wait 2.5", "click 290 360", "wait 1.5", "screen");
        Assert.Contains("Box (100, 145, 380, 190) panel 1 alpha 0.9", shown);
        Assert.Contains("Box (100, 145, 380, 190) stanza 1 alpha 1", shown);
        Assert.Contains("sound voice 1 plays voice 1", shown);
        Assert.Contains("sound dial track 1 plays dial track 1", shown);

        // A second click pauses the voice and hides the stanza.
        shown = Player.Play(-1, "click 290 360", "wait 1.5", "screen");
        Assert.Contains("sound voice 1 pauses voice 1", shown);
        Assert.DoesNotContain("stanza 1", shown);

        // After a third click and 7 seconds, the second panel is current and shows dimmed at 0.37.
        Player.Play(-1, "click 290 360", "wait 7");
        Assert.Equal(2, Brain.curPanel);
        Assert.Contains("Box (495, 145, 380, 190) panel 2 alpha 0.37", Player.Play(-1, "screen"));

        // Past the fourth panel's time, and that panel brightened again.
        Assert.DoesNotContain("Exception", Player.Play(-1, "click 685 360", "wait 8.5", "click 290 155", "wait 8.5",
            "click 685 155", "wait 9.5", "click 685 155", "wait 1"));
    }

    [Fact]
    public void AnActiveDialTurnsWithTheMouseAndSetsItsTrackVolume()
    {
        // Only the active dial turns: 15 pixel drags set +24 and -24 degrees on dials 1 and 0 and
        // leave dial 2 at 0. The volumes fit (132 + angle) / 264, so 24 gives 156/264 and -24
        // gives 108/264.
        Player.Play(1, "click 880 40", "wait 2.5", "click 290 360", "wait 0.5", "drag 180 520 195 520", "drag 120 520 105 520", "drag 300 520 315 520");
        Assert.Equal(24, brain.theAngle[1]);
        Assert.Equal(156 / 264f, brain.audioPlayers[1].audio.volume);
        Assert.Equal(-24, brain.theAngle[0]);
        Assert.Equal(108 / 264f, brain.audioPlayers[0].audio.volume);
        Assert.Equal(0, brain.theAngle[2]);
    }

    [Fact]
    public void TheLoopButtonSwitchesTheSecondPanelsVoiceLikeTheOthers()
    {
        // Once panels 1 and 2 have each been opened and waited out, the button at 862 278 toggles
        // the second loop icon and the looping of the third audio player.
        Player.Play(1, "click 880 40", "wait 2.5", "click 290 360", "wait 8.5", "click 685 360", "wait 8.5", "click 862 278");
        Assert.Same(brain.loopDown, brain.loopIcons[1]);
        Assert.True(brain.audioPlayers[2].audio.loop);
        Player.Play(-1, "click 862 278");
        Assert.Same(brain.loop, brain.loopIcons[1]);
        Assert.False(brain.audioPlayers[2].audio.loop);
    }

    [Fact]
    public void TheMasterSliderSetsTheBackgroundTrackThatPlaysFromTheFirstPanelOn()
    {
        // A click on the slider at 784 471 sets the background track to 0.5 while it is still
        // stopped; skipping the movie then starts it at that volume.
        Assert.Contains("Brain, sound background track stopped volume 0.5", Player.Play(1, "click 784 471", "screen"));
        Assert.Contains("Brain, sound background track playing volume 0.5", Player.Play(-1, "click 880 40", "wait 2.5", "screen"));
    }

    [Fact]
    public void HoveringShowsHintsAndTheHandAndResetReloads()
    {
        // Hovering panel 1 shows its tip and the hand. The reset control shows its tip, the points
        // 467 278 and 488 258 show no loop tip and no hand, and clicking reset reloads level 1.
        string shown = Player.Play(1, "move 290 360", "screen");
        Assert.Contains("Label (210, 252, 100, 25) stanza tip", shown);
        Assert.Contains("Label (278, 230, 64, 64) hand", shown);
        Assert.Contains("reset tip", Player.Play(-1, "move 880 100", "screen"));
        Assert.DoesNotContain("loop tip", Player.Play(-1, "move 467 278", "screen"));
        Assert.DoesNotContain("hand", Player.Play(-1, "move 488 258", "screen"));
        Assert.Contains("LoadLevel 1", Player.Play(-1, "click 880 100"));
    }
}
