/*
 * A lazily created singleton that keeps named groups of the built-in seven-level table. setGroup
 * selects a group, creating it on first use, and getByIndex reads from whichever group was
 * selected last. The constructor selects group "", so current is never null. Each new group builds
 * new Level objects, so changing a Level in one group does not change another group.
 */
using System.Collections.Generic;

public class Levels
{
    private static Levels _instance;
    private Dictionary<string, Level[]> groups = new Dictionary<string, Level[]>();
    private Level[] current;

    private Levels()
    {
        setGroup("");
    }

    public static Levels instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Levels();
            }
            return _instance;
        }
    }

    public void setGroup(string name)
    {
        // When the name is missing, TryGetValue sets current to null, and the table below replaces
        // it before it is stored under that name.
        if (!groups.TryGetValue(name, out current))
        {
            current = new Level[]
            {
                new Level(0, "Forest Race", "racing", "forest") { description = "Race through the forest to the finish", goodFinishTime = 20 },
                new Level(1, "Winter Trail", "offroad", "winter") { description = "Pass all checkpoints and reach the finish in time", goodFinishTime = 40, gameTimeLimit = 90 },
                new Level(2, "Mountain Checkpoints", "checkpoints", "mountains") { description = "Collect 3 checkpoints before the time runs out", goodFinishTime = 40, gameTimeLimit = 90, neededCheckpointsCount = 3 },
                new Level(3, "Forest Jump", "jump", "forest") { description = "Jump over the gap and reach the finish" },
                new Level(4, "Winter Race", "racing", "winter") { description = "Race across the snow to the finish", goodFinishTime = 25 },
                new Level(5, "Mountain Trail", "offroad", "mountains") { description = "Pass all checkpoints and reach the finish in time", goodFinishTime = 45, gameTimeLimit = 100 },
                new Level(6, "Free Mode", "free", "forest") { description = "Drive anywhere you like" },
            };
            groups.Add(name, current);
        }
    }

    /// <summary>
    /// Out-of-range indexes give null rather than throwing; with seven levels, getByIndex(7) and
    /// getByIndex(-1) are both null.
    /// </summary>
    public Level getByIndex(int i)
    {
        return i >= 0 && i < current.Length ? current[i] : null;
    }
}
