/// <summary>
/// Speed choices 0 to 2; an unset field defaults to _eFast.
/// </summary>
public enum eBevSpeed
{
    _eFast = 0,
    _eSlow = 1,
    _eHigh = 2
}
