/*
 * Starts fresh players on level 0 through Player.Play, feeds them text commands and checks the
 * printed output, Application.loadedLevel and the Return object.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ChoosingAPieceShowsItAndLoadsItsLevelAfterTwoSeconds()
    {
        // Only 1.5 s pass after the click, so the level must not have loaded yet.
        string shown = Player.Play(0, "move 700 205", "wait 0.5", "screen", "click 700 205", "screen", "wait 1.5");
        Assert.Contains("Box (255, 80, 256, 135) I Am Not Enough logo", shown);
        Assert.Contains("Box (290, 220, 183, 30) loading bar alpha 1", shown);
        Assert.True(Player.Find<Menu>("Menu").baroffset[1] > 0);
        Assert.Contains("ExternalCall levelPage 2", shown);
        Assert.Contains("Loading, at (480, 300) texture loading", shown);
        Assert.Equal(0, Application.loadedLevel);

        // A fresh start: 2.1 s after the click crosses the two seconds.
        Assert.Contains("LoadLevel 2", Player.Play(0, "click 700 205", "wait 2.1"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ThePageTakesTheReturnObjectBackToALevel()
    {
        Player.Play(0);
        GameObject kept = GameObject.Find("Return");
        Host.Run("send Return loadMyLevel 3");
        Assert.Equal(3, Application.loadedLevel);
        // The same instance after loading shows that Return survives level changes.
        Assert.Same(kept, GameObject.Find("Return"));
        Host.Run("send Return loadMyLevel 0");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Same(kept, GameObject.Find("Return"));
    }
}
