/// <summary>
/// State of a round, shown in SceneGame's Inspector.
/// </summary>
public enum eGameState
{
}
