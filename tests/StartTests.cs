/*
 * Checks that starting the game creates one service object carrying the Notification, Navigation
 * and Localize singletons with text loaded, and that loading the menu keeps that same object.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// xUnit builds a fresh instance for each test, so the game starts before every fact.
    /// </summary>
    public StartTests() => Game.Start();

    [Fact]
    public void TheFirstSceneSpawnsOneServiceThatLastsAcrossLoads()
    {
        var service = Assert.Single(Object.FindObjectsOfType<Notification>()).gameObject;
        Assert.Equal("[SERVICE]", service.name);
        Assert.Same(Notification.Instance, service.GetComponent<Notification>());
        Assert.Same(Navigation.Instance, service.GetComponent<Navigation>());
        Assert.Same(Localize.Instance, service.GetComponent<Localize>());
        Assert.NotEmpty(Localize.GetTextValue("exit"));

        Game.Load(Scenes.Menu);

        Assert.Same(service, Assert.Single(Object.FindObjectsOfType<Notification>()).gameObject);
        // Unity's bool conversion is false for a destroyed object, so this proves the service
        // survived the scene load.
        Assert.True(service);
    }
}
