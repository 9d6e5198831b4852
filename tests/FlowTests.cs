/*
 * Drives the game's scripts through the scenes that Scenes builds and checks one part of the flow
 * per test: menu buttons, music kept across loads, the intro, level content and ads, success and
 * fail, pause, level progression and the parking level. xUnit makes a new instance for each test,
 * so the constructor registers the scene table and level list each time. Tests load scenes with
 * SceneManager or MadLevel, advance time with Run, and read results from Engine.scene,
 * GameObject.Find, the captured log and MadLevelProfile. A load takes effect only on the next
 * frame, so every load is followed by a Run before its objects are looked up.
 */
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 1 to 7, in the scenes that the start builds.
public class FlowTests : SceneTest
{
    public FlowTests()
    {
        Scenes.Register();
    }

    /// <summary>
    /// Reaches a level's MainScene: one 0.1 s frame builds the intro, Play queues MainScene, and a
    /// second frame builds it.
    /// </summary>
    GameControllerC StartLevel(string level)
    {
        MadLevel.LoadLevelByName(level);
        Run(0.1f);
        Find<LoadScene>("LoadScene").Play();
        Run(0.1f);
        return Find<GameControllerC>("GameController");
    }

    [Fact]
    public void MainMenuButtons()
    {
        SceneManager.LoadScene("MainMenu");
        Run(0.1f);
        MainMenu menu = Find<MainMenu>("MainMenu");
        Assert.Contains("Ads: initialized", log.ToString());
        menu.Rate();
        Assert.Equal(menu.RateLink, Application.openedURL);
        menu.More();
        Assert.Equal(menu.MoreLink, Application.openedURL);
        menu.Exit();
        Assert.True(Application.quitRequested);
        menu.VolumeSet();
        Assert.Equal((0, menu.offC), (menu.MusicSource.volume, menu.VButton.image.sprite));
        menu.VolumeSet();
        Assert.Equal((1, menu.OnC), (menu.MusicSource.volume, menu.VButton.image.sprite));
        menu.Play();
        Run(0.1f);
        Assert.Equal("LevelSelection", Engine.scene);
    }

    [Fact]
    public void MusicLivesThroughScenesUntilDestMusic()
    {
        SceneManager.LoadScene("MainMenu");
        Run(0.1f);
        GameObject music = GameObject.Find("MusicManager");
        GameControllerC game = StartLevel("1");
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.Same(music, GameObject.Find("MusicManager"));
        game.DestMusic();
        // Uses the stub Object's ==, which counts a destroyed object as null; Assert.Null would
        // see the live reference.
        Assert.True(music == null);
        Assert.Null(GameObject.Find("MusicManager"));
    }

    [Fact]
    public void IntroShowsCurrentLevelAndPlaysMainScene()
    {
        MadLevel.LoadLevelByName("2");
        Run(0.1f);
        Assert.NotNull(GameObject.Find("Level 2 Instructions"));
        Assert.Null(GameObject.Find("Level 1 Instructions"));
        Find<LoadScene>("LoadScene").Play();
        // Play logs the interstitial at once, before the frame that loads MainScene.
        Assert.Contains("Ads: interstitial 1", log.ToString());
        Run(0.1f);
        Assert.Equal("MainScene", Engine.scene);
    }

    [Fact]
    public void LevelStartsItsContentAndAdsStopWhenLeft()
    {
        StartLevel("1");
        Assert.NotNull(GameObject.Find("Level 1"));
        Assert.Null(GameObject.Find("Level 2"));
        Assert.Contains("Ads: banner 5", log.ToString());
        Run(150);
        Assert.Contains("Ads: interstitial 0", log.ToString());
        Assert.Contains("Ads: interstitial 4", log.ToString());

        StartLevel("1");
        SceneManager.LoadScene("MainMenu");
        // The log is cleared after the menu is queued. Loading the menu destroys the level's
        // objects, and Engine drops the jobs of destroyed owners, so no interstitial should
        // follow.
        log.GetStringBuilder().Clear();
        Run(200);
        Assert.DoesNotContain("interstitial", log.ToString());
    }

