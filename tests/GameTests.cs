/*
 * Checks each game script by building a small scene on the stub engine, either by hand or from
 * prefab files through Spawn, and stepping it with Engine.Frame so Start and Update run. Taps and
 * hits are sent as the OnMouseDown and OnCollisionEnter2D messages that example/Program.cs also
 * sends. The constructor resets the scene, the scripts' statics and Social, and captures Console
 * output. Each test then checks object names and tags, the statics, PlayerPrefs, or the printed
 * lines.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state and one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays one job of the game through its scripts, on an empty scene, reading what the
/// stand-in prints for sounds, addresses and the leaderboard.
/// </summary>
public class GameTests
{
    /// <summary>
    /// These are the objects the round-end screen must hold. They are checked after the core is hit
    /// and after the rating prompt closes.
    /// </summary>
    static readonly string[] gameOverScreen = { "GameOverFab", "homeFab", "trophyFab", "RetryFab", "EndScoreFab", "HighScoreFab" };
    /// <summary>
    /// xUnit makes a new instance for each test, so each test reads only its own prints.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// PlayerPrefs is not reset here because it lives in a file across runs. Tests that depend on
    /// "HS" or "rate" set it first.
    /// </summary>
    public GameTests()
    {
        Engine.Clear();
        ClickToStart.playing = false;
        Score.scoreValue = 0;
        Score.IsConnected = false;
        Social.Active = null;
        Social.localUser.authenticated = false;
        Input.buttonHeld = false;
        System.Console.SetOut(output);
    }

    /// <summary>
    /// A destroyed object is still found until the next Engine.Frame removes it.
    /// </summary>
    static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(g => g.name == name);
    }

    static GameObject Spawn(string prefab)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab), new Vector2(0f, 0f), Quaternion.identity);
    }

    /// <summary>
    /// The frame after the tap applies its destroys and starts any objects it spawned, as the tap
    /// command in example/Program.cs does.
    /// </summary>
    static void Tap(string name)
    {
        Find(name).SendMessage("OnMouseDown");
        Engine.Frame();
    }

    static void Collide(GameObject square, GameObject other)
    {
        square.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
        other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = square });
    }

    static void AssertGameOverScreen()
    {
        Assert.All(gameOverScreen, name => Assert.NotNull(Find(name)));
    }

    [Fact]
    public void ScoreShowsTheScoreAndSignsIn()
    {
        GameObject score = new GameObject("Score");
        score.AddComponent<Text>();
        score.AddComponent<Score>();
        Score.scoreValue = 7;
        // This first frame runs Start and then Update, so both the text and the sign-in are
        // checked after one frame.
        Engine.Frame();
        Assert.Equal("7", score.GetComponent<Text>().text);
        Assert.True(Score.IsConnected);
    }

    [Fact]
    public void EndScoreShowsTheScore()
    {
        GameObject end = Spawn("EndScoreFab");
        Score.scoreValue = 4;
        Engine.Frame();
        Assert.Equal("Score: 4", end.GetComponent<Text>().text);
    }

    [Fact]
    public void HighScoreStoresANewBestAndKeepsItForALowerScore()
    {
        // The stored best of 5 is beaten by 9. The later score of 3 must not lower it.
        PlayerPrefs.SetInt("HS", 5);
        GameObject high = Spawn("HighScoreFab");
        Score.scoreValue = 9;
        Engine.Frame();
        Score.scoreValue = 3;
        Engine.Frame();
        Assert.Equal(9, PlayerPrefs.GetInt("HS"));
        Assert.Equal("Highscore: 9", high.GetComponent<Text>().text);
    }

    [Fact]
    public void ShieldTurnsToThePointerOnlyWhilePlayingAndHeld()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject shield = Spawn("Circle").children[0];
        // With the stub camera, 20 / 1920 units a pixel puts this pointer 460 px, about 4.79
        // units, right of centre at height 0. Turning toward it makes up (1,0).
        Input.mousePosition = new Vector3(1000f, 960f, 0f);
        Input.buttonHeld = true;
        // The button is held but play has not begun, so up must stay at identity's (0,1).
        Engine.Frame();
        Assert.Equal(1f, shield.transform.up.y, 3);
        ClickToStart.playing = true;
        Input.buttonHeld = false;
        Engine.Frame();
        Assert.Equal(1f, shield.transform.up.y, 3);
        Input.buttonHeld = true;
        Engine.Frame();
        Assert.Equal(1f, shield.transform.up.x, 3);
    }

    [Fact]
    public void SquareHomesOnTheCoreFasterAsTheScoreGrows()
    {
        GameObject square = Spawn("ObstacleFab");
        square.transform.position = new Vector2(10f, 0f);
        Score.scoreValue = 50;
        Engine.Frame();
        Assert.Equal(10f, square.transform.position.x);
        ClickToStart.playing = true;
        Engine.Frame();
        // A speed of 3.5 units a second at score 50 times the fixed deltaTime of 1/60 gives about
        // 0.0583. The square starts at y 0, so it moves along x only.
        Assert.Equal(10f - 3.5f / 60f, square.transform.position.x, 4);
        Assert.Equal(0f, square.transform.position.y);
    }

    [Fact]
    public void TrophySignsInThenShowsTheBestScore()
    {
        // With an active platform, Authenticate succeeds and scores reach the stub's best-score
        // table.
        GooglePlayGames.PlayGamesPlatform.Activate();
        Spawn("trophyFab");
        Tap("trophyFab");
        Assert.True(Social.localUser.authenticated);
        Score.scoreValue = 12;
        Engine.Frame();
        Score.scoreValue = 2;
        Tap("trophyFab");
        // The stub keeps the higher of 12 and 2. Trim drops the final newline, and nothing else
        // may have been printed.
        Assert.Equal("leaderboard " + GPGSIds.leaderboard_high_score + ": 12", output.ToString().Trim());
    }

    [Fact]
    public void PrivacyPolicyOpensItsPage()
    {
        Spawn("pPol");
        Tap("pPol");
        Assert.Contains("open: https://www.unity3d.com/legal/privacy-policy", output.ToString());
    }

    [Fact]
    public void TapDuringTheSplashStopsPlay()
    {
        // After Engine.Clear the frame count is 0, so the splash counts as unfinished until the
        // frame below.
        GameObject background = new GameObject("Background");
        background.AddComponent<LeaderBoard>();
        ClickToStart.playing = true;
        background.SendMessage("OnMouseDown");
        Assert.False(ClickToStart.playing);
        Engine.Frame();
        ClickToStart.playing = true;
        background.SendMessage("OnMouseDown");
        Assert.True(ClickToStart.playing);
    }

    [Fact]
    public void StartTapStartsARound()
    {
        new GameObject("Background").AddComponent<LeaderBoard>();
        // This frame lets Background's scripts start. StartFab must exist afterwards, or Find
        // gives null and Tap throws.
        Engine.Frame();
        Tap("StartFab");
        Assert.True(ClickToStart.playing);
        Assert.Null(Find("StartFab"));
        Assert.Null(Find("pPol"));
        Assert.Single(GameObject.FindGameObjectsWithTag("square"));
    }

    [Fact]
    public void CoreSpawnsSquaresAtTheEdgesOnlyWhilePlaying()
    {
        Spawn("Circle");
        // 120 frames is two seconds of stub time, with no squares while not playing.
        for (int i = 0; i < 120; i++)
        {
            Engine.Frame();
        }
        Assert.Empty(GameObject.FindGameObjectsWithTag("square"));
        ClickToStart.playing = true;
        System.Collections.Generic.HashSet<GameObject> seen = new System.Collections.Generic.HashSet<GameObject>();
        for (int i = 0; i < 240; i++)
        {
            Engine.Frame();
            // seen.Add is true only for a square not checked before. Objects made during a frame
            // get their first Update in the next frame, so each position checked is the spawn
            // point.
            foreach (GameObject square in GameObject.FindGameObjectsWithTag("square").Where(seen.Add))
            {
                Vector3 at = square.transform.position;
                Assert.True(at.x == 8f || at.x == -9f || at.y == 10f || at.y == -10f);
            }
        }
        Assert.True(seen.Count >= 2);
    }

    [Fact]
    public void SquareOnTheShieldScoresBurstsAndSounds()
    {
        GameObject shield = Spawn("Circle").children[0];
        GameObject square = Spawn("ObstacleFab");
        Engine.Frame();
        Collide(square, shield);
        Engine.Frame();
        Assert.Equal(1, Score.scoreValue);
        Assert.Null(Find("ObstacleFab"));
        Assert.NotNull(Find("ParticleFab"));
        Assert.Contains("sound: Shield", output.ToString());
    }

    [Fact]
    public void SquareOnTheCoreEndsTheRound()
    {
        // A stored rate of 1 means the round end must show the game-over screen and never the
        // prompt.
        PlayerPrefs.SetInt("rate", 1);
        GameObject core = Spawn("Circle");
        GameObject square = Spawn("ObstacleFab");
        Spawn("ObstacleFab");
        ClickToStart.playing = true;
        Engine.Frame();
        Collide(square, core);
        Engine.Frame();
        Assert.False(ClickToStart.playing);
        Assert.Empty(new[] { "protect", "shield", "square" }.SelectMany(GameObject.FindGameObjectsWithTag));
        Assert.Contains("sound: deathSound", output.ToString());
        AssertGameOverScreen();
        Assert.Null(Find("totalRate"));
    }

    [Fact]
    public void RoundEndSometimesAsksForARatingInstead()
    {
        PlayerPrefs.SetInt("rate", 0);
        // The prompt comes by chance, so up to 100 rounds are tried. Each round clears the scene,
        // which also resets the frame count.
        for (int round = 0; round < 100 && Find("totalRate") == null; round++)
        {
            Engine.Clear();
            Collide(Spawn("ObstacleFab"), Spawn("Circle"));
            Engine.Frame();
        }
        Assert.NotNull(Find("AppStore"));
        Assert.NotNull(Find("NotNow"));
        Assert.Null(Find("GameOverFab"));
    }

    [Fact]
    public void RetryStartsANewRound()
    {
        Spawn("GameOverFab");
        Spawn("RetryFab");
        Spawn("EndScoreFab");
        Score.scoreValue = 5;
        Tap("RetryFab");
        Assert.True(ClickToStart.playing);
        Assert.Equal(0, Score.scoreValue);
        Assert.NotNull(Find("Circle"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("GameOver"));
    }

    [Fact]
    public void HomeGoesBackToTheStartScreen()
    {
        Spawn("GameOverFab");
        Spawn("homeFab");
        ClickToStart.playing = true;
        Score.scoreValue = 5;
        Tap("homeFab");
        Assert.False(ClickToStart.playing);
        Assert.Equal(0, Score.scoreValue);
        Assert.All(new[] { "Circle", "StartFab", "pPol" }, name => Assert.NotNull(Find(name)));
        Assert.Null(Find("GameOverFab"));
        Assert.Null(Find("homeFab"));
    }

    [Fact]
    public void RatingOpensTheStoreAndStopsTheAsking()
    {
        PlayerPrefs.SetInt("rate", 0);
        Spawn("totalRate");
        Tap("AppStore");
        // Choosing to rate must store 1, so later round ends no longer ask.
        Assert.Contains("open: market://details?id=", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("rate"));
        AssertGameOverScreen();
    }

    [Fact]
    public void NotNowClosesThePrompt()
    {
        PlayerPrefs.SetInt("rate", 0);
        Spawn("totalRate");
        Tap("NotNow");
        // "Not now" leaves the stored 0, so the prompt may come again.
        Assert.Equal(0, PlayerPrefs.GetInt("rate"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("rate"));
        AssertGameOverScreen();
    }

    [Fact]
    public void BurstRemovesItselfWhenItsAnimationEnds()
    {
        GameObject burst = Spawn("ParticleFab");
        Engine.Frame();
        // This is the message Step in example/Program.cs sends after 30 frames. Removal waits for
        // the next frame.
        burst.SendMessage("Destroy");
        Engine.Frame();
        Assert.Null(Find("ParticleFab"));
    }
}
