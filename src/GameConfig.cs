/// <summary>
/// Fixed rules of a round.
/// </summary>
public class GameConfig
{
    // Step from a won level to the next one.
    public int _iDefIntVal = 1;
    // Score a level starts from.
    public int _iStartValue = 0;
}
