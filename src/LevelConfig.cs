/// <summary>
/// One level: its obstacles from the bottom up.
/// </summary>
public class LevelConfig
{
    public eElementEditor[] _eElements;
}
