using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one started game the tests share, as one run of the game: statics last for the process.
/// </summary>
public static class Game
{
    static bool started;

    public static void Start()
    {
        if (started)
            return;
        started = true;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid()));
        GameBuilder.Start();
    }

    public static void Run(float seconds) => GameBuilder.Run(seconds);

    /// <summary>Loads a scene through Navigation and waits until its fade has ended.</summary>
    public static void Load(Scenes scene)
    {
        Navigation.LoadScene(scene);
        Run(1.5f);
    }

    public static NotificationButton Button(NotificationButtonType type) =>
        UnityEngine.Object.FindObjectsOfType<NotificationButton>().Single(b => b.buttonType == type);

    /// <summary>Taps the shown button of that type.</summary>
    public static void Press(NotificationButtonType type)
    {
        var button = Button(type);
        EngineHost.Click(button.transform.position, button.gameObject);
    }
}
