using UnityEngine;

[System.Serializable]
public class SceneLevelComponents
{
	[Header("Buttons")]
	public GameObject _goBtnBack;
	// Parent of the world objects "S.Y", each holding its level buttons "N.X".
	public GameObject _goLevels;

	[Header("Labels")]
	public GameObject _goFntTitle;
}

/// <summary>
/// Level select screen. The buttons' lock and completed states are reread from Data every time the
/// screen is shown, and so is the count of unlocked levels.
/// </summary>
public class SceneLevel : Scene
{
	[Header("Scene Level Globals")]
	public SceneLevelComponents _components;

	// Number of unlocked levels; AppController starts only levels up to it.
	public int _iUnlockedLevels;

	private ButtonNavigation _scrBtnBack;
	private UniveralComponents _scrUnvTitle;
	private ButtonLevel[] _scrBtnLevels;
	private EasyFontTextMesh _fntTitle;

	/// <summary>
	/// Replaces the base overload, which only logs.
	/// </summary>
	public override void Init(AppController _controller, bool _bEnablePremiumBuild)
	{
		base.Init(_controller);
		this._bEnablePremiumBuild = _bEnablePremiumBuild;

		initVars();
		initComponents();
		initScripts();
		setLocalizedTexts();
	}

	private void initVars()
	{
		_bReverseAnimation = false;
	}

	private void initComponents()
	{
		_scrBtnBack = _components._goBtnBack.GetComponent<ButtonNavigation>();
		_scrUnvTitle = _components._goFntTitle.GetComponent<UniveralComponents>();
		_fntTitle = _components._goFntTitle.GetComponent<EasyFontTextMesh>();
		_scrBtnLevels = _components._goLevels.GetComponentsInChildren<ButtonLevel>(true);
	}

	private void initScripts()
	{
		_scrBtnBack.Init();
		_scrUnvTitle.Init();

		for(int a = 0; a < _scrBtnLevels.Length; ++a)
		{
			_scrBtnLevels[a].Init();
		}
		countUnlockedLevels();

		// Level buttons are not registered, so they get no show or hide delay of their own.
		RegisterAnimationElement(_scrUnvTitle);
		RegisterAnimationElement(_scrBtnBack);
		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay(_bReverseAnimation);
	}

	private void setLocalizedTexts()
	{
		_appController.SetLocalizedText(_fntTitle, TextConfig._TEXT_LEVELS);
	}

	public void ReloadLevelsButtons()
	{
		for(int a = 0; a < _scrBtnLevels.Length; ++a)
		{
			_scrBtnLevels[a].ReloadProperty();
		}
		countUnlockedLevels();
	}

	private void countUnlockedLevels()
	{
		_iUnlockedLevels = 0;
		for(int a = 0; a < _scrBtnLevels.Length; ++a)
		{
			if(_scrBtnLevels[a].IsUnlocked())
				_iUnlockedLevels++;
		}
	}

	public override void ShowWithDelay(float _fDelay)
	{
		// Reloads before the base call so a level won meanwhile shows as completed and the next
		// one as open.
		ReloadLevelsButtons();
		base.ShowWithDelay(_fDelay);
	}

	public override void Show()
	{
		ReloadLevelsButtons();
		Activate();
		base.Show();
		ShowAllElements();
	}

	public override void Hide()
	{
		HideAllElements();
		base.Hide();
	}
}
