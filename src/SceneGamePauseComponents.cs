/*
 * Inspector-set references for the pause screen: back and home buttons and its label.
 */
using UnityEngine;

[System.Serializable]
public class SceneGamePauseComponents
{
    [Header("Buttons")]
    public GameObject _goBtnBack;
    public GameObject _goBtnHome;

    [Header("Labels")]
    public GameObject _goFntPause;
}
