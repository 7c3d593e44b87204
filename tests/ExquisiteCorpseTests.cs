/*
 * Drives level 3 through Player.Play with scripted mouse commands (drags and clicks as pixel
 * coordinates, waits in seconds) and checks the Controller's pucks, media and flags afterwards.
 * Tests start the level and may then call Player.Play with -1 to give more commands to the same
 * pucks. They read either object state or the text a call returns, such as "screen" listings of
 * labels and buttons. Puck turns are read as yaw through Yaw, and the spin tests wait long enough
 * for the pucks to settle.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ExquisiteCorpseTests
{
    // Level 3 once the pucks are still: a fresh program spins them at its start.
    static string Play(params string[] commands)
    {
        return Player.Play(3, new[] { "wait 13" }.Concat(commands).ToArray());
    }

    /// <summary>
    /// Looked up through Player.Find on every read rather than stored in a field.
    /// </summary>
    static Controller controller { get { return Player.Find<Controller>("Controller"); } }

    /// <summary>
    /// Yaw in degrees from the quaternion's y and w only, which is exact for a turn about the
    /// vertical axis alone: a quarter turn has y = w ≈ 0.7071, atan2 gives 45 degrees and doubling
    /// gives 90.
    /// </summary>
    static float Yaw(GameObject puck)
    {
        Quaternion q = puck.transform.rotation;
        return (float)(2 * Math.Atan2(q.y, q.w) * 180 / Math.PI);
    }

    [Fact]
    public void DroppedMediaGoOntoThePuckUnderTheMouse()
    {
        // Each drag goes from a source at a screen edge onto a puck, and the asserts tie them:
        // (330, 400) is pucks[0], (630, 400) pucks[1], (330, 200) pucks[2] and (630, 200)
        // pucks[3]. The click at 945 425 and the one-second wait open the corpse column before its
        // line at 945 545 is dragged.
        Play("drag 45 425 330 400", "drag 945 395 630 400", "click 945 425", "wait 1", "drag 945 545 330 200", "drag 15 395 630 200");
        GameObject[] pucks = controller.pucks;
        Assert.Same(controller.imageStills[0], pucks[0].renderer.material.mainTexture);
        Assert.Same(controller.textStills[0], pucks[1].renderer.material.mainTexture);
        Assert.Same(controller.stanzasImg[0], pucks[2].renderer.material.mainTexture);
        Assert.Same(controller.videoFiles[3], pucks[3].renderer.material.mainTexture);
        Assert.True(controller.videoFiles[3].isPlaying);
        Assert.Same(controller.movieAudio[0], pucks[3].audio.clip);
        Assert.True(pucks[3].audio.isPlaying);

        // Dropping the image source at 45 425 onto the fourth puck replaces its movie, and the
        // puck's clip is then expected to be cleared and its sound stopped.
        Player.Play(-1, "drag 45 425 630 200");
        Assert.Null(pucks[3].audio.clip);
        Assert.False(pucks[3].audio.isPlaying);
    }

    [Fact]
    public void TheFlipControlMirrorsThePuckItIsDroppedOn()
    {
        // Only the puck under the drop at 330 400 gets a negative x scale; the one at 630 400
        // keeps a positive one.
        Play("drag 945 455 330 400");
        Assert.True(controller.pucks[0].transform.localScale.x < 0);
        Assert.True(controller.pucks[1].transform.localScale.x > 0);
    }

    [Fact]
    public void TheFirstSpinSpinsEveryPuckUntilItSettlesOnAFace()
    {
        Player.Play(3, "wait 0.1");
        // This call loads level 3 again, clicks the spin control at 945 485 and lets the spin run
        // half a second before the yaws are taken.
        Player.Play(3, "click 945 485", "wait 0.5");
        float[] spun = controller.pucks.Select(Yaw).ToArray();
        Player.Play(-1, "wait 0.5");
        // Every yaw differs from its value half a second earlier, so all pucks are still turning.
        Assert.All(controller.pucks, puck => Assert.NotEqual(spun[Array.IndexOf(controller.pucks, puck)], Yaw(puck)));
        Player.Play(-1, "wait 13");
        Assert.False(Spin2Degrees.spinning);
        // After 13 more seconds the spin flag is off and each yaw lies at most 3.1 degrees past a
        // multiple of 60. Adding 60 before the second % folds negative remainders: -119 gives -59,
        // then 1.
        Assert.All(controller.pucks, puck => Assert.InRange((Yaw(puck) % 60 + 60) % 60, 0, 3.1f));
    }

    [Fact]
    public void DraggingAPuckTurnsItAndAFlickKeepsItTurningButNotWhileThePucksSpin()
    {
        // A 50 pixel drag to the right across the first puck turns it, and the yaw keeps changing
        // for half a second after release.
        Play("drag 330 400 380 400");
        GameObject puck = controller.pucks[0];
        float released = Yaw(puck);
        Assert.NotEqual(0, released);
        Player.Play(-1, "wait 0.5");
        Assert.NotEqual(released, Yaw(puck));

        // Clicking a puck at 630 200 while the spin runs shows the waiting alert at the foot of
        // the screen; 2.1 seconds later the message is empty again.
        string shown = Player.Play(-1, "click 945 485", "wait 0.1", "click 630 200", "screen");
        Assert.Contains("Label (0, 575, 960, 25) \"Wait until the pucks stop\"", shown);
        Player.Play(-1, "wait 2.1");
        Assert.Equal("", Controller.alertMessage);
        Player.Play(-1, "wait 13");
    }

    [Fact]
    public void TheCorpseControlSlidesTheCorpseLinesInAndOut()
    {
        Assert.Contains("RepeatButton (930, 40, 30, 30) corpse line thumb 1", Play("click 945 425", "wait 1", "screen"));
        // With the column out, its control is clicked at 915 rather than 945, and no thumbnail is
        // listed afterwards.
        Assert.DoesNotContain("corpse line thumb", Player.Play(-1, "click 915 425", "wait 1", "screen"));
        // A second click while the column slides does not hold it halfway.
        Assert.Contains("RepeatButton (930, 40, 30, 30) corpse line thumb 1", Player.Play(-1, "click 945 425", "click 945 425", "wait 1", "screen"));
    }

    [Fact]
    public void TheSoundButtonsPlayAndStopAndTheBackgroundLabelFollowsTheFourthPuck()
    {
        // Clicking 945 305 starts the first audio player and turns its button into stop; a second
        // click stops it.
        Assert.Contains("Button (930, 280, 30, 30) stop", Play("click 945 305", "wait 0.1", "screen"));
        Assert.True(controller.audioPlayers[0].audio.isPlaying);
        Player.Play(-1, "click 945 305");
        Assert.False(controller.audioPlayers[0].audio.isPlaying);

        // The label appears once the source at 15 395, a movie in the first test, is on the fourth
        // puck. Clicking 15 18 then sets that puck's volume to 0, blanks the label and shows the
        // sound off button.
        Assert.Contains("Label (0, 579, 160, 21) \"background audio\"", Player.Play(-1, "drag 15 395 630 200", "screen"));
        string shown = Player.Play(-1, "click 15 18", "wait 0.1", "screen");
        Assert.Equal(0, controller.pucks[3].audio.volume);
        Assert.Contains("Label (0, 579, 160, 21) \"\"", shown);
        Assert.Contains("Button (0, 567, 30, 30) sound off", shown);
    }

    [Fact]
    public void TheBackgroundFitsTheScreenAndResetReloads()
    {
        Play();
        Vector3 size = controller.backgroundPlane.transform.localScale;
        // 2·tan(30°)·30 ≈ 34.641, the height a 60 degree vertical view spans at 30 units; the
        // width must be 1.6 times that, to three places.
        Assert.Equal(2 * Math.Tan(Math.PI / 6) * 30, size.y, 3);
        Assert.Equal(size.y * 1.6, size.x, 3);
        // The control at 930 585 reloads level 3, as the returned text shows.
        Assert.Contains("LoadLevel 3", Player.Play(-1, "click 930 585"));
    }
}
