/*
 * Racing mode: entering the finish wins and the timer running out is a death. Stars depend on the
 * time elapsed since GameManager.gameStartTime, not on the countdown.
 */
using UnityEngine;

public class RacingType : AbstractType
{

    public RacingType() { }

    public override void gameStart()
    {
    }

    public override void checkWin()
    {
        // Not used
    }

    public override void timerFinished()
    {
        GameManager.instance.doDeathAction("TIME PASSED");
    }

    public override void enterPositionEvent(string info)
    {
        if (info == "finish")
        {
            GameManager.instance.doWinAction();
        }
    }

    public override int calculateLevelStars()
    {
        // For example, with goodFinishTime 60: 60 s or less gives 3 stars, 75 s or less gives 2,
        // anything longer gives 1.
        if (UnityEngine.Time.time - GameManager.instance.gameStartTime <= GameManager.instance.getCurrentLevel().goodFinishTime)
        {
            return 3;
        }
        if (UnityEngine.Time.time - GameManager.instance.gameStartTime <= GameManager.instance.getCurrentLevel().goodFinishTime * 1.25f)
        {
            return 2;
        }
        return 1;
    }
}
