/*
 * Tests drive the title flow through scripted Do commands (waits, clicks, key presses), then check
 * scene names, PlayerPrefs values, the title image, the back-key popup and the music history. Each
 * test starts from FirstLaunch or ToMenu and relies on elapsed scripted time to reach each scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : PlayTest
{
    [Fact]
    public void FirstLaunchPlaysTheIntroThenLoadsTheTutorial()
    {
        FirstLaunch();
        Image title = GameObject.Find("Canvas/title").GetComponent<Image>();
        Do("wait 1");
        Assert.Equal(-1, PlayerPrefs.GetInt("ePlayerPref"));
        Assert.Equal(1f, title.color.a);
        Assert.Equal(1f, title.transform.localScale.x);
        Assert.Equal("Title", Application.loadedLevelName);
        // One second in, the intro is still in the Title scene; by 3.5 seconds in total, Tutorial
        // has loaded.
        Do("wait 2.5");
        Assert.Equal("Tutorial", Application.loadedLevelName);
    }

    [Fact]
    public void TutorialDoneOpensGameUIAndLaterLaunchesSkipIt()
    {
        FirstLaunch();
        Do("wait 3.5", "click BTN_DONE", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialIndex"));
        Assert.Equal("GameUI", Application.loadedLevelName);
        // With TutorialIndex stored as 1, a relaunch reaches GameUI after the same 3.5 seconds.
        Play.Launch();
        Do("wait 3.5");
        Assert.Equal("GameUI", Application.loadedLevelName);
    }

    [Fact]
    public void IntroRunsOncePerEnable()
    {
        FirstLaunch();
        Do("wait 1");
        Transform title = GameObject.Find("Canvas/title").transform;
        // The intro leaves this scale alone while the page stays enabled; toggling the page off
        // and on restarts it.
        title.localScale = new Vector3(0, 0, 1);
        Do("wait 1");
        Assert.Equal(0f, title.localScale.x);
        GameObject page = GameObject.Find("Canvas/TitlePage");
        page.SetActive(false);
        page.SetActive(true);
        Do("wait 1");
        Assert.Equal(1f, title.localScale.x);
    }

    [Fact]
    public void BackKeyPopupClosesOnNoAndQuitsOnYes()
    {
        ToMenu();
        // Click returns false when no button of that name is present, so "No" exists only while
        // the popup is open.
        Assert.False(Engine.Click("No"));
        Do("key Escape");
        Assert.True(Engine.Click("No"));
        Do("wait 0.1");
        Assert.False(Engine.Click("No"));
        Assert.False(Engine.quit);
        Do("key Escape");
        Assert.True(Engine.Click("Yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuMusicIsReplacedOnlyWhenAnotherClipPlays()
    {
        ToMenu();
        AudioSource music = SoundHandler.Instance.musicSource;
        Assert.Equal(new[] { "SD_MENU_BG" }, music.played.Select(clip => clip.name));
        // Going from menu to play and back home adds one entry to the played list for each clip
        // change.
        Do("click BTN_CITY", "wait 0.5", "click BTN_NEXT", "wait 2", "click BTN_PAUSE", "wait 0.5", "click BTN_HOME", "wait 0.2");
        Assert.Equal(new[] { "SD_MENU_BG", "SD_PLAY_BG", "SD_MENU_BG" }, music.played.Select(clip => clip.name));
        Assert.True(music.isPlaying);
    }
}
