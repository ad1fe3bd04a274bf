/// <summary>
/// Two dot states; an unset field defaults to _eWait, value 0.
/// </summary>
public enum eDotState
{
    _eWait = 0,
    _eRise = 1
}
