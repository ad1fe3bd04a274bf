/*
 * Sets up the main menu: Init caches the ButtonNavigation on each of the four button objects,
 * initialises them, registers them with the Scene base for animation and sets their show and hide
 * delays. Show activates the menu and animates the buttons in; Hide animates them out before the
 * base hides it. It sets no localized text, unlike the levels and instructions screens.
 */
using UnityEngine;

[System.Serializable]
public class SceneMenuComponents
{
	[Header("Buttons")]
	public GameObject _goBtnLevels;
	public GameObject _goBtnShop;
	public GameObject _goBtnInstructions;
	public GameObject _goBtnSounds;
}

/// <summary>
/// Main menu with the levels, shop, instructions and music buttons.
/// </summary>
public class SceneMenu : Scene
{
	[Header("Scene Menu Globals")]
	public SceneMenuComponents _components;

	private ButtonNavigation _scrBtnLevels;
	private ButtonNavigation _scrBtnShop;
	private ButtonNavigation _scrBtnInstructions;
	private ButtonNavigation _scrBtnSounds;

	public override void Init(AppController _controller)
	{
		base.Init(_controller);

		initVars();
		// initComponents must come before initScripts, whose Init calls use the cached buttons.
		initComponents();
		initScripts();
	}

	private void initVars()
	{
		_bReverseAnimation = false;
	}

	private void initComponents()
	{
		_scrBtnLevels = _components._goBtnLevels.GetComponent<ButtonNavigation>();
		_scrBtnShop = _components._goBtnShop.GetComponent<ButtonNavigation>();
		_scrBtnInstructions = _components._goBtnInstructions.GetComponent<ButtonNavigation>();
		_scrBtnSounds = _components._goBtnSounds.GetComponent<ButtonNavigation>();
	}

	private void initScripts()
	{
		_scrBtnLevels.Init();
		_scrBtnShop.Init();
		_scrBtnInstructions.Init();
		// The music button is named "2.BtnSounds", so its Init shows the saved music setting.
		_scrBtnSounds.Init();

		RegisterAnimationElement(_scrBtnLevels);
		RegisterAnimationElement(_scrBtnShop);
		RegisterAnimationElement(_scrBtnInstructions);
		RegisterAnimationElement(_scrBtnSounds);

		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay(_bReverseAnimation);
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
