/*
 * Checkpoint mode with a fixed goal: each "checkpoint" event plays a sound, raises the count,
 * updates the "passed/needed" text and wins once the level's neededCheckpointsCount is reached.
 * Running out of time is a death, and stars are scored by the countdown time left.
 */
using UnityEngine;

public class CheckPointsType : AbstractType
{

    public int passedCheckpointsCount = 0;

    public CheckPointsType() { }

    public override void gameStart()
    {
        // Shows "0/needed" before any checkpoint is passed.
        GameManager.instance.checkPointInfo = 0 + "/" + GameManager.instance.getCurrentLevel().neededCheckpointsCount;
    }

    public override void checkWin()
    {
        if (passedCheckpointsCount >= GameManager.instance.getCurrentLevel().neededCheckpointsCount)
        {
            GameManager.instance.doWinAction();
        }
    }

    public override void timerFinished()
    {
        GameManager.instance.doDeathAction("TIME PASSED");
    }

    public override void enterPositionEvent(string info)
    {
        if (info == "checkpoint")
        {
            SoundEffects.instance.playSound(SoundEffects.instance.checkPointSound);
            // Every event counts, and checkWin runs after each one.
            passedCheckpointsCount++;
            GameManager.instance.checkPointInfo = passedCheckpointsCount + "/" + GameManager.instance.getCurrentLevel().neededCheckpointsCount;
            checkWin();
        }
    }

    /// <summary>
    /// Scores by time left. For example, with goodFinishTime 20: 20 s or more left gives 3 stars,
    /// 13 s or more gives 2, anything less gives 1.
    /// </summary>
    public override int calculateLevelStars()
    {
        if (GameManager.instance.timerTime >= GameManager.instance.getCurrentLevel().goodFinishTime)
        {
            return 3;
        }
        if (GameManager.instance.timerTime >= GameManager.instance.getCurrentLevel().goodFinishTime * 0.65)
        {
            return 2;
        }
        return 1;
    }
}
