/*
 * Serializable pair of show and hide audio clips, editable in the Inspector.
 */
using System;
using UnityEngine; 

[Serializable]
public class SceneSounds
{
    public AudioClip _acShow;
    public AudioClip _acHide;
}
