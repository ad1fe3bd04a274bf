/*
 * Runs the app's screen flow from one component. Awake picks one of two cameras by screen width
 * and sets up the config manager. It then binds every scene component to this controller, hides
 * them all, shows the menu and loads the saved music and sound settings. Every screen change goes
 * through setActualScene: it hides the old scene, shows the new one after the old one's hide time,
 * and blocks input until both animations end. The Escape key, focus regain and UI buttons lead
 * into navigateBack or the button handlers, which also switch music, run the shop and start or
 * restart levels.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


public class AppController : MonoBehaviour
{
    /// <summary>
    /// Enum of the scene on screen. navigateBack branches on it, and GameOver uses it to ignore a
    /// second call while game-over is already showing.
    /// </summary>
    public eScenes      _eActualScene;
    /// <summary>
    /// Holds the scene objects, both cameras, both message objects, the lose effect and the audio
    /// clips that init reads.
    /// </summary>
    public Scenes       _gameScenes;

    private tk2dCamera       _tk2dCamera;


    private ConfigManager           _configManager;

    private bool         _bEnableMusic;
    private bool         _bEnableSounds;


    private bool         _bEnablePremiumBuild;


    /// <summary>
    /// Set to false while a PauseInput coroutine waits. The Escape key, the three button callbacks
    /// and buttonBack return early while it is false.
    /// </summary>
    public bool          _bEnableInput;


    private AudioSource  _audioSource;
    
    /// <summary>
    /// The Scene currently shown. The next transition passes it in as the old scene to hide, and
    /// OnApplicationFocus compares it with the game scene.
    /// </summary>
    public Scene         _scrActualScene;
    private SceneMenu    _scrSceneMenu;
    private SceneLevel   _scrSceneLevel;
    private SceneGame    _scrSceneGame;
    private SceneGamePause     _scrSceneGamePause;
    private SceneGameOver     _scrSceneGameOver;
    private SceneShop    _scrSceneShop;
    private SceneInstruction    _scrSceneInstructions;

    private MessageController   _scrMesComponent;

    private LoseEffect          _scrLoseEffect;
   

    /// <summary>
    /// Explicit values 0 to 6; only the names are compared in this class.
    /// </summary>
    public enum eScenes
    {
        _eSceneMenu = 0,
        _eSceneSelectLevel = 1,
        _eSceneGame = 2,
        _eSceneGamePause = 3,
        _eSceneGameOver = 4,
        _eSceneInstructions = 5,
        _eSceneShop = 6
    }

    private void Awake()
    {
        init();       
    }



    private void Update()
    {
        updateBackBtn();
    }
  

    /// <summary>
    /// The order matters: cameras first, then the config manager, so the config getters are ready
    /// before any scene's Init receives this controller. Scenes are deactivated before the menu is
    /// shown, and music starts only at the end.
    /// </summary>
    private void init()
    {
        _gameScenes._goCamera.SetActive(false);
        _gameScenes._goCameraSecond.SetActive(false);


        // Turns logging off for the whole app through the static flag.
        Util._bEnableLogging = false;

        _bEnableInput = true;

        // Always false here; SceneLevel.Init receives it as its premium flag.
        _bEnablePremiumBuild = false;
        //  nastavenie kamier
        if ( Screen.width >= 1536 )
        {
            // Screens 1536 pixels wide or wider use the second camera as the tk2d UI camera, and
            // narrower screens use the first. UseSecondCamera repeats the same test, so the
            // message object chosen below matches the active camera.
            _gameScenes._goCameraSecond.SetActive(true);   
            _gameScenes._goManagerUi.GetComponent<tk2dUIManager>().UICamera = _gameScenes._goCameraSecond.GetComponent<Camera>();
        }
        else
        {
            _gameScenes._goCamera.SetActive(true);
            _gameScenes._goManagerUi.GetComponent<tk2dUIManager>().UICamera = _gameScenes._goCamera.GetComponent<Camera>();
        }

    
        initManager();

        _audioSource = GetComponent<AudioSource>();

        _scrSceneMenu       = _gameScenes._goSceneMenu.GetComponent<SceneMenu>();
        _scrSceneLevel = _gameScenes._goSceneSelectLevel.GetComponent<SceneLevel>();
        _scrSceneGame       = _gameScenes._goSceneGame.GetComponent<SceneGame>();
        _scrSceneGamePause = _gameScenes._goSceneGamePause.GetComponent<SceneGamePause>();
        _scrSceneGameOver = _gameScenes._goSceneGameOver.GetComponent<SceneGameOver>();
        _scrSceneShop  = _gameScenes._goSceneShop.GetComponent<SceneShop>();
        _scrSceneInstructions = _gameScenes._goSceneInstructions.GetComponent<SceneInstruction>();


        // Takes the message controller that belongs to the active camera and binds it to this
        // controller.
        if ( !UseSecondCamera() )
        {
            _scrMesComponent = _gameScenes._goWinMessage.GetComponent<MessageController>();
            _scrMesComponent.Init(this);
        }
        else
        {
            _scrMesComponent = _gameScenes._goWinMessageSecond.GetComponent<MessageController>();
            _scrMesComponent.Init(this);
        }

        //  Lose effect
        _scrLoseEffect = _gameScenes._goLoseEffect.GetComponent<LoseEffect>();
        _scrLoseEffect.Init(this);

 

        initScenes();
        

        // Every scene starts hidden, so only the menu shown next is visible.
        deactivateAllComponents();



        // With no old scene, the menu is shown at once and input is blocked only for its show
        // time.
        setActualScene(eScenes._eSceneMenu, _scrSceneMenu, null);


        // Reads the saved music and sound flags. The menu clip starts only when music is enabled.
        loadData();
    }

    private void initManager()
    {
        _configManager = _gameScenes._goManager.GetComponent<ConfigManager>();
       
        _configManager.Init(); 
    }
    
    private void initScenes()
    {    
        _scrSceneMenu.Init(this);
        _scrSceneShop.Init(this);
        _scrSceneLevel.Init(this, _bEnablePremiumBuild);
        _scrSceneGame.Init(this);
        _scrSceneGamePause.Init(this);
        _scrSceneGameOver.Init(this);
        _scrSceneInstructions.Init(this);
    }

    private void deactivateAllComponents()
    {
        _scrSceneMenu.Deactivate();
        _scrSceneLevel.Deactivate();
        _scrSceneGame.Deactivate();
        _scrSceneShop.Deactivate();
        _scrSceneGamePause.Deactivate();
        _scrSceneGameOver.Deactivate();;
        _scrSceneGameOver.Deactivate();
        _scrSceneInstructions.Deactivate();
    }

    private void loadData()
    {
        _bEnableMusic = Data.LoadMusicSettings();
        _bEnableSounds = Data.LoadSoundsSettings();

        if ( _bEnableMusic )
            playAudioClip(_gameScenes._auxMenu);
    }
 
    /// <summary>
    /// Polls Escape each frame. On Android, Unity reports the back button as Escape. Nothing
    /// happens while a transition blocks input.
    /// </summary>
    private void updateBackBtn()
    {
        if ( !_bEnableInput )
            return;

        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {
           navigateBack();
        }
    }


    /// <summary>
    /// When the app regains focus while the game scene is shown, navigateBack pauses the game and
    /// moves to the pause scene.
    /// </summary>
    private void OnApplicationFocus (bool focusStatus)
    {
        if ( focusStatus && _scrActualScene == _scrSceneGame )
            navigateBack();
    }

    /// <summary>
    /// Maps the current scene to where back leads. Menu quits the app. Instructions, level select
    /// and shop return to the menu. Game pauses and shows pause, and pause resumes the game.
    /// Game-over frees the game and returns to level select.
    /// </summary>
    private void navigateBack()
    {
        if ( _eActualScene == eScenes._eSceneMenu )
        {
            quitApplication();
        }
        else if ( _eActualScene == eScenes._eSceneInstructions )
        {
            setActualScene(eScenes._eSceneMenu, _scrSceneMenu, _scrActualScene);
        }
        else if ( _eActualScene == eScenes._eSceneSelectLevel )
        {
            setActualScene(eScenes._eSceneMenu, _scrSceneMenu, _scrActualScene);
        }
        else if ( _eActualScene == eScenes._eSceneShop )
        {
            setActualScene(eScenes._eSceneMenu, _scrSceneMenu, _scrActualScene);
        }
        else if ( _eActualScene == eScenes._eSceneGame )
        {
            _scrSceneGame.Pause();
            
            setActualScene(eScenes._eSceneGamePause, _scrSceneGamePause, _scrActualScene);
        }
        else if ( _eActualScene == eScenes._eSceneGamePause )
        {
            setActualScene(eScenes._eSceneGame, _scrSceneGame, _scrActualScene);
        }
        else if ( _eActualScene == eScenes._eSceneGameOver )
        {
            _scrSceneGame.Free();

            setActualScene(eScenes._eSceneSelectLevel, _scrSceneLevel, _scrActualScene);
        }
    }
    
    private void quitApplication()
    {
        Application.Quit();
    }

    /// <summary>
    /// Example: old hide time 0.5 s and new show time 0.3 s. The old scene hides, the new one
    /// appears after 0.5 s, and input stays blocked for 0.8 s. The enum changes at once, before any
    /// animation.
    /// </summary>
    private void setActualScene(eScenes _eScene, Scene _scrNewScene, Scene _scrOldScene)
    {
        float     _fDelay = 0f;

        _eActualScene = _eScene;

        if ( _scrOldScene != null )
        {
#region  VYVOLANIE ZMENY SCEN
            // Read before HideAndDeactivate, so the delay reflects the old scene as it was still
            // showing.
            _fDelay = _scrOldScene.GetHideTime();
            _scrOldScene.HideAndDeactivate();
#endregion
        }

        _scrActualScene = _scrNewScene;

        if ( _scrOldScene != null )
        {
            _scrActualScene.ShowWithDelay(_fDelay);
            StartCoroutine(PauseInput(_fDelay + _scrActualScene.GetShowTime()));
        }
        else
        {
            _scrActualScene.Show();
            StartCoroutine(PauseInput(_scrActualScene.GetShowTime()));
        }
    }

    /// <summary>
    /// Blocks input for the wait, then enables it again.
    /// </summary>
    private IEnumerator PauseInput(float _fDelay)
    {
        _bEnableInput = false;
        yield return new WaitForSeconds(_fDelay);
        _bEnableInput = true;
    }


    /// <summary>
    /// Passes the music flag so the Button component decides its own press feedback.
    /// </summary>
    private void buttonPressed(tk2dUIItem _item)
    {
        if ( !_bEnableInput )
            return;

        _item.gameObject.GetComponent<Button>().Pressed(_bEnableMusic);
    }

    private void buttonReleased(tk2dUIItem _item)
    {
        if ( !_bEnableInput )
            return;

        _item.gameObject.GetComponent<Button>().Released(_bEnableMusic);
    }

    private void buttonClicked(tk2dUIItem _item)
    {
        if ( !_bEnableInput )
            return;

        _item.gameObject.GetComponent<Button>().Clicked();
    }

/*
 *  BUTTONS ACTIONS
 */
    public void buttonBack()
    {
        if ( !_bEnableInput )
            return;

        navigateBack();
    }

    public void buttonShowLevels()
    {
        setActualScene(eScenes._eSceneSelectLevel, _scrSceneLevel, _scrActualScene);
    }

    public void buttonShowCharacters()
    {
        setActualScene(eScenes._eSceneShop, _scrSceneShop,  _scrActualScene);
    }

    public void buttonShowInstructions()
    {
        setActualScene(eScenes._eSceneInstructions, _scrSceneInstructions,  _scrActualScene);
    }

    public void buttonShowEditor()
    {
    }

    public void buttonShowPause()
    {
        _scrSceneGame.Pause();
        setActualScene(eScenes._eSceneGamePause, _scrSceneGamePause, _scrActualScene);
    }

    public void buttonShowArcadeGame()
    {
    }

    /// <summary>
    /// Level numbers come from the ButtonLevel on the pressed item. Example: with 5 unlocked, level
    /// 6 shows the locked message and level 5 starts.
    /// </summary>
    public void buttonSelectLevel(tk2dUIItem _item)
    {
        int     _iLvl = _item.transform.GetComponent<ButtonLevel>().GetLevelNum();

        // Levels numbered above the unlocked count show the locked-level message instead.
        if ( _iLvl > _scrSceneLevel._iUnlockedLevels )
        {
            showLockedLevel();
            return;
        }

        string  _sPath = _item.transform.GetComponent<ButtonLevel>().GetLevelPath();

        // Switches to the game clip before the level starts; this does nothing when music is off.
        switchSoundMenuGame();

        _scrSceneGame.StartGame(_sPath, _iLvl);
        setActualScene(eScenes._eSceneGame, _scrSceneGame, _scrActualScene);
    }

    public void buttonSelectCharacter(tk2dUIItem _item)
    {
        buttonBuyCharacter(_item);
    }

    /// <summary>
    /// Toggles music, updates the button icon and saves the choice. Turning music on always starts
    /// the menu clip.
    /// </summary>
    public void buttonMusic(tk2dUIItem _item)
    {
        if ( _bEnableMusic )
        {
            _bEnableMusic = !_bEnableMusic;
            _item.transform.GetComponent<ButtonNavigation>().SoundOff();
        
            Data.SaveMusicSettings(Data._DISABLED);
            _audioSource.Stop();
        }
        else
        {
            _bEnableMusic = !_bEnableMusic;
            _item.transform.GetComponent<ButtonNavigation>().SoundOn();
            Data.SaveMusicSettings(Data._ENABLED);
            playAudioClip(_gameScenes._auxMenu);
        }
    }

    /// <summary>
    /// After a won level, the game is freed and the next level starts. Its path comes from
    /// GenerateLevelPath of the last level, and its number is the last level plus _iDefIntVal.
    /// Otherwise the game scene is shown again and RestartNow replays it.
    /// </summary>
    public void Restart()
    {
        if ( _scrSceneGameOver.IsSuccessfulLevel() )
        {   
            switchSoundMenuGame();

            _scrSceneGame.FreeGame();
            _scrSceneGame.StartGame(GenerateLevelPath(_scrSceneGameOver.GetLastPlayedLevel() ), _scrSceneGameOver.GetLastPlayedLevel() + _configManager._confGame._iDefIntVal);
            setActualScene(eScenes._eSceneGame, _scrSceneGame, _scrActualScene);
        }
        else
        {
            switchSoundMenuGame();
            setActualScene(eScenes._eSceneGame, _scrSceneGame, _scrActualScene);
            _scrSceneGame.RestartNow();
        }
    }


    /// <summary>
    /// Maps a zero-based index to a path with 20 levels per world. The world number is zero-padded
    /// below 10. Examples: 0 becomes "01/levels1", 19 becomes "01/levels20", 20 becomes
    /// "02/levels21", and 180 becomes "10/levels181".
    /// </summary>
    public string GenerateLevelPath(int _iTmpLvl)
    {
        int _iLevel = _iTmpLvl + 1;
        int _iActualWorld = (( _iLevel - 1 ) / 20 ) + 1; 

        if ( _iActualWorld < 10 )
            return "0" + _iActualWorld + "/levels" +    _iLevel;
    
        return _iActualWorld + "/levels" +    _iLevel;
    }

    /// <summary>
    /// Runs the win or lose shake and switches back to menu music. It then passes the result to the
    /// game-over scene before changing to it.
    /// </summary>
    public void GameOver(int _iLvl, bool _bWin)
    {
        if ( _eActualScene == eScenes._eSceneGameOver)
            return;


        if ( !_bWin )
        {
            _scrLoseEffect.StartShake();

        } else
            _scrLoseEffect.StartWinShake();


      switchSoundGameMenu();

      _scrSceneGameOver.ReloadProperty(_iLvl, _bWin);

      setActualScene(eScenes._eSceneGameOver, _scrSceneGameOver, _scrActualScene);
    }

  

    private IEnumerator Effect()
    {
        yield return new WaitForSeconds(0.45f);
        _scrLoseEffect.StartShake();
    }

    private IEnumerator GameOver()
    {
        yield return new WaitForSeconds(0.75f);
      setActualScene(eScenes._eSceneGameOver, _scrSceneGameOver, _scrActualScene);
    }

    /// <summary>
    /// Three outcomes. Already unlocked and already selected: nothing happens. Unlocked: it is
    /// saved and becomes selected. Locked and affordable: it is unlocked, paid for and selected.
    /// Example: cost 30 with 50 stars leaves 20 stars; cost 30 with 20 stars shows the
    /// not-enough-stars message.
    /// </summary>
    public void buttonBuyCharacter(tk2dUIItem _item)
    {
        ButtonCharacter _scrChar = _item.GetComponent<ButtonCharacter>();
   
        if ( _scrChar.IsCharacterUnlocked() )
        {
            if ( _scrSceneGame.GetCharacterID() == _scrChar.GetCharacterID() )
                return;

            Data.SaveSelectedCharacter(_scrChar.GetCharacterID()); // odoslanie do systemu

            _scrSceneGame.SetCharacterID(_scrChar.GetCharacterID());   // odoslanie do hlavnej sceny
            _scrSceneShop.ReloadCharactersButtons();

            _scrChar.PlayUnlocked();
        
            return;
        }

        if ( _scrChar.GetCharacterCost() <= _scrSceneShop.GetEarnedStars() )
        {
            _scrChar.UnlockCharacter();
            _scrSceneShop.SetEarnedStars(_scrSceneShop.GetEarnedStars() - _scrChar.GetCharacterCost() );

            _scrSceneGame.SetCharacterID(_scrChar.GetCharacterID());   // odoslanie do hlavnej sceny


            Data.SaveSelectedCharacter(_scrChar.GetCharacterID());  // odoslanie do systemu
            _scrSceneShop.ReloadCharactersButtons();

            _scrChar.PlayUnlocked();

            return;
        } else
        {
           showNotEnoughStars();
        }
    }

    /// <summary>
    /// Sets the font size from the text's height value and the text from its localized string.
    /// </summary>
    public void SetLocalizedText(EasyFontTextMesh _fntTxt, int _iTxtID)
    {
        _fntTxt.Size = _configManager._confText.getTextHeight(_iTxtID);
        _fntTxt.Text = _configManager._confText.getString(_iTxtID);
    }   

    /// <summary>
    /// Sets the text only and leaves size and colour as they were.
    /// </summary>
    public void SetLocalizedText(EasyFontTextMesh _fntTxt, string _sText)
    {

        _fntTxt.Text = _sText;
    }
   
    public void SetLocalizedText(EasyFontTextMesh _fntTxt, string _sText, int _iTxtID)
    {
        _fntTxt.Size = _configManager._confText.getTextHeight(_iTxtID);
        // The given text comes first, followed by the localized string.
        _fntTxt.Text = _sText + _configManager._confText.getString(_iTxtID);
    }

    /// <summary>
    /// Uses one colour for both the top and bottom gradient.
    /// </summary>
    public void SetLocalizedText(EasyFontTextMesh _fntTxt, int _iTxtID, Color _cFntColor)
    {
        _fntTxt.FontColorBottom = _cFntColor;
        _fntTxt.FontColorTop = _cFntColor;

        _fntTxt.Size = _configManager._confText.getTextHeight(_iTxtID);;
        _fntTxt.Text = _configManager._confText.getString(_iTxtID);
    }

    public void SetLocalizedText(EasyFontTextMesh _fntTxt, int _iTxtID, Color _cFntTopColor, Color _cFntBottomColor)
    {
        _fntTxt.FontColorBottom = _cFntBottomColor;
        _fntTxt.FontColorTop = _cFntTopColor;

        _fntTxt.Size = _configManager._confText.getTextHeight(_iTxtID);;
        _fntTxt.Text = _configManager._confText.getString(_iTxtID);
    }

    private void showNotEnoughStars()
    {
        _scrMesComponent.ShowMessage(TextConfig._TEXT_NO_STARS, eMessageType._eNoStars);
    }

    private void showLockedLevel()
    {
        _scrMesComponent.ShowMessage(TextConfig._TEXT_LEVEL_LOCKED, eMessageType._eLockedLevel);
    }

    public eScenes getActualScene()
    {
        return _eActualScene;
    }

    /// <summary>
    /// Changes only the enum. The scenes and _scrActualScene stay as they are, so later back
    /// navigation branches on the new value.
    /// </summary>
    public void setActualScene(eScenes _eNewScene)
    {
        _eActualScene = _eNewScene;
    }

    /// <summary>
    /// Does nothing when music is off, so the player's setting holds across the switch between game
    /// and menu.
    /// </summary>
    private void switchSoundGameMenu()
    {
        if ( !_bEnableMusic )
            return;

        _audioSource.volume = 0.3f;

        playAudioClip(_gameScenes._auxMenu);

        _audioSource.volume = 0.6f;
    }

    private void switchSoundMenuGame()
    {
        if ( !_bEnableMusic )
            return;

        _audioSource.volume = 0.3f;
        playAudioClip(_gameScenes._auxGame);
        _audioSource.volume = 0.6f;

    }

    public bool IsEnableMusic()
    {
        return _bEnableMusic;
    }

    /// <summary>
    /// Replaces the source's clip and plays it from the start.
    /// </summary>
    private void playAudioClip(AudioClip _clip)
    {
        _audioSource.clip = _clip;
        _audioSource.Play();
    }

    //  second camera settings for big resolution
    public bool UseSecondCamera()
    {
        // Same 1536-pixel threshold as in init, so callers agree with the camera chosen there.
        if ( Screen.width >= 1536 )
            return true;

        return false;
    }

    /// <summary>
    /// These getters return parts of the manager that initManager sets up during Awake.
    /// </summary>
    public ConfigManager GetConfigManager()
    {
        return _configManager;
    }

    public AppConfig GetConfigApp()
    {
        return _configManager._confApp;
    }

    public LevelConfig GetConfigLevel()
    {
        return _configManager._confLevel;
    }

    public TextConfig GetConfigTexts()
    {
        return _configManager._confText;
    }

    public GameConfig GetConfigGame()
    {
        return _configManager._confGame;
    }
}
