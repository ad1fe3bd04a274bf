/*
 * Level-select button. Init builds a global level number from the parent's name prefix (the stage)
 * and its own prefix (the slot), writes it on the label, loads the completed and unlocked flags
 * from Data, and shows lock, unlock and check graphics with a colour for each state. Level 1 is
 * saved as unlocked the first time it is found locked. ReloadProperty re-reads the saved flags and
 * redraws.
 */
using UnityEngine;

[System.Serializable]
public class ButtonLevelComponents
{
	public GameObject _goButtonBg;
	public GameObject _goButtonLabel;
	public GameObject _goButtonLock;
	public GameObject _goButtonUnlock;
	public GameObject _goButtonCheck;
	public Color _cCompleted;
	public Color _cUnlocked;
	public Color _cLocked;
}

public class ButtonLevel : Button 
{
	public ButtonLevelComponents _components;

	private int _iLevelNum, _iLevelStage;
	private bool _bUnlocked, _bCompleted;

	private tk2dSprite _tk2dSprButtonBg, _tk2dSprButtonLock, _tk2dSprButtonCheck;

	private EasyFontTextMesh _fntLevelNum;

	public ButtonLevel()
	{

	}

	public void Init()
	{
		// initButtonGraphicsComponents must come before initButtonProperty, which writes the level
		// number into the label it caches.
		InitComponents();
		initButtonGraphicsComponents();
		initButtonProperty();
		loadProperty();
		prepareGraphics();
	}

	private void initButtonGraphicsComponents()
	{
		// These replace any colours set in the Inspector on every Init.
		_components._cCompleted = new Color(94f/255f,198f/255f,78f/255f,1);
		_components._cUnlocked = new Color(94f/255f,198f/255f,255f/255f,1);
		_components._cLocked = new Color(79f/255f,80f/255f,79f/255f,1);

		_tk2dSprButtonBg = _components._goButtonBg.GetComponent<tk2dSprite>();
		_fntLevelNum = _components._goButtonLabel.GetComponent<EasyFontTextMesh>();
		
	}

	private void initButtonProperty()
	{
		int _iParseID, _iParseName;
		int.TryParse(this.gameObject.transform.parent.name.Split('.')[0], out _iParseName);
		int.TryParse(this.gameObject.name.Split('.')[0], out _iParseID);
		
		_iLevelStage = _iParseName;
		// Twenty levels per stage: parent "2.Stage" with button "5.Lvl" gives (2-1)*20+5 = 25.
		_iLevelNum = ((_iParseName - 1) * 20) + _iParseID;
		_fntLevelNum.Text = string.Empty + _iLevelNum;
	}

	private void loadProperty()
	{
		_bCompleted = Data.LoadLevelCompleted(_iLevelNum);
		_bUnlocked = Data.LoadLevelUnlocked(_iLevelNum);
	}

	public void prepareGraphics()
	{
		// Scale is reset to 0.8 on every redraw.
		this.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
		if(_bUnlocked)
		{
			unlockLevel();
			if(_bCompleted)
			{
				showCheck();
			}
		}
		else
		{
			// Level 1 is saved and drawn as unlocked, then coloured and returned early.
			if(_iLevelNum == 1)
			{
				Data.SaveLevelUnlocked(_iLevelNum);
				_bUnlocked = true;
				unlockLevel();
				setLevelColor();
				return;
			}
			else
				lockLevel();
		}

		setLevelColor();
	}

	public void ReloadProperty()
	{
		loadProperty();
		prepareGraphics();
	}

	private void showCheck()
	{
		_components._goButtonCheck.transform.localScale = Vector3.one;
	}

	public int GetLevelNum()
	{
		return _iLevelNum;
	}

	public string GetLevelPath()
	{
		// The stage is zero-padded to two digits: stage 3, level 45 gives "03/levels45"; stage 12,
		// level 230 gives "12/levels230".
		if(_iLevelStage < 10)
			return "0" + _iLevelStage + "/levels" + _iLevelNum ;
		else
			return _iLevelStage + "/levels" + _iLevelNum ;
	}

	public bool IsUnlocked()
	{
		return _bUnlocked;
	}

	public bool IsCompleted()
	{
		return _bCompleted;
	}

	/// <summary>
	/// Completed takes priority over unlocked; locked levels get the grey colour.
	/// </summary>
	private void setLevelColor()
	{
		if(_bUnlocked)
		{
			if(_bCompleted)
			{
				_tk2dSprButtonBg.color = _components._cCompleted;
			}
			else
			{
				_tk2dSprButtonBg.color = _components._cUnlocked;
			}
		}
		else
		{
			_tk2dSprButtonBg.color = _components._cLocked;
			
		}
	}

	private void lockLevel()
	{
		_components._goButtonUnlock.SetActive(false);
		_components._goButtonLock.SetActive(true);
	}

	private void unlockLevel()
	{
		_components._goButtonLock.SetActive(false);
		_components._goButtonUnlock.SetActive(true);
	}
}
