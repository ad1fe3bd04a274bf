using UnityEngine;

/// <summary>
/// Pause screen with a label, a back button and a home button.
/// </summary>
public class SceneGamePause : Scene
{

    [Header("Scene Pause Globals")]
    public SceneGamePauseComponents _components;

    private ButtonNavigation _scrBtnBack;
    private ButtonNavigation _scrBtnHome;

    private UniveralComponents _scrUnvLbl;

    private tk2dSprite _tk2dSprBackground;

    private Color _cVisible;
    private Color _cDisable;

    private EasyFontTextMesh _fntPause;

    // 1. Init
    public override void Init(AppController _controller)
    {

        base.Init(_controller);

        // init memebers
        initVars();

        // 1. initialize component array
        initComponents();

        // 2. init scripts
        initScripts();

        // 3. set localized resorces
        setLocalizedTexts();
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
        _scrBtnHome = _components._goBtnHome.GetComponent<ButtonNavigation>();

        _scrUnvLbl = _components._goFntPause.GetComponent<UniveralComponents>();
        
        // label scripts on the scene
        _fntPause = _components._goFntPause.GetComponent<EasyFontTextMesh>();
    }

    // (2.) init all scripts
    private void initScripts()
    {
        _scrUnvLbl.Init();

        _scrBtnBack.Init();
        _scrBtnHome.Init();

        // The label is registered first, so it animates before the two buttons.
        RegisterAnimationElement(_scrUnvLbl);
        RegisterAnimationElement(_scrBtnBack);
        RegisterAnimationElement(_scrBtnHome);

        AutoSetShowElementsDelay();
        AutoSetHideElementsDelay(_bReverseAnimation);

    }

    // (3.) set localized texts
    private void setLocalizedTexts()
    {
        // The pause text is set once at Init and not refreshed on Show.
        _appController.SetLocalizedText(_fntPause, TextConfig._TEXT_PAUSE);
    }

    public override void Show()
    {
        base.Activate();
        base.Show();
        ShowAllElements();
    }

    public override void Hide()
    {
        HideAllElements();
        // The base Hide deactivates right away, not after the hide time.
        base.Hide();
    }
}
