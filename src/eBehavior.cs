/// <summary>
/// How one part of an obstacle moves each frame.
/// </summary>
public enum eBehavior
{
    _eSimple = 0,
    _eRight = 1,
    _eRandom = 2,
    _eMoveLeft = 3,
    _eMoveRight = 4,
    _eDots = 5
}
