/*
 * Offroad mode: checkpoints announce themselves through registerCheckpoint, and passing one raises
 * the passed count. The "passed/registered" text is refreshed on each. Entering the finish wins
 * only when passed is at least registered. Running out of time is a death, and stars use the same
 * time-left thresholds as checkpoint mode.
 */
using UnityEngine;

public class OffroadType : AbstractType
{
    public int registeredCheckpointsCount = 0;
    public int passedCheckpointsCount = 0;

    public OffroadType()
    { }

    public override void gameStart()
    {

    }

    public override void registerCheckpoint()
    {
        // Registration raises the total needed, so checkpoints must register before the finish is
        // reached.
        registeredCheckpointsCount++;
        GameManager.instance.checkPointInfo = passedCheckpointsCount + "/" + registeredCheckpointsCount;
    }

    public override void checkWin()
    {
        // With zero checkpoints registered, the first finish event wins at once.
        if (passedCheckpointsCount >= registeredCheckpointsCount)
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
        if (info == "finish")
        {
            checkWin();
        }
        else if (info == "checkpoint")
        {
            SoundEffects.instance.playSound(SoundEffects.instance.checkPointSound);
            // Each event is counted, with no check for a checkpoint already passed.
            passedCheckpointsCount++;
            GameManager.instance.checkPointInfo = passedCheckpointsCount + "/" + registeredCheckpointsCount;
        }
    }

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
