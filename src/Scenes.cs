/// <summary>
/// Values are the build indices of the scenes; Navigation casts between the two.
/// </summary>
public enum Scenes
{
    Menu = 0,
    GamePlay = 1
}
