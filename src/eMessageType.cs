/// <summary>
/// Picks the icon MessageController shows beside a message.
/// </summary>
public enum eMessageType
{
    _eNoStars = 0,
    _eLockedLevel = 1,
    _eLockedCharacter = 2
}
