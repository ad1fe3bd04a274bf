/// <summary>
/// Rotation modes 0 to 2; an unset field defaults to _eStop.
/// </summary>
public enum eRotateType
{
    _eStop = 0,
    _eRotation = 1,
    _eMoveRotation = 2
}
