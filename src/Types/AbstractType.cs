/// <summary>
/// Rules of a game mode; subclasses implement the abstract hooks, and registerCheckpoint does
/// nothing unless it is overridden.
/// </summary>
public abstract class AbstractType
{
    public abstract void gameStart();

    public abstract void checkWin();

    public abstract void timerFinished();

    public abstract void enterPositionEvent(string info);

    public abstract int calculateLevelStars();

    public virtual void registerCheckpoint()
    {
    }
}
