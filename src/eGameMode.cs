/// <summary>
/// Mode of play, shown in SceneGame's Inspector.
/// </summary>
public enum eGameMode
{
}
