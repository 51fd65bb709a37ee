/// <summary>
/// PlayerPrefs key names.
/// </summary>
public static class GameEnums
{
    // "false" until the player rates the game, then "true".
    public const string IsRate = "IsRate";
}
