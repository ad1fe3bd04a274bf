/*
 * Data only: a serializable group of Inspector references with no behaviour of its own, so a field
 * left unassigned stays null for whatever reads it. It keeps two cameras, two win messages and
 * separate music clips for the menu and for play.
 */
using UnityEngine;

/// <summary>
/// Everything AppController is given in the Inspector: cameras, managers, screens, message boxes
/// and music.
/// </summary>
[System.Serializable]
public class Scenes
{
    [Header("Cameras")]
    public GameObject _goCamera;
    public GameObject _goCameraSecond;

    [Header("Managers")]
    public GameObject _goManagerUi;
    public GameObject _goManager;

    [Header("Scenes")]
    public GameObject _goSceneMenu;
    public GameObject _goSceneSelectLevel;
    public GameObject _goSceneGame;
    public GameObject _goSceneGamePause;
    public GameObject _goSceneGameOver;
    public GameObject _goSceneShop;
    public GameObject _goSceneInstructions;

    [Header("Messages and effects")]
    public GameObject _goWinMessage;
    public GameObject _goWinMessageSecond;
    public GameObject _goLoseEffect;

    [Header("Music")]
    public AudioClip _auxMenu;
    public AudioClip _auxGame;
}
