using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads the game's scene, takes the player's commands (one a line, until the end
/// of input), runs the frames and prints the screen.
///   click PATH  clicks the Button at that scene path, e.g. Canvas/MainPanel/ButtonStart
///   drag X      moves the story shop's scroll content to local x = X and releases the mouse
///   wait N      runs N frames; every other command is followed by one frame
///   show        prints the screen
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = Command(line);
            if (answer != null) Console.WriteLine(answer);
        }
    }

    /// <summary>
    /// Loads the scene at build index 0 and runs its first frame.
    /// </summary>
    public static void Start()
    {
        GameScene.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Host.Frame();
    }

    /// <summary>
    /// Carries out one command; returns what to print, or null.
    /// </summary>
    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        string argument = words.Length > 1 ? words[1].Trim() : "";
        string answer = null;
        switch (words[0])
        {
            case "click":
                answer = Click(argument);
                break;
            case "drag":
                answer = Drag(argument);
                break;
            case "wait":
                if (!int.TryParse(argument, out int frames)) return "wait takes a number of frames";
                for (int i = 0; i < frames; i++)
                {
                    Host.Frame();
                }
                return null;
            case "show":
                answer = Host.Render().TrimEnd();
                break;
            default:
                answer = "commands: click PATH, drag X, wait N, show";
                break;
        }
        Host.Frame();
        return answer;
    }

    static string Click(string path)
    {
        Button button = Host.At(path)?.GetComponent<Button>();
        if (button == null) return "no button at " + path;
        if (!button.gameObject.activeInHierarchy) return path + " is not shown";
        button.onClick.Invoke();
        return null;
    }

    static string Drag(string argument)
    {
        GameObject content = Host.At("Canvas/StoryPanel/Scroll/Parent");
        if (!content.activeInHierarchy) return "the story shop is not shown";
        if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float x)) return "drag takes an x position";
        content.transform.localPosition.x = x;
        Host.ReleaseMouse();
        return null;
    }
}
