using UnityEngine;
using System.Collections;

/// <summary>
/// Play screen: starts and restarts levels, keeps the score, and passes the result on at game over.
/// </summary>
public class SceneGame : Scene
{
    [Header("Scene Game Globals")]
    public SceneGameComponents _components;
    [Space]
    public eGameState _eGameState;
    public eGameMode _eGameMode;

    private int _iCharacterID;
    private int _iScore;
    private int _iActualLvl;

    private Game _scrGame;

    private ButtonNavigation _scrBtnBack;
    private UniveralComponents _scrUnvScore;
    private UniveralComponents _scrUnvGameC;

    private EasyFontTextMesh _fntScore;
    private Animation _animScore;
    private ParticleSystem _psScoreWave;
    
    private StartEffect _scrEffStart;

    // 1. Init
    public override void Init(AppController _controller)
    {
        base.Init(_controller);

        initVars();
        initComponents();
        initScripts();
        loadSavedCharacter();

        // The start effect is left on a black screen until Show or ShowWithDelay begins the
        // effect.
        _scrEffStart.SetBlackScreen();
    }

    // init memebers
    private void initVars()
    {
        _bReverseAnimation = false;
    }

    // init components in the scene
    private void initComponents()
    {
        // buttons
        _scrBtnBack = _components._goBtnPause.GetComponent<ButtonNavigation>();

        _scrUnvScore = _components._goFntScore.GetComponent<UniveralComponents>();
        _scrUnvGameC = _components._goGameContainer.GetComponent<UniveralComponents>();

        _fntScore = _components._goFntScore.GetComponent<EasyFontTextMesh>();
        _animScore = _components._goFntScore.GetComponent<Animation>();
        _psScoreWave = _components._goFntScore.GetComponentInChildren<ParticleSystem>();

        _scrEffStart = _components._goEffShow.GetComponent<StartEffect>();
        _scrEffStart.Init();

        _scrBtnBack.Init();
        _scrUnvScore.Init();
        _scrUnvGameC.Init();

        RegisterAnimationElement(_scrUnvScore);
        RegisterAnimationElement(_scrBtnBack);

        // Delays must be chained only after both elements are registered, since they follow the
        // list order: score first, then the pause button.
        AutoSetShowElementsDelay();
        AutoSetHideElementsDelay(_bReverseAnimation);

        // Extra time added to the show time after chaining, on top of the chained element delays.
        _fShowTime += 0.3f;
    }

    // init scripts in the scene
    private void initScripts()
    {
        _scrGame = GetComponent<Game>();
        _scrGame.Init(this);
    }

    // load character saved by user (player has to unlock it)
    private void loadSavedCharacter()
    {
        _iCharacterID = Data.LoadSelectedCharacter();
    }

    // Start completely game again from scratch
    public void StartGame(string _sLevelPath, int _iLvl)
    {
        _scrEffStart.SetBlackScreen();
        _iActualLvl = _iLvl;
        _scrGame.StartGame(_appController.GetConfigManager().loadLevelWithPath(_sLevelPath, true));
        resetScore();
    }




    public IEnumerator Restart(float _fdelay)
    {
        _scrEffStart.SetBlackScreen();

        // The wait is the given delay plus 0.15, so a delay of 0.5 restarts after 0.65 seconds.
        yield return new WaitForSeconds(_fdelay + 0.15f);

        _scrEffStart.SetBlackScreen();
        _scrGame.RestartGame();
        resetScore();
        _scrEffStart.StartEffet();
    }

    public void RestartNow()
    {
        _scrEffStart.SetBlackScreen();

            _scrEffStart.SetBlackScreen();
            _scrGame.RestartGame();
            resetScore();
            _scrEffStart.StartEffet();
    }

    // Restart the game to its opening state
    public void RestartGame()
    {
        _scrEffStart.SetBlackScreen();
        _scrGame.RestartGame();
        resetScore();
        // The screen ends on black, since StartEffet is not called here, unlike Restart and
        // RestartNow.
        _scrEffStart.SetBlackScreen();
    }

    private IEnumerator startEffect()
    {
        _scrEffStart.SetBlackScreen();
        yield return new WaitForSeconds(0.1f);
        _scrEffStart.StartEffet();
    }

    public void FreeGame()
    {
        _scrGame.Free();
    }

    public void Free()
    {
        _scrGame.Free();
    }

    // reset user points and score
    private void resetScore()
    {
        // The score starts from the configured start value, not from zero.
        _iScore = _appController.GetConfigGame()._iStartValue;
        _fntScore.Text = "" + _iScore;
    }

    // update score by 1 poin
    public void UpdateScore()
    {
        _iScore++;
        _fntScore.Text = "" + _iScore;

        _animScore.Play("scorePulse");
        _psScoreWave.Play();
    }

    // update score by 10 points
    public void UpdateBigScore()
    {
        _iScore += 10;
        _fntScore.Text = "" + _iScore;

        _animScore.Play("scorePulse");
        _psScoreWave.Play();

    }

    // call for game over score screen
    public void GameOver(bool _bWin)
    {
        // The level score is added to the stored star total before the result screen is asked for.
        Data.SaveEarnedStars(Data.LoadEarnedStars() + _iScore);
        _appController.GameOver(_iActualLvl, _bWin);
    }

    // acces to _iCharacterID
    public int GetCharacterID()
    {
        return _iCharacterID;
    }

    // set new _iCharacterID
    public void SetCharacterID(int _iNewCharacterID)
    {
        _iCharacterID = _iNewCharacterID;
        _scrGame.SetCharacterID(_iCharacterID);
    }

    // acces to data gloabls
    public bool IsEnableMusic()
    {
        return _appController.IsEnableMusic();
    }

    // pause game | if neccesery switch to pause scene
    public void Pause()
    {
        _scrGame.Pause();
    }


    public override void ShowWithDelay(float _fDelay)
    {
        base.ShowWithDelay(_fDelay);
        StartCoroutine(startEffect());
    }


    public override void Show()
    {
        base.Show();
        StartCoroutine(startEffect());
    }

    public bool UseSecondCamera()
    {
        return _appController.UseSecondCamera();
    }
}
