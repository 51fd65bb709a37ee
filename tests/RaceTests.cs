using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : PlayTest
{
    static string TextOf(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void MissionPopupHidesAfterFourSecondsAndTheMissionButtonShowsItAgain()
    {
        ToRace("City");
        Assert.Equal("Level 0 : Ride 500 m and make 3 jumps", TextOf("Canvas/Mission/Target"));
        Assert.Null(GameObject.Find("BTN_SHOW_MISSION"));
        Do("wait 4");
        Assert.Null(GameObject.Find("Canvas/Mission"));
        Do("click BTN_SHOW_MISSION", "wait 0.5");
        Assert.NotNull(GameObject.Find("Canvas/Mission"));
    }

    [Fact]
    public void WinningSavesTheNextLevelShowsTheResultAndRetryPlaysIt()
    {
        ToRace("City", 1);
        Do("wait 13");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNumberCity"));
        Assert.Equal(GAME_STATE.LEVEL_COMPLETE, GameStates.currentState);
        Assert.NotNull(GameObject.Find("Canvas/LevelComplete"));
        Assert.Null(GameObject.Find("Canvas/HUD"));
        Assert.Equal(SOUND_CLIP.SD_WIN, SoundManager.currentMusicClip);
        Assert.False(GameObject.Find("JetSki").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(JetSkiHandler.Instance.meters + " m", TextOf("TEXT_DISTANCE_COMPLETE"));
        Do("wait 2");
        Assert.Null(GameObject.Find("JetSki"));
        Do("click BTN_RETRY_COMPLETE", "wait 0.5");
        Assert.Equal("Level 2 : Collect 10 coins", TextOf("Canvas/Mission/Target"));
    }

    [Theory]
    [InlineData(1, 300, 0, 0)]
    [InlineData(2, 0, 10, 0)]
    [InlineData(3, 0, 0, 2)]
    [InlineData(4, 300, 10, 0)]
    [InlineData(5, 750, 0, 5)]
    public void EachMissionTypeIsWonOnItsOwnTargetsAndNotBelowThem(int level, int ride, int coins, int jumps)
    {
        ToRace("City", level);
        OnPointerClick.Instance.Speed = 0;
        JetSkiHandler jet = JetSkiHandler.Instance;
        int[] target = { ride, coins, jumps };
        for (int below = -1; below < 3; below++)
        {
            if (below >= 0 && target[below] == 0) continue;
            jet.meters = target[0] - (below == 0 ? 1 : 0);
            jet.coinCount = target[1] - (below == 1 ? 1 : 0);
            jet.jumpCount = target[2] - (below == 2 ? 1 : 0);
            if (below == -1) continue;
            Do("wait 0.1");
            Assert.Equal(level, GameManager.Instance.LevelNumberCity);
        }
        jet.meters = target[0];
        jet.coinCount = target[1];
        jet.jumpCount = target[2];
        Do("wait 0.1");
        Assert.Equal(level + 1, GameManager.Instance.LevelNumberCity);
    }

    [Theory]
    [InlineData("BTN_RETRY")]
    [InlineData("BTN_HOME_SYMBOL")]
    public void ObstaclesEmptyTheHealthFailTheLevelAndTheResultButtonsReturnToGameUI(string button)
    {
        ToRace("Snow");
        Do("hit Obstacle", "hit Obstacle", "hit Obstacle", "wait 0.1");
        Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
        Do("hit Obstacle", "wait 2");
        Assert.Equal(GAME_STATE.LEVEL_FAIL, GameStates.currentState);
        Assert.NotNull(GameObject.Find("Canvas/LevelFail"));
        Assert.Null(GameObject.Find("Canvas/HUD"));
        Assert.Equal(SOUND_CLIP.SD_LEVEL_FAIL, SoundManager.currentMusicClip);
        Assert.False(GameObject.Find("JetSki").GetComponent<AudioSource>().isPlaying);
        Do("click " + button, "wait 0.5");
        Assert.Equal("GameUI", Application.loadedLevelName);
    }

    [Fact]
    public void HudShowsCoinsAndMetersAndTheBestDistanceIsKeptPerScene()
    {
        ToRace("City");
        Do("hit Coin", "hit Coin", "wait 4");
        Assert.Equal("2", TextOf("HUD/TEXT_COINS"));
        // The HUD reads the jet ski before it moves in the frame.
        float shown = float.Parse(TextOf("HUD/TEXT_METERS"));
        Assert.InRange(shown, JetSkiHandler.Instance.meters - 2.5f, JetSkiHandler.Instance.meters);
        Assert.Equal(2, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal((int)shown, PlayerPrefs.GetInt("BestDistance1"));
        Do("click BTN_PAUSE", "wait 0.5", "click BTN_HOME", "wait 0.2");
        int cityBest = PlayerPrefs.GetInt("BestDistance1");
        Do("click BTN_FOREST", "wait 0.5", "click BTN_NEXT", "wait 2");
        Assert.Equal(cityBest, PlayerPrefs.GetInt("BestDistance1"));
        Assert.InRange(PlayerPrefs.GetInt("BestDistance2"), 1, cityBest - 1);
    }

    [Fact]
    public void PauseFreezesTheRaceThenResumeRestartAndHomeWork()
    {
        ToRace("City");
        Do("click BTN_PAUSE", "wait 0.5");
        JetSkiHandler jet = JetSkiHandler.Instance;
        float meters = jet.meters;
        Do("wait 2");
        Assert.Equal(meters, jet.meters);
        Assert.NotNull(GameObject.Find("Canvas/Pause"));
        Do("click BTN_RESUME", "wait 0.5");
        Assert.True(jet.meters > meters);
        Do("click BTN_PAUSE", "wait 0.5", "click BTN_RESTART", "wait 0.1");
        Assert.Equal("City", Application.loadedLevelName);
        Assert.False(jet);
        Assert.True(JetSkiHandler.Instance);
        Do("click BTN_PAUSE", "wait 0.5", "click BTN_HOME", "wait 0.1");
        Assert.Equal("GameUI", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RatePopupAtARateLevelHoldsTheResultButtonsUntilRated()
    {
        ToRace("City", 3);
        Do("hit Ramp", "hit Ramp", "wait 3");
        Assert.NotNull(GameObject.Find("RatePopup"));
        Do("click BTN_HOME_SYMBOL_COMPLETE", "wait 0.5");
        Assert.Equal("City", Application.loadedLevelName);
        Do("click BTN_RATE", "click BTN_HOME_SYMBOL_COMPLETE", "wait 0.5");
        Assert.Equal("true", PlayerPrefs.GetString(GameEnums.IsRate));
        Assert.Equal("GameUI", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("City")]
    [InlineData("Forest")]
    [InlineData("Snow")]
    public void RatedPlayerIsNotAskedAgain(string scene)
    {
        ToRace(scene, 3, "true");
        Do("hit Ramp", "hit Ramp", "wait 3");
        Assert.Null(GameObject.Find("RatePopup"));
        Assert.False(InGameHandler.Instance.Israteactive);
    }

    [Fact]
    public void SharePopupOpensAtAShareLevelHoldsTheResultButtonsAndSharesThroughAds()
    {
        ToRace("Snow", 2);
        for (int i = 0; i < 10; i++) Do("hit Coin");
        Do("wait 3", "click BTN_HOME_SYMBOL_COMPLETE", "wait 0.5");
        Assert.Equal("Snow", Application.loadedLevelName);
        var log = Log();
        Do("click BTN_SHARE_NOW");
        Assert.Contains("share asked", log.ToString());
        Assert.Null(GameObject.Find("SharePopup"));
        Do("click BTN_HOME_SYMBOL_COMPLETE", "wait 0.5");
        Assert.Equal("GameUI", Application.loadedLevelName);
    }
}
