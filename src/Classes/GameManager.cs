/*
 * Keeps the state of one run in a single lazily created object: the current level, the finished
 * and win flags, the countdown, the goal position and the text strings shown to the player.
 * awakeGame resets that state and picks a game-type handler from the level's gameType string.
 * Timer, trigger and checkpoint events are then passed to that handler, which calls back
 * doWinAction or doDeathAction. A win stores improved star counts, reports achievements and
 * submits the score. The level navigation methods step to the next level index or to the first
 * level of the next vehicle's group. awakeGame must run before the forwarding methods, since only
 * it assigns the static handler.
 */
using System;
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// Backing field for instance; it stays null until the first read of instance creates the
    /// object.
    /// </summary>
    private static GameManager _instance;
    /// <summary>
    /// Index handed to Levels.instance.getByIndex when no level has been set; the same number 6 is
    /// also checked as a level id in doDeathAction and in the next-level methods.
    /// </summary>
    public int defaultLevel = 6;
    public string defaultCar = "Hyundai Santa Fe";
    /// <summary>
    /// Null until setCurrentLevel or getCurrentLevel fills it; isTimeTrackerNeeded reads null as
    /// "awake actions not done yet".
    /// </summary>
    private Level currentLevel = null;
    /// <summary>
    /// A death sets only this flag, while a win sets it together with isWin.
    /// </summary>
    public bool isGameFinished = false;
    public bool isWin = false;
    /// <summary>
    /// Time.time when the run started; RacingType scores the elapsed time since this value.
    /// </summary>
    public float gameStartTime;
    /// <summary>
    /// Remaining countdown in seconds, starting from the level's gameTimeLimit and lowered by
    /// GameScript.Update; the offroad and checkpoint handlers score by what is left.
    /// </summary>
    public float timerTime;
    /// <summary>
    /// Written by FinishPositionScript when it starts.
    /// </summary>
    public Vector3 goalPosition;
    /// <summary>
    /// Filled with one line per new achievement during doWinAction and cleared by awakeGame.
    /// </summary>
    public string gameInfo;
    public string failureReason = string.Empty;
    public string checkPointInfo = string.Empty;

    /// <summary>
    /// Static, so it keeps the previous run's handler whenever gameType matches none of the strings
    /// below (on the first run it is null).
    /// </summary>
    public static AbstractType gameTypeHandler;

    public static GameManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameManager();
            }
            return _instance;
        }
    }

    public void awakeGame()
    {
        Application.targetFrameRate = 50;

        // Guarantees a selected vehicle, because the level events and the later Registry lookups
        // build on its name.
        if (Registry.getSelectedVehicle() == String.Empty)
        {
            Registry.setSelectedVehicle(defaultCar);
        }

        UnityEngine.Time.timeScale = 1;
        isGameFinished = false;
        isWin = false;

        checkPointInfo = String.Empty;
        failureReason = String.Empty;

        gameInfo = String.Empty;

        // If the default level cannot be loaded, getCurrentLevel returns null and the member
        // access throws; the exception is logged, no new handler is assigned, and the music is
        // still paused.
        try
        {
            // getCurrentLevel() is called before the gameType checks so that instance.currentLevel
            // is loaded by the time they read it.
            timerTime = getCurrentLevel().gameTimeLimit;
            gameStartTime = UnityEngine.Time.time;

            if (instance.currentLevel.gameType == "offroad")
            {
                gameTypeHandler = new OffroadType();
                gameTypeHandler.gameStart();
            }
            else if (instance.currentLevel.gameType == "racing")
            {
                gameTypeHandler = new RacingType();
                gameTypeHandler.gameStart();
            }
            else if (instance.currentLevel.gameType == "checkpoints")
            {
                gameTypeHandler = new CheckPointsType();
                gameTypeHandler.gameStart();
            }
            else if (instance.currentLevel.gameType == "jump")
            {
                gameTypeHandler = new JumpType();
                gameTypeHandler.gameStart();
            }
            else if (instance.currentLevel.gameType == "free")
            {
                gameTypeHandler = new FreeType();
                gameTypeHandler.gameStart();
            }

            // Free mode sends no start event.
            if (instance.currentLevel.gameType != "free")
            {
                NativeController.trackEvent("Level Start " + Registry.getSelectedVehicle() + " " + currentLevel.id);
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError("awake game failed " + ex.ToString());
        }


        MusicScript.pause();
    }

    public void timerFinished()
    {
        // The forwarding methods throw a NullReferenceException if no handler has been assigned
        // yet.
        gameTypeHandler.timerFinished();
    }

    public void enterPositionEvent(string info)
    {
        gameTypeHandler.enterPositionEvent(info);
    }

    public void registerCheckpoint()
    {
        gameTypeHandler.registerCheckpoint();
    }


    public void doWinAction()
    {
        // Only an earlier win makes this return; a run already ended by doDeathAction can still be
        // turned into a win here.
        if (isGameFinished && isWin)
        {
            return;
        }
        isGameFinished = true;
        isWin = true;

        var stars = gameTypeHandler.calculateLevelStars();

        SoundEffects.instance.playSound(SoundEffects.instance.winSound);

        var savedStarsUserForLevel = PlayerModel.instance.getLevelStars(Registry.getSelectedVehicle(), currentLevel.id);
        // Saved data changes only when the result beats the stored stars; for example, with 1 star
        // stored, 3 earned and a total of 10, the total becomes 12 and the level is stored as 3.
        if (stars > savedStarsUserForLevel)
        {
            int oldTotalStars = PlayerModel.instance.getTotalStars();
            PlayerModel.instance.setTotalStars(PlayerModel.instance.getTotalStars() + stars - PlayerModel.instance.getLevelStars(Registry.getSelectedVehicle(), currentLevel.id));
            PlayerModel.instance.setLevelStars(Registry.getSelectedVehicle(), currentLevel.id, stars);

            int newTotalStars = PlayerModel.instance.getTotalStars();
            // Returns the vehicle whose unlock is reported between the old and the new total, or
            // null when there is none.
            var newVehicle = Vehicles.instance.getUnlockedVehicle(oldTotalStars, newTotalStars);
            if (newVehicle != null)
            {
                PlayServiceUtilScript.reportAchievement(newVehicle.achievementName);
                gameInfo += "New Achievement: " + newVehicle.name + "\n";

                NativeController.trackEvent("Unlocked " + newVehicle.name);
            }

            PlayServiceUtilScript.submitScore(newTotalStars);

            // Each threshold is paired with a PlayerPrefs flag, so each of these achievements is
            // reported and announced only once on this device.
            if (newTotalStars >= 15 && PlayerPrefs.GetInt("achievement_professional", 0) == 0)
            {
                PlayServiceUtilScript.reportAchievement("achievement_professional");
                gameInfo += "New Achievement: Professional \n";
                PlayerPrefs.SetInt("achievement_professional", 1);
            }

            if (newTotalStars >= 100 && PlayerPrefs.GetInt("achievement_champion", 0) == 0)
            {
                PlayServiceUtilScript.reportAchievement("achievement_champion");
                gameInfo += "New Achievement: Champion \n";
                PlayerPrefs.SetInt("achievement_champion", 1);
            }

            if (newTotalStars >= 210 && PlayerPrefs.GetInt("achievement_absolute_champion", 0) == 0)
            {
                PlayServiceUtilScript.reportAchievement("achievement_absolute_champion");
                gameInfo += "New Achievement: Absolute Champion \n";
                PlayerPrefs.SetInt("achievement_absolute_champion", 1);
            }

            if (!RateUsUtil.isRatingDone() && newTotalStars > 8)
            {
                RateUsUtil.showDialog();
            }

            NativeController.trackEvent("Level Win " + Registry.getSelectedVehicle() + " " + currentLevel.id);
        }
        else
        {
            // A repeated or lower result changes no stored stars.
            NativeController.trackEvent("Level Win Again " + Registry.getSelectedVehicle() + " " + currentLevel.id);

        }
    }

    public void doDeathAction(string reason)
    {
        // Whichever ending comes first is final, and failureReason keeps the text of the first
        // death.
        if (isGameFinished)
        {
            return;
        }
        isGameFinished = true;
        failureReason = reason;
        SoundEffects.instance.playSound(SoundEffects.instance.deathSound);
        // For level id 6 the event names the scene instead of the id.
        if (currentLevel.id == 6)
        {
            NativeController.trackEvent("Free Mode Loose " + Registry.getSelectedVehicle() + " " + currentLevel.scene);
        }
        else
        {
            NativeController.trackEvent("Level Loose " + Registry.getSelectedVehicle() + " " + currentLevel.id);
        }

    }

    public static void showHint(string hint)
    {
    }

    /// <summary>
    /// it is more performance to check time tracker only if it needed
    /// </summary>
    /// <returns></returns>
    public bool isTimeTrackerNeeded()
    {
        // second hack to check if over all awake actions have been executed.
        if (currentLevel == null)
        {
            return false;
        }
        // Either a time limit or a good finish time makes the per-frame countdown in GameScript
        // worthwhile.
        if (currentLevel.gameTimeLimit != 0 || currentLevel.goodFinishTime != 0)
        {
            return true;
        }
        return false;
    }

    public void setCurrentLevel(int id)
    {
        // The argument is an index into the current Levels group, not necessarily a level id.
        currentLevel = Levels.instance.getByIndex(id);
    }

    public void setCurrentLevel(Level level)
    {
        currentLevel = level;
    }

    public Level getCurrentLevel()
    {
        // Lazy fallback: it loads the level group of the selected or saved vehicle and picks
        // defaultLevel. On failure it logs the error and returns null.
        if (currentLevel == null)
        {
            try
            {
                Levels.instance.setGroup(Registry.getSelectedOrSavedVehicle());
                Debug.Log(Registry.getSelectedOrSavedVehicle());
                currentLevel = Levels.instance.getByIndex(defaultLevel);
            }
            catch (Exception ex)
            {
                Debug.LogError("default level loading failed " + ex.ToString());
            }
        }
        return currentLevel;
    }

    public String getNextLevelName()
    {
        // The next level is looked up at index id + 1. A missing level or id 6 ends the group, and
        // the next vehicle by id is offered only if the player's total stars reach its
        // minStarsToUnlock; otherwise the result is empty.
        var nextLevel = Levels.instance.getByIndex(getCurrentLevel().id + 1);
        if (nextLevel == null || nextLevel.id == 6)
        {
            var nextVehicle = Vehicles.instance.getByIndex(Vehicles.instance.getByName(Registry.getSelectedVehicle()).id + 1);
            if (nextVehicle == null)
            {
                return String.Empty;
            }

            if (nextVehicle.minStarsToUnlock <= PlayerModel.instance.getTotalStars())
            {
                return nextVehicle.name + " - Level 1";
            }
            return String.Empty;
        }

        // The display number is 1-based; for example, when the current id is 2, the next index is
        // 3 and the text reads "Level 4".
        return Registry.getSelectedVehicle() + " - Level " + (getCurrentLevel().id + 2);
    }

    public void setToNextLevel()
    {
        // Mirrors getNextLevelName but does not check minStarsToUnlock. Moving to the next vehicle
        // also changes the selected vehicle and the Levels group, and with no next vehicle
        // currentLevel stays as it is.
        var nextLevel = Levels.instance.getByIndex(getCurrentLevel().id + 1);
        if (nextLevel == null || nextLevel.id == 6)
        {
            var nextVehicle = Vehicles.instance.getByIndex(Vehicles.instance.getByName(Registry.getSelectedVehicle()).id + 1);
            if (nextVehicle == null)
            {
                return;
            }
            Registry.setSelectedVehicle(nextVehicle.name);
            Levels.instance.setGroup(nextVehicle.name);

            var nextLevelOfNextVehicle = Levels.instance.getByIndex(0);
            currentLevel = nextLevelOfNextVehicle;
        }
        else
        {
            currentLevel = nextLevel;
        }
    }
}