    [Fact]
    public void OnlyTheFirstOfSuccessAndFailFires()
    {
        GameControllerC game = Listened(StartLevel("1"));
        // Success(false) counts nothing. The first Success(true) counts, and later Success or Fail
        // calls in the same level don't.
        game.Success(false);
        Assert.Equal(0, successes);
        game.Success(true);
        game.Success(true);
        game.Fail(true);
        Assert.Equal((1, 0), (successes, fails));

        game = Listened(StartLevel("1"));
        game.Fail(true);
        game.Fail(true);
        game.Success(true);
        Assert.Equal((1, 1), (successes, fails));
    }

    [Fact]
    public void PauseAndResumeRestoreTheChosenUI()
    {
        GameControllerC game = StartLevel("1");
        // Both UIs start off, so Resume must turn on only the one that SetIndex chose: 1 for
        // UI_Car and 0 for UI_Invector.
        game.UI_Car.enabled = game.UI_Invector.enabled = false;
        game.Pause();
        Assert.NotNull(GameObject.Find("Pause Panel"));
        game.SetIndex(1);
        game.Resume();
        Assert.Null(GameObject.Find("Pause Panel"));
        Assert.True(game.UI_Car.enabled);
        Assert.False(game.UI_Invector.enabled);
        game.Pause();
        game.SetIndex(0);
        game.Resume();
        Assert.True(game.UI_Invector.enabled);
        game.Rate();
        Assert.Equal("https://example.com/rate", Application.openedURL);
        game.LoadScene("MainMenu");
        Run(0.1f);
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void CompletedLevelLeadsToTheNextUntilTheLast()
    {
        StartLevel("1").MarkLevelCompleted();
        Assert.True(MadLevelProfile.IsCompleted("1"));
        Run(2.1f);
        Assert.Equal("1", MadLevel.currentLevelName);
        // The move to level 2 comes between 2.1 s and 2.3 s after MarkLevelCompleted.
        Run(0.2f);
        Assert.Equal("2", MadLevel.currentLevelName);
        Assert.NotNull(GameObject.Find("Level 2 Instructions"));

        StartLevel("2").MarkLevelCompleted();
        // Level 2 is last: Index("2") is 1, and 1 + 1 is not below the two levels, so
        // HasNextInGroup is false and the scene stays.
        Run(5);
        Assert.True(MadLevelProfile.IsCompleted("2"));
        Assert.Equal(("2", "MainScene"), (MadLevel.currentLevelName, Engine.scene));
        Assert.NotNull(GameObject.Find("Level 2"));
    }

    [Fact]
    public void MomHandsOverTheCarAndParkingEndsTheLevel()
    {
        StartLevel("1");
        Run(2.1f);
        GameObject mom = GameObject.Find("Mom"), car = GameObject.Find("Car"), spot = GameObject.Find("Parking Spot");
        Canvas controls = Find<Canvas>("RCC Canvas");
        mom.SendMessage("OnTriggerEnter", spot.GetComponent<Collider>());
        Assert.Equal("Walk", mom.GetComponent<Animator>().state);
        mom.SendMessage("OnTriggerEnter", GameObject.Find("Mom Way").GetComponent<Collider>());
        Assert.Equal("Idle", mom.GetComponent<Animator>().state);
        // Controls stay off 0.9 s after Mom reaches her way point and are on by 1.1 s.
        Run(0.9f);
        Assert.False(controls.enabled);
        Run(0.2f);
        Assert.True(controls.enabled);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic || mom.activeSelf);

        car.SendMessage("OnTriggerEnter", spot.GetComponent<Collider>());
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Assert.False(spot.GetComponent<MeshRenderer>().enabled);
        Run(1.1f);
        Assert.False(controls.enabled);
        // Completion is recorded between 2.9 s and 3.1 s after the car touches the spot.
        Run(1.8f);
        Assert.False(MadLevelProfile.IsCompleted("1"));
        Run(0.2f);
        Assert.True(MadLevelProfile.IsCompleted("1"));
    }
}
