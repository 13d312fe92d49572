using UnityEngine;

/// <summary>
/// The game's state flags, and the player's data saved in PlayerPrefs.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public bool IsGameStarted { get; set; }
    public bool IsGameOvered { get; set; }
    public bool IsPaused { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Music is on until the player turns it off.
    /// </summary>
    public bool GetIsMusicOn()
    {
        return PlayerPrefs.GetInt("IsMusicOn", 1) == 1;
    }
    public void SetIsMusicOn(bool value)
    {
        PlayerPrefs.SetInt("IsMusicOn", value ? 1 : 0);
    }

    public int GetAllDiamond()
    {
        return PlayerPrefs.GetInt("AllDiamond", 0);
    }
    /// <summary>
    /// Adds the change to the saved total; a purchase passes the negative price.
    /// </summary>
    public void SetAllDiamond(int change)
    {
        PlayerPrefs.SetInt("AllDiamond", GetAllDiamond() + change);
    }

    /// <summary>
    /// Story 0 is always unlocked; the others once bought.
    /// </summary>
    public bool GetStoryUnlocked(int index)
    {
        return index == 0 || PlayerPrefs.GetInt("StoryUnlocked" + index, 0) == 1;
    }
    public void SetStoryUnlocked(int index)
    {
        PlayerPrefs.SetInt("StoryUnlocked" + index, 1);
    }

    /// <summary>
    /// Back to the defaults: music on, no diamonds, only story 0 unlocked.
    /// </summary>
    public void ResetData()
    {
        PlayerPrefs.DeleteAll();
    }
}
