/*
 * Sets up and drives the instructions screen from objects assigned in the Inspector. Init must run
 * before Show or Hide: it caches each object's ButtonNavigation, UniveralComponents and
 * EasyFontTextMesh, initialises them, registers the three labels and the back button with the
 * Scene base so they animate together, sets their show and hide delays and fills the labels with
 * localized text. Show activates the screen and animates every registered element in; Hide
 * animates them out and then lets the base hide the screen.
 */
using UnityEngine;

[System.Serializable]
public class SceneInstructionComponents
{
	[Header("Buttons")]
	public GameObject _goBtnBack;

	[Header("Labels")]
	public GameObject _goFntTitle;
	public GameObject _goFntRules;
	public GameObject _goFntControls;
}

/// <summary>
/// Instructions screen: a title, the rules, the controls and a back button.
/// </summary>
public class SceneInstruction : Scene
{
	[Header("Scene Instruction Globals")]
	public SceneInstructionComponents _components;

	private ButtonNavigation _scrBtnBack;
	private UniveralComponents _scrUnvTitle;
	private UniveralComponents _scrUnvRules;
	private UniveralComponents _scrUnvControls;

	private EasyFontTextMesh _fntTitle;
	private EasyFontTextMesh _fntRules;
	private EasyFontTextMesh _fntControls;

	public override void Init(AppController _controller)
	{
		base.Init(_controller);

		// Order matters: initComponents fills the cached references that initScripts and
		// setLocalizedTexts use, and an object without the expected component leaves a null there.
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
		_scrUnvRules = _components._goFntRules.GetComponent<UniveralComponents>();
		_scrUnvControls = _components._goFntControls.GetComponent<UniveralComponents>();

		_fntTitle = _components._goFntTitle.GetComponent<EasyFontTextMesh>();
		_fntRules = _components._goFntRules.GetComponent<EasyFontTextMesh>();
		_fntControls = _components._goFntControls.GetComponent<EasyFontTextMesh>();
	}

	private void initScripts()
	{
		_scrUnvTitle.Init();
		_scrUnvRules.Init();
		_scrUnvControls.Init();

		_scrBtnBack.Init();

		RegisterAnimationElement(_scrUnvTitle);
		RegisterAnimationElement(_scrUnvRules);
		RegisterAnimationElement(_scrUnvControls);
		RegisterAnimationElement(_scrBtnBack);

		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay(_bReverseAnimation);
	}

	private void setLocalizedTexts()
	{
		_appController.SetLocalizedText(_fntTitle, TextConfig._TEXT_INSTRUCTIONS);
		_appController.SetLocalizedText(_fntRules, TextConfig._TEXT_RULES);
		_appController.SetLocalizedText(_fntControls, TextConfig._TEXT_CONTROLS_TOUCH);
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
		base.Hide();
	}
}
