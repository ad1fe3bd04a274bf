using UnityEngine;

/// <summary>
/// Serializable so a UI element's sounds can be assigned in the Inspector.
/// </summary>
[System.Serializable]
public class ElementSounds
{
    public AudioClip _acPressed;
    public AudioClip _acReleased;
    public AudioClip _acClicked;
}
