/*
 * Result screen shown after a level. Init looks up the buttons, labels and sprite from _components
 * and initialises them. It registers only the four buttons for chained animation, then loads the
 * star total. ReloadProperty takes the level number and win flag: it sets the padded, localized
 * result text, swaps the button sprite, refreshes the stars and saves progress. Show refreshes the
 * stars and activates the object before animating the buttons in. Hide starts the hide animations
 * and then deactivates at once through the base class.
 */
using UnityEngine;

public class SceneGameOver : Scene
{

    public SceneGameOverComponents _components;

    private int _iEarnedStars;
    private int _iActualLevel;
    private bool _bLevelWin;

    private ButtonNavigation _scrBtnBack;
    private ButtonNavigation _scrBtnShop;
    private ButtonNavigation _scrBtnRestart;
    private ButtonNavigation _scrBtnInstruction;
    

    private tk2dSprite _tk2dSprBtn;
    private EasyFontTextMesh _fntResult;
    private EasyFontTextMesh _fntTotalStars;
    private UniveralComponents _scrUnvLogo;
    private UniveralComponents _scrUnvResult;
    private UniveralComponents _scrUnvStars;

    // Init scene
    public override void Init(AppController _controller)
    {

        base.Init(_controller);

        // init memebers
        initVars();

        // 1. acces to game components
        initComponents();

        // 2. init scripts
        initScripts();

        // The star total is read from Data again in ReloadProperty and Show, so the label follows
        // any later change to the saved total.
        reloadEarnedStars();
    }

    // (1.) init memebers
    private void initVars()
    {
        _bReverseAnimation = false;
    }

    // (1.) access to components index by index
    private void initComponents()
    {
        // buttons
        _scrBtnBack = _components._goBtnBack.GetComponent<ButtonNavigation>();
        _scrBtnShop = _components._goBtnShop.GetComponent<ButtonNavigation>();
        _scrBtnRestart = _components._goBtnRestart.GetComponent<ButtonNavigation>();
        _scrBtnInstruction = _components._goBtnInstruction.GetComponent<ButtonNavigation>();

        // labels and sprites
        _scrUnvLogo = _components._goLogo.GetComponent<UniveralComponents>();
        _scrUnvResult = _components._goResult.GetComponent<UniveralComponents>();
        _scrUnvStars = _components._goStars.GetComponent<UniveralComponents>();


        _tk2dSprBtn = _components._goSprBnt.GetComponent<tk2dSprite>();

        _fntResult = _components._goFntResults.GetComponent<EasyFontTextMesh>();

        _fntTotalStars = _components._goFntTotalStars.GetComponent<EasyFontTextMesh>();
    }

    // (2.) init all scripts
    private void initScripts()
    {
        _scrUnvLogo.Init();
        _scrUnvResult.Init();
        _scrUnvStars.Init();

        _scrBtnBack.Init();
        _scrBtnShop.Init();
        _scrBtnRestart.Init();
        _scrBtnInstruction.Init();

        RegisterAnimationElement(_scrBtnBack);
        RegisterAnimationElement(_scrBtnShop);
        RegisterAnimationElement(_scrBtnRestart);
        RegisterAnimationElement(_scrBtnInstruction);

        // Only the buttons take part in the delay chain; the logo, result and stars components are
        // initialised but not registered.
        AutoSetShowElementsDelay();
        AutoSetHideElementsDelay(_bReverseAnimation);
    }

    /// <summary>
    /// Pads the level to three digits: 7 gives "007", 42 gives "042", 123 stays "123", and 1000 or
    /// more leaves the prefix empty.
    /// </summary>
    public void ReloadProperty(int _iTmpLvl, bool _bWin)
    {
        // Must be set before saveLevel runs, since saveLevel reads it through IsSuccessfulLevel.
        _bLevelWin = _bWin;

        _iActualLevel = _iTmpLvl;

        string sLvl = string.Empty;
        if (_iTmpLvl < 10)
        {
            sLvl += "00" + _iTmpLvl;
        }
        else if (_iTmpLvl < 100)
        {
            sLvl += "0" + _iTmpLvl;
        }
        else if (_iTmpLvl < 1000)
        {
            sLvl += "" + _iTmpLvl;
        }
        _appController.SetLocalizedText(_fntResult, sLvl + "\n",  (_bWin) ? TextConfig._TEXT_WIN : TextConfig._TEXT_LOSE);

        reloadGraphics(_bWin);
        reloadEarnedStars();
        saveLevel();
    }

    private void saveLevel()
    {
        if(IsSuccessfulLevel() == true)
        {
            Data.SaveLevelCompleted(_iActualLevel);
            // Level 199 unlocks 200, and level 200 unlocks nothing further.
            if(_iActualLevel < 200 )
            {
                Data.SaveLevelUnlocked(_iActualLevel + 1);
            }
        }
        
    }

    // reaload text for earned stars
    private void reloadEarnedStars()
    {
        _iEarnedStars = Data.LoadEarnedStars();

        _fntTotalStars.Text = "" + _iEarnedStars;
    }

    //(o.)
    private void reloadGraphics(bool _bWin)
    {
        if (_bWin == true)
        {
            // A win shows the next button; a loss shows the replay button.
            _tk2dSprBtn.SetSprite("btn_next");
        }
        else
        {
            _tk2dSprBtn.SetSprite("btn_replay");
        }
    }

    public bool IsSuccessfulLevel()
    {
        return _bLevelWin;
    }

    public int GetLastPlayedLevel()
    {
        return _iActualLevel;
    }

    public override void Show()
    {
        reloadEarnedStars();
        // Activates first so that the buttons animate on a visible object.
        base.Activate();
        base.Show();
        ShowAllElements();
    }

    public override void Hide()
    {
        // base.Hide deactivates immediately after the hide animations start.
        HideAllElements();
        base.Hide();
    }
}
