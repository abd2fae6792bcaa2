using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the Menu scene, presses the back key, prints the popup that opened and presses its
/// Positive button; ends when the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        GameBuilder.Start();

        EngineHost.PressKey(KeyCode.Escape);
        GameBuilder.Run(0.5f);
        var positive = Object.FindObjectsOfType<NotificationButton>().First(b => b.buttonType == NotificationButtonType.Positive);
        var popup = positive.transform.parent;
        Debug.Log(popup.name + ": " + string.Join(" / ", popup.GetComponentsInChildren<Text>().Select(t => t.text)));

        EngineHost.Click(positive.transform.position, positive.gameObject);
        while (!quit)
            EngineHost.Frame();
        Debug.Log("The game quit.");
    }
}
