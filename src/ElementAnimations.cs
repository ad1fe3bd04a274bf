using UnityEngine;

/// <summary>
/// Serializable so a UI element's clips can be assigned in the Inspector.
/// </summary>
[System.Serializable]
public class ElementAnimations
{
    public AnimationClip _acShow;
    public AnimationClip _acHide;
    public AnimationClip _acPressed;
    public AnimationClip _acReleased;
}
