/// <summary>
/// Colour of the dot and of each obstacle part; _eNO is no colour yet.
/// </summary>
public enum eColor
{
    _eNO = 0,
    _eRed = 1,
    _eYellow = 2,
    _eBlue = 3,
    _eGreen = 4
}
