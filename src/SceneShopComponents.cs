/*
 * Inspector-set references for the shop screen: back button, one object per character button, top
 * panel, scroll content and two labels.
 */
using UnityEngine;

[System.Serializable]
public class SceneShopComponents
{
    [Header("Buttons")]
    public GameObject _goBtnBack;
    public GameObject[] _goBtnCharacters;

    [Header("Panels and labels")]
    public GameObject _goTopPanel;
    public GameObject _goScrollContent;
    public GameObject _goFntPageTitle;
    public GameObject _goFntEarnedStars;
}
