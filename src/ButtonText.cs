/*
 * Text button that can be a plain, check-box or toggle type. Init caches the animation and audio
 * sources, the sprite for the check-box type and the label's text mesh.
 */
using UnityEngine;

[System.Serializable]
public class ButtonTextComponent
{
	public GameObject _goBtnSprite;
	public GameObject _goFntBtnName;
}

public class ButtonText : Button 
{
	/// <summary>
	/// Chosen per button in the Inspector through _eBtnType.
	/// </summary>
	public enum eButtonType
	{
		_eTextButton,
		_eTextCheckBoxButton,
		_eTextToogleButton
	};

	public eButtonType _eBtnType;

	public ButtonTextComponent _component;
	public string _sCheckBoxNameOn;
	public string _sCheckBoxNameOff;
	public string _sToogleBtnNameOn;
	public string _sToogleBtnNameOff;

	public Transform _tPositionOn;
	public Transform _tPositionOff;

	private TextConfig _configText;
	private EasyFontTextMesh _fntBtnName;
	private tk2dSprite _tk2dSprite;

	public void Init(TextConfig _config)
	{
		InitComponents();
		initButtonProperty();
	}

	/// <summary>
	/// Only the check-box type caches a sprite here; every type caches the label's EasyFontTextMesh
	/// from _goFntBtnName.
	/// </summary>
	private void initButtonProperty()
	{
		if(_eBtnType == eButtonType._eTextCheckBoxButton)
		{
			_tk2dSprite = _component._goBtnSprite.GetComponent<tk2dSprite>();
		}
		else if(_eBtnType == eButtonType._eTextCheckBoxButton)
		{
			_tk2dSprite = _component._goBtnSprite.GetComponent<tk2dSprite>();
		}
		else if(_eBtnType == eButtonType._eTextButton)
		{
		}

		_fntBtnName = _component._goFntBtnName.GetComponent<EasyFontTextMesh>();
	}
}
