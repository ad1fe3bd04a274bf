/// <summary>
/// Its single member has the value 0, so an unset field of this type holds _eUnityAnimation.
/// </summary>
public enum eAnimationType
{
    _eUnityAnimation = 0
}
