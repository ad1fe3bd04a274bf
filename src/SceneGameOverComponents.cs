/*
 * Inspector-set references for the game-over screen: back, shop, restart and instruction buttons,
 * plus the logo, result, stars and their labels.
 */
using UnityEngine;

[System.Serializable]
public class SceneGameOverComponents
{
    [Header("Buttons")]
    public GameObject _goBtnBack;
    public GameObject _goBtnShop;
    public GameObject _goBtnRestart;
    public GameObject _goBtnInstruction;
    public GameObject _goSprBnt;

    [Header("Labels and sprites")]
    public GameObject _goLogo;
    public GameObject _goResult;
    public GameObject _goStars;
    public GameObject _goFntResults;
    public GameObject _goFntTotalStars;
}
