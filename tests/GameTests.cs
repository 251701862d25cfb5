/*
 * Gameplay tests. Most open a mission through play, drive the vehicle controller with host
 * commands, then check the scene, the vehicle, texts on screen and the printed lines. The others
 * first choose the vehicle and its level group, which is the state the menu sets, and then call
 * GameManager, PlayerModel and Levels directly. The 76 or 80 frames run after a mission tap cover
 * the loading page.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>
    /// Vehicle selected on a fresh start; stars and analytics lines are keyed by this name.
    /// </summary>
    const string car0 = "Hyundai Santa Fe";

    [Fact]
    public void levelStartBuildsTheMissionForTheSelectedVehicle()
    {
        play(2);
        Assert.Equal("mountains", Engine.sceneName);
        Assert.IsType<CheckPointsType>(GameManager.gameTypeHandler);
        var stats = Vehicles.instance.getByName(car0);
        Assert.Equal(car0 + "(Clone)", car.name);
        // Tuning comes from the vehicle's stats: a speed stat of 1 would give 5 + 65 = 70 for
        // maxSpeedForward, and an engine stat of 1 would give 3000 + 3300 = 6300 drive force.
        Assert.Equal(5 + stats.speed * 65, car.maxSpeedForward, 3);
        Assert.Equal(3000 + stats.engine * 3300, car.maxDriveForce, 3);
        Assert.Equal(0.2f, car.transform.position.y, 3);
        var missions = shown("Levels" + car0).transform.GetChild(0);
        // Of the first seven children under the vehicle's mission holder, only index 2 is active,
        // so only the chosen mission's objects are built.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 7).Where(i => missions.GetChild(i).gameObject.activeSelf));
        Assert.NotNull(shown("Rain(Clone)"));
        Assert.Null(shown("Snow(Clone)"));
        Assert.Contains("Music paused", said);
        Assert.Contains("trackEvent(Level Start Hyundai Santa Fe 2)", said);
    }

    [Fact]
    public void pedalsAxesAndKeysDriveTheVehicle()
    {
        play(0);
        Assert.True(shown("Dial3").activeSelf);
        // The right panel sits at half the aspect ratio on x, so its place follows the screen's
        // shape.
        Assert.Equal(Screen.width / (float)Screen.height / 2, shown("RightPanel").transform.position.x, 3);
        // After the press and one more frame, the pedal flag is down again, while the speed and
        // distance gained remain.
        run("press gasPedal 50", "run 1");
        Assert.False(InputManager.gasPedal);
        Assert.True(car.speed > 1);
        Assert.True(car.transform.position.z > 1);
        Assert.Equal(1, Registry.getInt("show_gear"));
        var speed = car.speed;
        run("press reversePedal 10");
        Assert.True(car.speed < speed);
        Assert.Equal(0, car.throttleInput);
        run("axis Vertical -1", "run 200");
        Assert.True(car.speed < 0);
        // VehicleController turns by steer times speed, so the car turns only while it still
        // moves.
        run("axis Vertical 0", "axis Horizontal 1", "key Space", "run 1");
        Assert.Equal(1, car.steerInput);
        Assert.Equal(1, car.handbrakeInput);
        Assert.NotEqual(0, car.transform.rotation.eulerAngles.y);
        // C steps the camera mode from 0 to 1, and R stops the car through ResetVehicle.
        run("key C");
        Assert.Equal(1, Engine.objects.Select(o => o.GetComponent<EVP.VehicleCameraController>()).First(c => c != null).cameraMode);
        run("key R");
        Assert.Equal(0, car.speed);
    }

    [Fact]
    public void checkpointsModeWinsAtItsCountShowingTheCount()
    {
        play(2);
        Assert.Equal("0/3", text("CheckpointsInfo"));
        run("axis Vertical 1");
        // Run one frame at a time, at most 500, until the first checkpoint is counted.
        for (int frame = 0; frame < 500 && text("CheckpointsInfo") == "0/3"; frame++)
        {
            run("run 1");
        }
        Assert.Equal("1/3", text("CheckpointsInfo"));
        // The count loses its green right after a checkpoint and gets it back within 30 frames;
        // one checkpoint of three does not win.
        Assert.Equal(0, shown("CheckpointsInfo").GetComponent<TextMesh>().color.g);
        run("run 30");
        Assert.Equal(1, shown("CheckpointsInfo").GetComponent<TextMesh>().color.g);
        Assert.False(GameManager.instance.isWin);
        run("run 200");
        Assert.Equal("3/3", text("CheckpointsInfo"));
        Assert.True(GameManager.instance.isWin);
    }

    [Fact]
    public void finishWinsOnlyWhereTheModeAllows()
    {
        play(1);
        Assert.NotNull(shown("Snow(Clone)"));
        Assert.Equal("0/3", text("CheckpointsInfo"));
        // With one checkpoint switched off, driving straight past z 100 collects only two, and the
        // mission does not finish.
        shown("Checkpoint2").SetActive(false);
        run("axis Vertical 1", "run 450");
        Assert.True(car.transform.position.z > 100);
        Assert.Equal("2/3", GameManager.instance.checkPointInfo);
        Assert.False(GameManager.instance.isGameFinished);
        run("axis Vertical 0", "load menu", "tap BackToCars", "tap FreeModeStart", "tap forest", "run 80", "axis Vertical 1", "run 450");
        Assert.True(car.transform.position.z > 100);
        Assert.False(GameManager.instance.isGameFinished);
        run("load menu", "tap BackToCars", "tap NextToLevels");
        // Mission 3 opens once mission 2 has a star, and the same drive there wins with three
        // stars.
        PlayerModel.instance.setLevelStars(car0, 2, 1);
        run("tap 3", "run 76", "run 450");
        Assert.True(GameManager.instance.isWin);
        Assert.Equal(3, PlayerModel.instance.getLevelStars(car0, 3));
    }

    [Fact]
    public void starsFollowEachModesRule()
    {
        Levels.instance.setGroup(car0);
        var game = GameManager.instance;
        game.setCurrentLevel(0);
        // With Time.time at 100, a race started at 80 took 20 s and earns 3 stars; 25 s earns 2,
        // and 25.1 s only 1.
        Time.time = 100;
        var racing = new RacingType();
        Assert.Equal(new[] { 3, 2, 1 }, new[] { 80f, 75f, 74.9f }.Select(start => { game.gameStartTime = start; return racing.calculateLevelStars(); }));
        game.setCurrentLevel(1);
        foreach (AbstractType timed in new AbstractType[] { new OffroadType(), new CheckPointsType() })
        {
            // Timed modes on level 1 rate the time left: 40 s gives 3, 26 s still gives 2, and
            // 25.9 s drops to 1.
            Assert.Equal(new[] { 3, 2, 1 }, new[] { 40f, 26f, 25.9f }.Select(left => { game.timerTime = left; return timed.calculateLevelStars(); }));
        }
        Assert.Equal(3, new JumpType().calculateLevelStars());
        Assert.Equal(0, new FreeType().calculateLevelStars());
    }

    [Fact]
    public void fullDamageCrashesAndStopsTimeLater()
    {
        play(0);
        // The damage flag is read on the next frame: the run fails as CRASH..., the flag is
        // cleared and time still runs; 251 frames later time stops.
        Registry.setInt("FullyDamaged", 1);
        run("run 1");
        Assert.Equal("CRASH...", GameManager.instance.failureReason);
        Assert.Equal(0, Registry.getInt("FullyDamaged"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("trackEvent(Level Loose Hyundai Santa Fe 0)", said);
        run("run 251");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void timeLimitAndWaterEndTheRun()
    {
        play(1);
        // The time limit of mission 1 runs out between frame 4400 and frame 4600, and the death
        // sound plays once.
        run("run 4400");
        Assert.False(GameManager.instance.isGameFinished);
        run("run 200");
        Assert.Equal("TIME PASSED", GameManager.instance.failureReason);
        Assert.Equal(1, count("Sound: deathSound"));
        // Full throttle with full steering in the forest ends the free run as a crash, tracked
        // with the scene name instead of a mission number.
        run("load menu", "tap BackToCars", "tap FreeModeStart", "tap forest", "run 80", "axis Vertical 1", "axis Horizontal 1", "run 400");
        Assert.Equal("CRASH...", GameManager.instance.failureReason);
        Assert.Contains("trackEvent(Free Mode Loose Hyundai Santa Fe forest)", said);
    }

    [Fact]
    public void winSavesStarsOnceAndUnlocksTheNextMission()
    {
        play(0);
        run("axis Vertical 1", "run 450");
        Assert.True(GameManager.instance.isWin);
        Assert.Equal(3, PlayerModel.instance.getLevelStars(car0, 0));
        Assert.Equal(3, PlayerModel.instance.getTotalStars());
        Assert.Contains("trackEvent(Level Win Hyundai Santa Fe 0)", said);
        Assert.Contains("submitScore(3)", said);
        run("axis Vertical 0", "load menu");
        // Back in the menu, mission 0 shows three stars and mission 1 shows its name instead of
        // Locked.
        Assert.Equal(3, shown("0").GetComponent<MissionObjectScript>().stars.Count(s => s.activeSelf));
        Assert.Equal("Winter Trail", shown("1").GetComponentsInChildren<TextMesh>()[0].text);
        // Winning again is tracked as Win Again and leaves the total at 3.
        run("tap 0", "run 76", "axis Vertical 1", "run 450");
        Assert.True(GameManager.instance.isWin);
        Assert.Contains("trackEvent(Level Win Again Hyundai Santa Fe 0)", said);
        Assert.Equal(3, PlayerModel.instance.getTotalStars());
    }

    [Fact]
    public void betterWinsGrowTheTotalByTheDifferenceAndReportEachAchievementOnce()
    {
        Registry.setSelectedVehicle(car0);
        Levels.instance.setGroup(car0);
        var game = GameManager.instance;
        // Mission 3 held 1 star and the total was 6, so a 3-star win adds only the difference of
        // 2, making 8. That reaches the second vehicle's 8 points and reports its achievement.
        PlayerModel.instance.setLevelStars(car0, 3, 1);
        PlayerModel.instance.setTotalStars(6);
        game.setCurrentLevel(3);
        game.awakeGame();
        game.doWinAction();
        Assert.Equal(8, PlayerModel.instance.getTotalStars());
        Assert.Equal(3, PlayerModel.instance.getLevelStars(car0, 3));
        Assert.Contains("New Achievement: Hummer H2", game.gameInfo);
        Assert.Contains("reportAchievement(achievement_hummer_h2)", said);
        Assert.DoesNotContain("showRateDialog", said);
        // From 13, a 3-star win on mission 4, which held none, gives 16 and brings the
        // Professional achievement and the rate dialog.
        PlayerModel.instance.setTotalStars(13);
        game.setCurrentLevel(4);
        game.awakeGame();
        game.doWinAction();
        Assert.Equal(16, PlayerModel.instance.getTotalStars());
        Assert.Contains("New Achievement: Professional", game.gameInfo);
        Assert.Contains("showRateDialog", said);
        // Clearing mission 4 and winning again adds 3 more, to 19, yet neither the achievement nor
        // the dialog comes a second time.
        PlayerModel.instance.setLevelStars(car0, 4, 0);
        game.awakeGame();
        game.doWinAction();
        Assert.Equal(19, PlayerModel.instance.getTotalStars());
        Assert.Equal(1, count("reportAchievement(achievement_professional)"));
        Assert.Equal(1, count("showRateDialog"));
    }

    [Fact]
    public void nextLevelIsTheNextMissionThenTheNextVehicle()
    {
        Registry.setSelectedVehicle(car0);
        Levels.instance.setGroup(car0);
        var game = GameManager.instance;
        game.setCurrentLevel(0);
        // Mission ids start at 0 while names count from 1, so after mission 0 comes Level 2.
        Assert.Equal(car0 + " - Level 2", game.getNextLevelName());
        game.setToNextLevel();
        Assert.Equal(1, game.getCurrentLevel().id);
        // Mission 5 is the vehicle's last one. With 8 points the second vehicle is open, so the
        // next level is that vehicle's first mission, and setToNextLevel switches the selected
        // vehicle too.
        game.setCurrentLevel(5);
        PlayerModel.instance.setTotalStars(8);
        Assert.Equal("Hummer H2 - Level 1", game.getNextLevelName());
        game.setToNextLevel();
        Assert.Equal("Hummer H2", Registry.getSelectedVehicle());
        Assert.Same(Levels.instance.getByIndex(0), game.getCurrentLevel());
    }

    [Fact]
    public void noNextLevelPastALockedOrTheLastVehicle()
    {
        Registry.setSelectedVehicle(car0);
        Levels.instance.setGroup(car0);
        GameManager.instance.setCurrentLevel(5);
        // 7 points leave the second vehicle locked, so the next name is empty.
        PlayerModel.instance.setTotalStars(7);
        Assert.Equal("", GameManager.instance.getNextLevelName());
        // The last vehicle has no next one whatever the total, and setToNextLevel then keeps
        // mission 5.
        Registry.setSelectedVehicle("Porche Cayene");
        PlayerModel.instance.setTotalStars(300);
        Assert.Equal("", GameManager.instance.getNextLevelName());
        GameManager.instance.setToNextLevel();
        Assert.Equal(5, GameManager.instance.getCurrentLevel().id);
    }

    [Fact]
    public void firstRunSetsTheDefaultsAndTracksTheInstall()
    {
        Assert.Equal("Fast", PlayerModel.instance.getSensetivity());
        Assert.Equal("LRButtons", PlayerPrefs.GetString("control_type"));
        Assert.Equal("KMH", PlayerPrefs.GetString("speed_units"));
        Assert.Equal(1, count("trackEvent(Install)"));
    }
}
