/*
 * Checks how a run ends and what the GameOver screen shows: Finish records and saves the score,
 * DataBase reads and writes the high score file, the screen picks text, images and rating sprites
 * from the static scores, and JsonGetData fills its static links from the served config. Each
 * test's data folder is new and empty.
 */
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Game over, the high score file, the game-over screen and the remote config.
/// </summary>
public class ScreenTests : GameTest
{
    [Fact]
    public void FinishRecordsAndSavesTheScoreThenLoadsGameOver()
    {
        player player = Started();
        player.maxHeight = 42;
        // Touching Finish at best height 42 plays the game-over sound, sets both scores to 42 and
        // saves the high score as JSON; GameOver loads a step later.
        GameObject.Find("Finish").transform.position = player.transform.position;
        Engine.Step();
        Assert.Contains("sound: game over", Output);
        Assert.Equal(42, ScoreRecord.currentScore);
        Assert.Equal(42, ScoreRecord.highScore);
        Assert.Equal("{\"highScore\":42}", File.ReadAllText(saveFile));
        Engine.Step();
        Assert.Contains("scene loaded: GameOver", Output);
        Assert.Equal("42 km", Find<Text>("High Score").text);
    }

    [Fact]
    public void TiedScoreIsNotSaved()
    {
        // Only a higher score is written: a tie leaves the file as written here, spacing included.
        File.WriteAllText(saveFile, "{ \"highScore\": 42 }");
        Load("Game");
        Find<player>("Player").maxHeight = 42;
        Find<ScoreRecord>("Finish").RecordScore();
        Assert.Equal("{ \"highScore\": 42 }", File.ReadAllText(saveFile));
    }

    [Fact]
    public void HighScoreFileIsReadBackAndTextNotJsonKeepsTheScore()
    {
        Load("Game");
        DataBase dataBase = Find<DataBase>("Finish");
        DataBase._highScore = 7;
        // Loading before anything is saved turns 7 into 0.
        dataBase.LoadData();
        Assert.Equal(0, DataBase._highScore);
        DataBase._highScore = 12.5f;
        dataBase.SaveData();
        DataBase._highScore = 0;
        dataBase.LoadData();
        Assert.Equal(12.5f, DataBase._highScore);
        File.WriteAllText(saveFile, "not json");
        // Text that is not JSON leaves the loaded value untouched.
        dataBase.LoadData();
        Assert.Equal(12.5f, DataBase._highScore);
    }

    [Theory]
    [InlineData(99.4f, "99 km", "sky", null, false)]
    [InlineData(150, "150 km", "space", "star cloud a", false)]
    [InlineData(200, "200 km", "deep space", null, true)]
    public void GameOverScreenShowsScoresAndBackgroundByScore(float score, string text, string background, string cloud, bool hard)
    {
        // Scores are rounded for display: 99.4 shows 99 and 210.6 shows 211.
        ScoreRecord.currentScore = score;
        ScoreRecord.highScore = 210.6f;
        Load("GameOver");
        Assert.Equal(text, Find<Text>("Score").text);
        Assert.Equal("211 km", Find<Text>("High Score").text);
        Assert.Equal(background, Find<Image>("Background").sprite.name);
        Assert.Equal(cloud, Find<Image>("Cloud 1").sprite?.name);
        // At 200 the cloud image is hidden and the hard-game image shown; at 99.4 and 150 it is
        // the reverse.
        Assert.Equal(!hard, Find<Image>("Cloud 1").enabled);
        Assert.Equal(hard, Find<Image>("Hard Game").enabled);
    }

    [Fact]
    public void ConfigFillsTheLinksAndRequestsTheBanner()
    {
        // Cleared so the loop sees the config arrive, waiting up to 250 steps with 20 ms sleeps,
        // about 5 s.
        JsonGetData._adv = null;
        Load("Game");
        for (int i = 0; i < 250 && JsonGetData._adv == null; i++)
        {
            Engine.Step();
            Thread.Sleep(20);
        }
        Assert.Equal("banner-unit-1", JsonGetData._adv);
        Assert.Equal("https://www.config-host.example/share", JsonGetData._FB);
        Assert.Equal("https://www.config-host.example/noads", JsonGetData._noadv);
        Assert.Equal("https://www.config-host.example/more", JsonGetData._more);
        Assert.Equal("https://www.config-host.example/rate", JsonGetData._rating);
        Assert.Equal("https://www.config-host.example/next", JsonGetData._next);
        Assert.Contains("banner loaded for ad unit banner-unit-1", Output);
    }

    [Fact]
    public void LinkButtonsOpenTheirOwnAddresses()
    {
        JsonGetData._more = "more";
        JsonGetData._rating = "rating";
        JsonGetData._FB = "fb";
        JsonGetData._noadv = "no ads";
        Load("GameOver");
        URL_Button buttons = Find<URL_Button>("Buttons");
        buttons.MoreGamesURL();
        buttons.RateGameURL();
        buttons.ShareFB();
        buttons.NoAds();
        // Only "open url:" lines count, and their order matches the calls, so each button opens
        // its own field.
        string[] opened = Output.Split('\n').Where(l => l.StartsWith("open url: ")).ToArray();
        Assert.Equal(new[] { "open url: more", "open url: rating", "open url: fb", "open url: no ads" }, opened);
    }

    [Fact]
    public void RatingShowsTheFiveSpritesInTurnAndStartsAgain()
    {
        Load("GameOver");
        Image rating = Find<Image>("Rating");
        // The first sprite shows after a second and each next one half a second later.
        Run(1);
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal("rating " + i, rating.sprite.name);
            Run(0.5f);
        }
        // The fifth sprite holds for about 3 s in all before the cycle returns to the first.
        Run(2.48f);
        Assert.Equal("rating 5", rating.sprite.name);
        Engine.Step();
        Assert.Equal("rating 1", rating.sprite.name);
    }
}
