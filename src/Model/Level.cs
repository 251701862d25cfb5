/// <summary>
/// Describes one level. GameManager.awakeGame picks a handler from gameType, GameScript picks
/// weather from scene, gameTimeLimit starts the countdown and goodFinishTime sets the star
/// thresholds. Both constructors leave every field not passed to them at its default, 0 or null.
/// </summary>
public class Level
{
    public int id;
    public string name;
    public string description;
    public string hintMessage1;
    public string hintMessage2;
    public string place;
    public string country;
    public int neededStarsCount;
    public string gameType;
    public string scene;
    public float goodFinishTime;
    public float gameTimeLimit;
    public float checkPointTimeToAdd;
    public int neededCheckpointsCount;

    public Level(int id, string name, string gameType, string scene, string place, string country)
    {
        this.id = id;
        this.name = name;
        this.gameType = gameType;
        this.scene = scene;

        this.place = place;
        this.country = country;
    }

    public Level(int id, string name, string gameType, string scene)
    {
        this.id = id;
        this.name = name;
        this.gameType = gameType;
        this.scene = scene;
    }
}
