using UnityEngine;

/// <summary>
/// The mission of each level. targetValDouble row 0 holds the first target and row 1 the second;
/// the column is the mission type in the order InGameHandler reads it: distance, coins, jumps,
/// distance and coins, distance and jumps. Level n has the type of column (n + 4) % 5.
/// </summary>
public class DatabaseHandler : MonoBehaviour
{
    static DatabaseHandler _instance;
    public static DatabaseHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(DatabaseHandler)) as DatabaseHandler; return _instance; } }

    public double[,] targetValDouble = new double[2, 5];

    // The targets of the first five levels, and what each further round of five levels adds.
    static readonly double[,] firstTarget = { { 300, 10, 2, 300, 500 }, { 0, 0, 0, 10, 3 } };
    static readonly double[,] roundStep = { { 250, 10, 2, 250, 250 }, { 0, 0, 0, 10, 2 } };
    static readonly string[] missionText =
    {
        "Ride {0} m", "Collect {0} coins", "Make {0} jumps",
        "Ride {0} m and collect {1} coins", "Ride {0} m and make {1} jumps"
    };

    /// <summary>
    /// Fills targetValDouble for the level and returns its mission text.
    /// </summary>
    public string GetTargetVal(int level)
    {
        for (int row = 0; row < 2; row++)
        {
            for (int type = 0; type < 5; type++)
            {
                targetValDouble[row, type] = firstTarget[row, type] + roundStep[row, type] * (level / 5);
            }
        }
        int column = (level + 4) % 5;
        return string.Format(missionText[column], targetValDouble[0, column], targetValDouble[1, column]);
    }
}
