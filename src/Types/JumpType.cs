/*
 * Jump mode: reaching the finish wins, the timer running out is a death, and a win always scores 3
 * stars. gameStart and checkWin do nothing.
 */
using UnityEngine;

public class JumpType : AbstractType
{
    public JumpType() { }

    public override void gameStart()
    {
    }

    public override void checkWin()
    {
        // NOT Used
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
        // NOT USED
        return 3;
    }
}
