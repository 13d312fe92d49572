using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a first launch: nothing saved, time running, no retry. Tests load the
/// scene with Program.Start and drive it with Program.Command, as the player would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameData.IsRetry = false;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Null(Program.Command(command));
        }
    }

    protected static T At<T>(string path)
    {
        return Host.At(path).GetComponent<T>();
    }

    protected static bool Shown(string path)
    {
        return Host.At(path).activeInHierarchy;
    }
}
