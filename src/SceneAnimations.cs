/*
 * Serializable pair of show and hide animation clips for a scene.
 */
using UnityEngine;
using System;



[System.Serializable]
public class SceneAnimations
{
    public AnimationClip _acShow;
    public AnimationClip _acHide;
}
