// Free driving: nothing to win, no stars.
public class FreeType : AbstractType
{
    public override void gameStart()
    {
    }

    public override void checkWin()
    {
    }

    public override void timerFinished()
    {
    }

    public override void enterPositionEvent(string info)
    {
    }

    public override int calculateLevelStars()
    {
        return 0;
    }
}
