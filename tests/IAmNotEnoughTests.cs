/*
 * Plays level 2 through Player.Play and checks the Manager's word list, the sentence it reads and
 * the panel each chosen word brings. A word is chosen by dragging it from the list at x 162 into
 * the slot at 170 453. Its panel is then found by the clone's name, such as Smart(Clone), and its
 * textures, buttons and sounds are checked after moves and clicks. Spoken text shows up as "sound"
 * lines in the returned output, so the order and content of reading are checked as text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IAmNotEnoughTests
{
    // Drags the word at that height of the list into the "[ ] enough." slot, and waits out the camera's turn.
    static string Choose(float listY, params string[] then)
    {
        // List rows are 26 pixels apart: 427 is Smart, 401 Young, 375 the word whose page holds
        // the title lines, 323 Strong, 297 Rich and 219 Still.
        return Player.Play(2, new[] { "drag 162 " + listY + " 170 453", "wait 4" }.Concat(then).ToArray());
    }

    [Fact]
    public void TheListIsReadInOrderAfterTheIntroSound()
    {
        string heard = Player.Play(2, "wait 16");
        // Substring(20) drops the prefix "sound Manager plays ", 6 + 8 + 6 = 20 characters,
        // leaving the word that was read.
        string[] read = heard.Split('\n').Where(l => l.StartsWith("sound Manager plays ")).Select(l => l.Substring(20).Trim()).ToArray();
        Assert.Equal(Player.Find<Manager>("Manager").panelNames, read);
        // The intro line must come before the first word is read.
        Assert.True(heard.IndexOf("sound reader plays once intro sound") < heard.IndexOf("Manager plays Smart"));
    }

    [Fact]
    public void ChoosingAWordReadsTheSentenceBringsItsPanelAndTurnsTheCamera()
    {
        // Choosing Smart reads the full sentence once and shows Smart on a label. It leaves the
        // reader's source and the Smart sound's source stopped, the latter at volume 0.
        string shown = Player.Play(2, "drag 162 427 170 453", "wait 0.5", "screen");
        Assert.Contains("sound reader plays once I am not Smart enough", shown);
        Assert.Contains("Label (120, 134, 86, 26) \"Smart\"", shown);
        Assert.Contains("reader, sound  stopped volume 1", shown);
        Assert.Contains("sound Smart sound stopped volume 0", shown);
        Assert.Equal("Smart", Manager.curWord);

        // Choosing Young after the turn removes the Smart panel and adds Young's. Only the
        // rotation's y component is compared with a look toward the current target, and the
        // listener volume must be back near 1.
        Player.Play(-1, "wait 4", "drag 162 401 170 453", "wait 4");
        Assert.Null(GameObject.Find("Smart(Clone)"));
        Assert.NotNull(GameObject.Find("Young(Clone)"));
        Manager manager = Player.Find<Manager>("Manager");
        Assert.Equal(Quaternion.LookRotation(manager.targets[Manager.curTarget].position).y, manager.transform.rotation.y, 0.0001f);
        Assert.True(AudioListener.volume >= 0.99f);
    }

    [Fact]
    public void EditModeEmptiesTheListAndTheWordButtonsFillTenPlaces()
    {
        // Turning edit mode on empties every name in place, so the array taken here is the one the
        // word buttons then fill.
        Player.Play(2, "click 144 60");
        string[] names = Player.Find<Manager>("Manager").panelNames;
        Assert.True(Manager.edit);
        Assert.All(names, name => Assert.Equal("", name));
        // The word buttons fill the first empty place: Young, Evil, then Smart nine times.
        // names[9] is Smart and names[10] stays empty, so only ten places fill.
        Player.Play(-1, new[] { "click 185 14", "click 815 14" }.Concat(Enumerable.Repeat("click 115 14", 9)).ToArray());
        Assert.Equal(new[] { "Young", "Evil", "Smart" }, names.Take(3));
        Assert.Equal("Smart", names[9]);
        Assert.Equal("", names[10]);
        Player.Play(-1, "click 144 60");
        Assert.False(Manager.edit);
    }

    [Fact]
    public void TheSmartPanelsPartsChangeItsBackgroundAndButtons()
    {
        // The click at 580 300 shows the third background with the fourth button on and the first
        // off; the click at 580 150 brings back the first background and buttons.
        Choose(427, "move 480 300", "wait 0.1");
        Smart smart = Player.Find<Smart>("Smart(Clone)");
        Assert.True(smart.audio.isPlaying);
        Player.Play(-1, "click 580 300");
        Assert.Same(smart.backgrounds[2], smart.renderer.material.mainTexture);
        Assert.True(smart.buttons[3].active);
        Assert.False(smart.buttons[0].active);
        Player.Play(-1, "click 580 150");
        Assert.Same(smart.backgrounds[0], smart.renderer.material.mainTexture);
        Assert.True(smart.buttons[0].active && smart.buttons[1].active && !smart.buttons[3].active);
    }

    [Fact]
    public void TheYoungPanelPlaysItsMovieInFrontWhileHovered()
    {
        // While the Young panel is hovered, its movie plays at full volume at the moviepos depth
        // with the movie background. Moving to 900 550 pushes the movie 10 units back and restores
        // the original background.
        Choose(401, "move 480 300");
        Young young = Player.Find<Young>("Young(Clone)");
        Assert.True(young.background.isPlaying && young.movie.active);
        Assert.Equal(1, young.movie.audio.volume);
        Assert.Equal(young.moviepos.z, young.movie.transform.localPosition.z);
        Assert.Same(young.movieBg, young.renderer.material.mainTexture);
        Player.Play(-1, "move 900 550");
        Assert.Equal(young.moviepos.z + 10, young.movie.transform.localPosition.z);
        Assert.Same(young.origBg, young.renderer.material.mainTexture);
    }

    [Fact]
    public void TheRichPanelLightsItemsWhileHoveredAndKeepsClickedOnesLit()
    {
        // Hovering the first Rich item lights it, and clicking keeps it lit after the mouse
        // leaves; the second item was only hovered, so it is unlit again.
        Choose(297, "move 330 380");
        Rich rich = Player.Find<Rich>("Rich(Clone)");
        Assert.Same(rich.textImg[1], rich.textItem[0].renderer.material.mainTexture);
        Player.Play(-1, "click 330 380", "move 630 380", "move 480 300");
        Assert.True(rich.itemOn[0]);
        Assert.Same(rich.textImg[1], rich.textItem[0].renderer.material.mainTexture);
        Assert.Same(rich.textImg[0], rich.textItem[1].renderer.material.mainTexture);
    }

    [Fact]
    public void TheStillPanelLightsWhileHoveredAndItsButtonsShowTheNext()
    {
        // The Still panel's lit background shows while hovered, and each click at 480 150 moves on
        // to the next button.
        Choose(219, "move 300 400", "wait 0.1");
        Still still = Player.Find<Still>("Still(Clone)");
        Assert.Same(still.panelBg[1], still.renderer.material.mainTexture);
        Assert.True(still.audio.isPlaying);
        Player.Play(-1, "click 480 150");
        Assert.True(!still.buttons[0].active && still.buttons[1].active);
        Player.Play(-1, "click 480 150");
        Assert.True(still.buttons[2].active);
    }

    [Fact]
    public void TheStrongPanelShowsTheMessageOfTheItemHovered()
    {
        // Each Strong item shows its own message while hovered, and the second goes back to the
        // first message once the mouse leaves it.
        Choose(323, "move 330 400");
        Strong strong = Player.Find<Strong>("Strong(Clone)");
        Assert.Same(strong.messages[1], strong.targets[0].renderer.material.mainTexture);
        Player.Play(-1, "move 630 310");
        Assert.Same(strong.messages[6], strong.targets[1].renderer.material.mainTexture);
        Player.Play(-1, "move 480 250");
        Assert.Same(strong.messages[0], strong.targets[1].renderer.material.mainTexture);
    }

    [Fact]
    public void TheTitleLinesTakeTypedTextALineBreakAndAReset()
    {
        // Emptied before the level loads, so the length checks below start from a known title.
        home.title = "";
        Assert.Contains("line button, at (624, 120) texture clear", Player.Play(2, "drag 162 375 170 453", "wait 1", "screen"));
        // The C# literal \\b is a backslash and b, which the typed text treats as deleting the
        // final s.
        Player.Play(-1, "wait 3", "type Hello worlds\\b", "move 624 120");
        Assert.Equal("Hello world", home.title);
        Assert.NotNull(GameObject.Find("line button hint"));
        // Clicking the line button at 624 120 makes the title 60 characters long with the first
        // break set; 720 120 empties it, and choosing Smart afterwards removes the button.
        Player.Play(-1, "click 624 120");
        Assert.Equal(60, home.title.Length);
        Assert.True(home.Break1 && !home.Break2);
        Player.Play(-1, "click 720 120");
        Assert.Equal("", home.title);
        Player.Play(-1, "drag 162 427 170 453", "wait 4");
        Assert.Null(GameObject.Find("line button"));
    }

    [Fact]
    public void ThePageResetsTheListAndHasItAndTheSentenceReadAgain()
    {
        // Edit mode is turned on and off, then ResetList and ReadList false are sent: place 10
        // holds Evil again, and the list is read without the intro sound.
        Player.Play(2, "click 144 60", "click 144 60", "wait 3.5");
        string heard = Player.Play(-1, "send Manager ResetList", "send Manager ReadList false", "wait 2");
        Assert.Equal("Evil", Player.Find<Manager>("Manager").panelNames[10]);
        Assert.Contains("sound Manager plays Smart", heard);
        Assert.DoesNotContain("intro sound", heard);
        Player.Play(-1, "drag 162 401 170 453", "wait 4");
        // After Young is chosen, readSentance reads the sentence with Young in it.
        Assert.Contains("plays once I am not Young enough", Player.Play(-1, "send Manager readSentance"));
    }
}
