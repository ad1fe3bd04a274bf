/*
 * Inspector-set references for the game screen: pause button, score label, game container and show
 * effect.
 */
using UnityEngine;

[System.Serializable]
public class SceneGameComponents
{
    [Header("Buttons")]
    public GameObject _goBtnPause;

    [Header("Labels and effects")]
    public GameObject _goFntScore;
    public GameObject _goGameContainer;
    public GameObject _goEffShow;
}
