/// <summary>
/// Obstacle kinds. Level files store these numbers, so the values must not change.
/// </summary>
public enum eElementEditor
{
    _eCircle = 0,
    _eSquare = 1,
    _eCrossLeft = 2,
    _eLine = 3,
    _eCircleDots = 4,
    _eSquareDots = 5,
    _eCircleDouble = 6,
    _eCircleTripple = 7,
    _eCircleSmall = 8,
    _eCircleBig = 9,
    _eCircleDoubleH = 10,
    _eCircleDoubleV = 11,
    _eCrossRight = 12,
    _eSquareBig = 13,
    _eSquareSmall = 14,
    _eSquareDotBig = 15,
    _eSquareDotSmall = 16,
    _eSquareDotCircle = 17,
    _eCircleDotDouble = 18,
    _eCircleDoubleSmallBigH = 19,
    _eCircleDoubleBigSmallH = 20,
    _eCrossDouble = 21,
    _eCircleDotScale = 22,
    _eCircleDotTripple = 23
}
