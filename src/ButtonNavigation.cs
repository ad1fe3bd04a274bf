/*
 * Navigation button; the one named "2.BtnSounds" also sets a sound-on or sound-off sprite from the
 * saved music setting during Init.
 */
using UnityEngine;

public class ButtonNavigation : Button
{
	public GameObject _goSprBtn;
	
	private bool _bIamTextBtn;
	private bool _bSoundEnabled;
	private TextConfig _configText;
	private tk2dSprite _tk2dSprBtn;
	
	public void Init()
	{
		InitComponents();
		initSoundButton();
	}
	
	/// <summary>
	/// Stores the text config, then runs the normal Init.
	/// </summary>
	public void InitAsTxtBtn(TextConfig _configTxt)
	{
		_configText = _configTxt;
		Init();
	}
	
	private void initTextComponents()
	{
	}
	
	private void initSoundButton()
	{
		// Other buttons return here, so _tk2dSprBtn is cached only for the sounds button, and
		// SoundOn and SoundOff rely on it.
		if(!name.Equals("2.BtnSounds"))
			return;
		
		_bSoundEnabled = Data.LoadMusicSettings();
		_tk2dSprBtn = _goSprBtn.GetComponent<tk2dSprite>();
		if(_bSoundEnabled)
			SoundOn();
		else
			SoundOff();
	}
	
	public void SoundOn()
	{
		_tk2dSprBtn.SetSprite("btn_sound_on");
	}
	
	public void SoundOff()
	{
		_tk2dSprBtn.SetSprite("btn_sound_off");
	}
	
	// Methods of call
	public void ShowMe()
	{
		Show();
	}
	
	public void HideMe()
	{
		Hide();
	}
}
