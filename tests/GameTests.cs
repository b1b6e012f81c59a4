/*
 * Game-scene tests. Each one starts a game on a fresh launch, then runs frames or calls the game's
 * scripts directly and checks counters, health, pop-ups and positions against worked values. The
 * health assertions show that health drops by 1/6000 each frame and that each bonus adds 0.03.
 * RunTo runs frames until the on-screen meters reach a value, capped at 20000 frames so that a
 * stuck run ends instead of hanging.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : GameTest
{
    private static GameController Game => Get<GameController>("GameController");

    private static void RunTo(int meters)
    {
        for (int frame = 0; frame < 20000 && Get<NumbersCTRLonGUI>("Meters").points < meters; frame++) Engine.Frame();
    }

    [Fact]
    public void GameStartSetsTheTimeRecordLineBestAndCountsTheGame()
    {
        StartGame();
        Assert.Equal(Controller.healtFromTime(), Health.maxHealth);
        Assert.Equal(Controller.healtFromTime(), Health.health, 3);
        // With no best saved, the record line starts at z -15. Once a best position of 98.5 is
        // set, the next game start moves it there.
        Assert.Equal(-15, GameObject.Find("RecordLinePref").transform.position.z);
        Assert.Equal(1, Controller.gameStarterCounter);

        Controller.bestResultMeters = 100;
        Controller.bestResultCoins = 12;
        Controller.bestPositionZ = 98.5f;
        // Loading level 2 again restarts the game, so the start counter reaches 2.
        Load(2);
        Assert.Equal(98.5f, GameObject.Find("RecordLinePref").transform.position.z);
        Assert.Equal(100, Get<NumbersCTRLonGUI>("MetersAchi").points);
        Assert.Equal(12, Get<NumbersCTRLonGUI>("CoinsAchi").points);
        Assert.Equal(2, Controller.gameStarterCounter);
    }

    [Fact]
    public void RunningCountsMetersGivesBonusEach50AndSpeedEach100()
    {
        StartGame();
        var player = GameObject.Find("Player").transform;
        var camera = GameObject.Find("Main Camera").transform;
        RunTo(49);
        Assert.Equal(49, Controller.actualResultMeters);
        Assert.InRange(player.position.z, 48.9f, 49.1f);
        Assert.Equal(8, Controller.globalSpendedTime);
        Assert.Equal(player.position.z, camera.position.z);
        Assert.DoesNotContain(Asset("PopUps/Bonus1"), PopUps());
        float health;
        do
        {
            health = Health.health;
            Frames(1);
        } while (Controller.actualResultMeters < 50);
        Assert.Equal(health + 0.03f - 1 / 6000f, Health.health, 4);
        Frames(1);
        // The bonus pop-up shows one frame after the bonus itself.
        Assert.Contains(Asset("PopUps/Bonus1"), PopUps());

        float z = player.position.z;
        Frames(1);
        // Just past 50 m the player moves 6/60 per frame, and 7/60 once 100 m are passed.
        Assert.Equal(6 / 60f, player.position.z - z, 4);
        RunTo(100);
        z = player.position.z;
        Frames(1);
        Assert.Equal(7 / 60f, player.position.z - z, 4);
        Assert.Equal(100, Get<NumbersCTRLonGUI>("Meters").points);
        Assert.Equal(100, Get<NumbersCTRLonGUI>("MetersAchi").points);
    }

    [Fact]
    public void CoinsAreCountedByKindWithABonusEach50()
    {
        StartGame();
        // Low health leaves room below the maximum for the 0.03 that a coin bonus adds.
        Health.health = 0.1f;
        Game.addCoins(5);
        Game.addCoins(3);
        Game.addCoins(1);
        // Coins worth 5, 3 and 1 count as gold, silver and bronze, one of each, 9 in all.
        Assert.Equal((1, 1, 1, 9), (Controller.goldCoins, Controller.silverCoins, Controller.bronzeCoins, Controller.globalCoins));
        Assert.Equal(9, Get<NumbersCTRLonGUI>("Coins").points);
        for (int i = 0; i < 8; i++) Game.addCoins(5);
        Assert.Equal(49, Controller.actualResultCoins);
        Assert.Equal(0.1f, Health.health);
        // The 50th coin adds the bonus at once, with no frame run: 0.1 + 0.03 = 0.13.
        Game.addCoins(1);
        Assert.Equal(0.13f, Health.health, 5);
        Frames(1);
        Assert.Contains(Asset("PopUps/Bonus2"), PopUps());
        // 45 more coins make 95, short of the next multiple of 50, so health only loses one
        // frame's drain.
        for (int i = 0; i < 9; i++) Game.addCoins(5);
        Assert.Equal(0.13f - 1 / 6000f, Health.health, 5);
        Assert.Equal(95, Get<NumbersCTRLonGUI>("CoinsAchi").points);
    }

    [Fact]
    public void WhenTheTimeRunsOutTheLevelEndsOnceAndTheMenuShowsTheResults()
    {
        StartGame();
        RunTo(51);
        Frames(1);
        Assert.NotEmpty(PopUps());
        // One frame's drain empties health. The next frame ends the run, removes the pop-ups and
        // stores the player's z.
        Health.health = 1 / 6000f;
        float z = GameObject.Find("Player").transform.position.z;
        Frames(1);
        Assert.Equal(0, Health.health);
        Assert.Empty(PopUps());
        Assert.Equal(z, Controller.actualPositionZ);
        // The game scene is still loaded 8 frames later. Within 14 more the menu is back, and
        // "Writing Data!" has been printed exactly once.
        Frames(8);
        Assert.Equal(2, Application.loadedLevel);
        string log = Output(() => Frames(14));
        Assert.Equal(0, Application.loadedLevel);
        Assert.Single(log.Split('\n'), l => l.Trim() == "Writing Data!");
        Assert.Equal(Controller.actualResultMeters, Get<NumbersCTRL>("Meters_counter").points);
        Assert.Equal(Controller.actualResultMeters, PlayerPrefs.GetInt("bestResultMeters"));
    }

    [Fact]
    public void HealthStaysWithinZeroAndItsMaximum()
    {
        StartGame();
        // Adding more than is missing stops at maxHealth, and a frame at 0 does not take health
        // below it.
        Health.addHealth(3);
        Assert.Equal(Health.maxHealth, Health.health);
        Health.health = 0;
        Frames(1);
        Assert.Equal(0, Health.health);
    }

    [Fact]
    public void EachAchievementUnlocksOnceWithItsSecondsAndPopUpAndCountsAgainOnANewLaunch()
    {
        StartGame();
        // Chocolates at 29 and bronze at 199 sit one short of what the later unlocks need; six
        // achievements unlock from these counters.
        Controller.globalCoins = 400;
        Controller.goldCoins = 40;
        Controller.silverCoins = 100;
        Controller.bronzeCoins = 199;
        Controller.globalMeters = 200;
        Controller.shieldCounter = 30;
        Controller.chocolateCounter = 29;
        Time.timeScale = 0;
        string log = Output(Game.cashResults);
        Assert.Equal(6, log.Split('\n').Count(l => l.StartsWith("[ACHIEVEMENT]")));
        Assert.Equal((30 + 6 + 1) / 100f, Controller.healtFromTime());
        Assert.Equal(6, Controller.achievements.countAchievementsDone());
        Assert.Equal(1, Controller.achievements.getGameStartAchievement(0));
        Assert.Equal(0, Controller.achievements.getCollectedBronzeCoinsAchievement(0));

        // Raising those two by one unlocks exactly two more and raises healtFromTime by 2/100. A
        // third call prints nothing, since each achievement unlocks only once.
        Controller.chocolateCounter = 30;
        Controller.bronzeCoins = 200;
        log = Output(Game.cashResults);
        Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("[ACHIEVEMENT]")));
        Assert.Contains("30 chocolates! +1", log);
        Assert.Equal(1, Controller.achievements.getCollectedChocolateAchievement(0));
        Assert.Equal((30 + 8 + 1) / 100f, Controller.healtFromTime());
        Assert.Empty(Output(Game.cashResults));

        Time.timeScale = 1;
        var shown = new System.Collections.Generic.List<Object>();
        for (int frame = 0; frame < 8 * 180 + 20; frame++)
        {
            Engine.Frame();
            shown.AddRange(PopUps().Where(t => t.name.Contains("Achievement") && !shown.Contains(t)));
        }
        Assert.Equal(new[] { 3, 4, 5, 2, 1, 8, 6, 7 }.Select(n => Asset("PopUps/Achievement" + n)), shown);

        Load(0);
        Assert.Equal(1, PlayerPrefs.GetInt("chocolate30"));
        Assert.Equal(1, PlayerPrefs.GetInt("goldCoins40"));
        Relaunch();
        Assert.Equal(8, Controller.lastAchievementQty);
        Assert.Equal(30, Controller.chocolateCounter);
        Assert.Equal((30 + 8 + 1) / 100f, Controller.healtFromTime());
    }

    [Fact]
    public void BoardsLeapfrogAndObstaclesAndCoinsArePlacedApartAndUsedAgain()
    {
        StartGame();
        Health.init(10);
        var camera = GameObject.Find("Main Camera").transform;
        var placed = new System.Collections.Generic.Dictionary<GameObject, System.Collections.Generic.HashSet<float>>();
        string[] coins = { "Coin(Clone)", "CoinSilver(Clone)", "CoinBronze(Clone)", "Chocolate(Clone)", "Shield(Clone)" };
        for (int frame = 0; frame < 3000; frame++)
        {
            Engine.Frame();
            // Clones at z -100 or below are left out of every check.
            var all = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.gameObject.name.EndsWith("(Clone)") && t.position.z > -100).ToList();
            var obstacles = all.Where(t => t.gameObject.name != "BigBoard(Clone)" && !coins.Contains(t.gameObject.name)).ToList();
            // No two obstacles may be closer than 2 on both x and z at once.
            foreach (var a in obstacles)
                foreach (var b in obstacles.Where(b => b != a))
                    Assert.False(Mathf.Abs(a.position.x - b.position.x) < 2 && Mathf.Abs(a.position.z - b.position.z) < 2, a.gameObject.name + " on " + b.gameObject.name);
            foreach (var t in all)
                (placed.TryGetValue(t.gameObject, out var zs) ? zs : placed[t.gameObject] = new System.Collections.Generic.HashSet<float>()).Add(t.position.z);
        }
        var boards = placed.Keys.Where(g => g.name == "BigBoard(Clone)").Select(g => g.transform.position.z).OrderBy(z => z).ToArray();
        // There must be exactly three boards, each 17.5 ahead of the last, with the camera over
        // the first.
        Assert.Equal(3, boards.Length);
        Assert.Equal(boards[0] + 17.5f, boards[1], 3);
        Assert.Equal(boards[1] + 17.5f, boards[2], 3);
        Assert.InRange(camera.position.z, boards[0], boards[0] + 17.6f);
        // A coin kind seen at more than one z, and an obstacle seen at more than one whole z, show
        // that objects are moved and used again.
        Assert.Contains(placed, p => coins.Contains(p.Key.name) && p.Value.Count > 1);
        Assert.Contains(placed, p => p.Key.name != "BigBoard(Clone)" && !coins.Contains(p.Key.name) && p.Value.Select(z => (int)z).Distinct().Count() > 1);
        Assert.Contains(placed.Keys, g => g.name != "BigBoard(Clone)" && g.transform.position.z > camera.position.z);
    }

    [Fact]
    public void TrainsRunAlongXFasterAsTimeFallsAndWrap()
    {
        StartGame();
        // The train is placed at x 19.9. Two frames after the step is measured it is at x -20 to
        // -19.5, having wrapped.
        var train = ((GameObject)Object.Instantiate(Asset("Train/Train"), new Vector3(19.9f, 0, 500), default)).transform;
        Frames(1);
        float x = train.position.x;
        Frames(1);
        float step = train.position.x - x;
        Assert.InRange(step, 0.01f, 0.1f);
        Frames(2);
        Assert.InRange(train.position.x, -20f, -19.5f);

        // At a quarter of maximum health the per-frame step is more than twice the earlier one.
        Health.health = Health.maxHealth / 4;
        x = train.position.x;
        Frames(1);
        Assert.True(train.position.x - x > 2 * step);
    }

    [Fact]
    public void UpDownObjectsRiseAsTheCameraNearsAndTheCameraIsScaled()
    {
        FirstLaunch();
        Application.LoadLevel(2);
        Frames(1);
        var car = ((GameObject)Object.Instantiate(Asset("Car/Car"), new Vector3(0, 0, 10), default)).transform;
        Frames(1);
        Assert.Equal(5.25f, Get<Camera>("Main Camera").orthographicSize, 4);
        float height = car.localScale.y;
        // With the camera near z 0, ReScale gives 1 - (10 - 0) / 17.5 ≈ 0.43.
        Assert.InRange(height, 0.4f, 0.45f);
        Frames(60);
        Assert.True(car.localScale.y > height);
        Frames(60);
        // After 120 frames the camera is at or past the car's z, so the height is clamped to 1.
        Assert.Equal(1, car.localScale.y);
    }

    [Fact]
    public void ShadowHidesAndShows()
    {
        // The object is added to the current scene with no level loaded, and one frame starts it.
        var shadow = Scenes.Add("Shadow", typeof(Renderer), typeof(ShadowController));
        Frames(1);
        ((ShadowController)shadow.GetComponent(typeof(ShadowController))).hide();
        Assert.False(shadow.renderer.enabled);
        ((ShadowController)shadow.GetComponent(typeof(ShadowController))).show();
        Assert.True(shadow.renderer.enabled);
    }
}
