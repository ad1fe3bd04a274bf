/*
 * Shop entry for one character. Init reads the character index from the object's name, loads the
 * unlocked and selected state from Data, and sets the cost label and the lock or unlock graphics.
 * Character index 0 is saved as unlocked and shown as selected the first time it is found locked.
 * ReloadButton re-reads the saved state and redraws; UnlockCharacter saves the unlock, recolours
 * the button as selected and plays the particle effect.
 */
using UnityEngine;

[System.Serializable]
public class ButtonCharComponents
{
	[Header("Button components")]
	public GameObject _goBtnLock;
	public GameObject _goBtnUnlock;
	public GameObject _goFntCost;
	public GameObject _goPsUnlocked;
	public GameObject _goPsSelected;
	public Color _cSelected;
	public Color _cFree;
	public Color _cFontYellow;
	public Color _cUnlockedGreen;
	public Color _cUnlockedBlue;
}

public class ButtonCharacter : Button 
{
	public ButtonCharComponents _components;

	private bool _bUnlocked, _bSelected;
	private int _iCharacterID, _iCharacterCost;

	private EasyFontTextMesh _fntCharCost;
	private ParticleSystem _psUnlocked, _psSelected;

	/// <summary>
	/// Order matters: initButtonProperty sets the ID that loadProperty and setTexts read, and
	/// initButtonGraphicsComponents caches the label that setTexts writes to.
	/// </summary>
	public void Init()
	{
		InitComponents();
		initButtonProperty();
		loadProperty();
		initButtonGraphicsComponents();
		setTexts();
		setGraphics();
	}

	private void initButtonGraphicsComponents()
	{
		_fntCharCost = _components._goFntCost.GetComponent<EasyFontTextMesh>();
		_fntCharCost.FontColorTop = _components._cFontYellow;
		_fntCharCost.FontColorBottom = _components._cFontYellow;
		_psUnlocked = _components._goPsUnlocked.GetComponent<ParticleSystem>();
	}

	private void initButtonProperty()
	{
		int _iParseID;
		// The name prefix before the first dot is 1-based: "3.Char" parses to 3, giving ID 2. A
		// prefix that is not a number parses to 0 and gives ID -1.
		int.TryParse(this.gameObject.name.Split('.')[0], out _iParseID);
		_iCharacterID = _iParseID - 1;
	}

	private void loadProperty()
	{
		_bUnlocked = Data.IsCharacterUnlocked(_iCharacterID);
		_bSelected = (Data.LoadSelectedCharacter() == _iCharacterID);
		if(_bSelected)
			SelectCharacter();
		else
			UnselectCharacter();

		// Character 0 always ends up unlocked and drawn as selected.
		if(_iCharacterID == 0 && !_bUnlocked)
		{
			Data.SaveUnlockedCharacter(_iCharacterID);
			_bUnlocked = !_bUnlocked;
			_bSelected = true;
			SelectCharacter();
		}
	}

	private void setTexts()
	{
		// Cost is looked up by the 0-based ID in Data._CHARACTER_DATA.
		_iCharacterCost = Data._CHARACTER_DATA[_iCharacterID];
		_fntCharCost.Text = string.Empty + _iCharacterCost;
	}

	public void ReloadButton()
	{
		loadProperty();
		setGraphics();
	}

	private void setGraphics()
	{
		if(_bUnlocked)
		{
			_components._goBtnLock.SetActive(false);
			_components._goBtnUnlock.SetActive(true);
		}
		else
		{
			_components._goBtnLock.SetActive(true);
			_components._goBtnUnlock.SetActive(false);
		}
	}

	public void UnlockCharacter()
	{
		Data.SaveUnlockedCharacter(_iCharacterID);
		_bUnlocked = true;
		SelectCharacter();
		PlayUnlocked();
	}

	public int GetCharacterID()
	{
		return _iCharacterID;
	}

	public bool IsCharacterUnlocked()
	{
		return _bUnlocked;
	}

	public int GetCharacterCost()
	{
		return _iCharacterCost;
	}

	public void SelectCharacter()
	{
		// The background sprite is the first child of the first child; green marks the selected
		// character.
		transform.GetChild(0).transform.GetChild(0).transform.GetComponent<tk2dSlicedSprite>().color = _components._cUnlockedGreen;
		_components._goBtnUnlock.transform.GetChild(0).transform.GetComponent<tk2dSprite>().color = Color.white;
	}

	public void UnselectCharacter()
	{
		// An unselected button is coloured _cFree while locked and _cUnlockedBlue once unlocked;
		// the icon stays white in both cases.
		if(!_bUnlocked)
		{
			transform.GetChild(0).transform.GetChild(0).transform.GetComponent<tk2dSlicedSprite>().color = _components._cFree;
			_components._goBtnUnlock.transform.GetChild(0).transform.GetComponent<tk2dSprite>().color = Color.white;
		}
		else
		{
			transform.GetChild(0).transform.GetChild(0).transform.GetComponent<tk2dSlicedSprite>().color = _components._cUnlockedBlue;
			_components._goBtnUnlock.transform.GetChild(0).transform.GetComponent<tk2dSprite>().color = Color.white;
		}
	}

	public void PlayUnlocked()
	{
		_psUnlocked.Play();
	}
}
