/// <summary>
/// State that outlives a scene load.
/// </summary>
public static class GameData
{
    /// <summary>
    /// Set for a retry: MainPanel then skips the menu and shows the game panel at once.
    /// </summary>
    public static bool IsRetry;
}
