/*
 * Shop scene built on Scene. Init caches the back button, top panel, scroll content and character
 * buttons from SceneShopComponents, initialises each one, registers the first three for animated
 * show and hide with automatic delays, and writes the localized title. Every Show and
 * ShowWithDelay first re-reads the saved star count and reloads each character button, so unlocks
 * made elsewhere appear.
 */
using UnityEngine;

public class SceneShop : Scene 
{
	[Header("Scene Shop Globals")]
	public SceneShopComponents _components;

	private bool _bUpdateStars;
	private int _iEarnedStars, _iTmpStars;

	private ButtonNavigation _scrBtnBack;
	private ButtonCharacter[] _scrBtnChars;
	private TopPanel _scrTopPanel;
	private ScrollContent _scrScrollContent;
	private EasyFontTextMesh _fntTitle;
	private EasyFontTextMesh _fntEarnedStars;

	public override void Init(AppController _controller)
	{
		base.Init(_controller);
		initVars();
		initComponents();
		initScripts();
		setLocalizedTexts();
	}

	private void initVars()
	{
		// Read by AutoSetHideElementsDelay in initScripts, so it must be set before that call.
		_bReverseAnimation = true;
	}

	private void initComponents()
	{
		_scrBtnBack = _components._goBtnBack.GetComponent<ButtonNavigation>();
		_scrTopPanel = _components._goTopPanel.GetComponent<TopPanel>();
		_scrScrollContent = _components._goScrollContent.GetComponent<ScrollContent>();
		_fntTitle = _components._goFntPageTitle.GetComponent<EasyFontTextMesh>();
		_fntEarnedStars = _components._goFntEarnedStars.GetComponent<EasyFontTextMesh>();
	}

	private void initScripts()
	{
		_scrBtnBack.Init();
		_scrTopPanel.Init();
		_scrScrollContent.Init();

		// One entry per object in _goBtnCharacters; character buttons are initialised but not
		// registered as animation elements.
		_scrBtnChars = new ButtonCharacter[_components._goBtnCharacters.Length];
		for(int a = 0; a < _components._goBtnCharacters.Length; ++a)
		{
			_scrBtnChars[a] = _components._goBtnCharacters[a].GetComponent<ButtonCharacter>();
			_scrBtnChars[a].Init();
		}

		RegisterAnimationElement(_scrBtnBack);
		RegisterAnimationElement(_scrTopPanel);
		RegisterAnimationElement(_scrScrollContent);
		// The delays are computed only after all three elements are registered.
		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay(_bReverseAnimation);
	}

	private void setLocalizedTexts()
	{
		// A missing title is logged and localisation is skipped instead of throwing.
		if(_fntTitle == null)
		{
			Debug.Log("_fntTitle is null");
			return;
		}
		_appController.SetLocalizedText(_fntTitle, TextConfig._TEXT_SHOP);
	}

	public void ReloadCharactersButtons()
	{
		for(int a = 0; a < _scrBtnChars.Length; ++a)
		{
			_scrBtnChars[a].ReloadButton();
		}
	}

	public void ReloadEarnedStars()
	{
		_iEarnedStars = Data.LoadEarnedStars();
		_fntEarnedStars.Text = string.Empty + _iEarnedStars;
	}

	public override void ShowWithDelay (float _fDelay)
	{
		ReloadEarnedStars();
		ReloadCharactersButtons();
		base.ShowWithDelay (_fDelay);
	}

	public override void Show()
	{
		ReloadEarnedStars();
		ReloadCharactersButtons();
		// The object is activated before base.Show and ShowAllElements so the animations can run.
		Activate();
		base.Show();
		ShowAllElements();

	}

	public override void Hide()
	{
		HideAllElements();
		base.Hide();

	}

	public int GetEarnedStars()
	{
		return _iEarnedStars;
	}

	/// <summary>
	/// Saves the stars and then re-reads them from Data, so the field and the label show the saved
	/// value.
	/// </summary>
	public void SetEarnedStars(int _iStars)
	{
		_iEarnedStars = _iStars;
		Data.SaveEarnedStars(_iStars);
		ReloadEarnedStars();
	}

	private void updateStars()
	{
		if(_iEarnedStars > _iTmpStars)
		{
			
		}
	}

	public void ShowEnoughMoney()
	{

	}
}
