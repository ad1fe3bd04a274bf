/*
 * Full-screen flash and camera shake for the end of a level. Every frame, updateColor fades the
 * square sprite's alpha up to full, holds it briefly, fades it down and then calls ResetShake,
 * while updateShake jitters the main camera around its starting position until the intensity runs
 * out. The fade cycle runs all the time, but the sprite is visible only while its scale is one,
 * from a StartShake or StartWinShake call until ResetShake. Init must run first to cache the
 * sprite, audio source, base colour and camera position.
 */
using UnityEngine;

[System.Serializable]
public class LoseEffectComponents
{
	public GameObject _goMainCamera;
	public GameObject _goSprSquare;
	public AudioClip _auxLevelFail;
	public AudioClip _auxLevelWin;
}

public class LoseEffect : MonoBehaviour 
{
	public LoseEffectComponents _components;

	private bool _bEnable, _bUpdateShake, _bUpdateColor, _bEndScene, _bColorDown, _bMicroPause;
	private float _fShakeDecay = 0.2f, _fShakeIntensity = 2.0f;

	private float _fDiffShow, _fMicroPause, _fMicroDefault = 1.0f;
	private Vector3 _v3Position;
	private Color _cDefColor, _cDefColor2;

	private tk2dSprite _tk2dSprBackground;
	private AudioSource _audioSource;
	private AppController _scrAppController;

	public void Init(AppController _AppController)
	{
		_scrAppController = _AppController;
		_tk2dSprBackground = _components._goSprSquare.GetComponent<tk2dSprite>();
		_audioSource = GetComponent<AudioSource>();
		_cDefColor = _tk2dSprBackground.color;
		_cDefColor2 = _tk2dSprBackground.color;
		_v3Position = _components._goMainCamera.transform.position;
		// ResetShake, which every Start method calls, sets these back to 0.2 and 2.0;
		// StartShakeEndLvl then overrides them.
		_fShakeDecay = 0.05f;
		_fShakeIntensity = 10.0f;
		_tk2dSprBackground.transform.localScale = Vector3.zero;
	}

	private void Update()
	{
		updateColor();
		updateShake();
	}

	private void updateShake()
	{
		if(!_bEnable)
			return;

		// Intensity drops by the decay each frame: 2.0 at 0.2 gives about ten frames of jitter,
		// and the end-level 9.0 at 0.9 also gives about ten, but with offsets of 0.5 to 3.9.
		// Offsets are never negative, so the camera only moves toward positive x and y.
		if(_fShakeIntensity > 0)
		{
			if(!_bEndScene)
				_components._goMainCamera.transform.position = new Vector3(_v3Position.x+Random.Range(0.0f,0.05f),_v3Position.y+Random.Range(0.0f,0.05f),_v3Position.z);
			else
				_components._goMainCamera.transform.position = new Vector3(_v3Position.x+Random.Range(0.5f,3.9f),_v3Position.y+Random.Range(0.5f,3.9f),_v3Position.z);
			_fShakeIntensity -= _fShakeDecay;
		}
		else
			_bEnable = false;
	}

	private void updateColor()
	{
		if(_bMicroPause)
		{
			// Hold at full alpha: 0.1 per frame up to 1.0, so about ten frames.
			if(_fMicroPause < _fMicroDefault)
			{
				_fMicroPause += 0.1f;
				return;
			}
			_bMicroPause = false;
		}

		// Rises 0.07 per frame, passing 1 after 15 frames; falls 0.02 per frame, so about 50
		// frames to drop below zero.
		if(!_bColorDown)
			_fDiffShow += 0.07f;
		else
			_fDiffShow -= 0.02f;
		// MoveTowards caps the alpha at 1 while _fDiffShow keeps climbing past it.
		_cDefColor.a = Mathf.MoveTowards(0.0f,1.0f,0.0f+_fDiffShow);

		_tk2dSprBackground.color = _cDefColor;

		if(_fDiffShow > 1.0f)
		{
			_bColorDown = true;
			_bMicroPause = true;
		}
		// Dropping below zero on the way down ends the effect: ResetShake hides the sprite and
		// restarts the cycle from zero.
		if(_bColorDown && _fDiffShow < 0.0f)
			ResetShake();
	}

	public void StartShake()
	{
		playAudioClip(_components._auxLevelFail);
		ResetShake();
		_tk2dSprBackground.transform.localScale = Vector3.one;
		_bEndScene = false;
		_bEnable = true;
	}

	public void StartWinShake()
	{
		playAudioClip(_components._auxLevelWin);
		ResetShake();
		_tk2dSprBackground.transform.localScale = Vector3.one;
		_bEndScene = false;
	}

	public void StartShakeEndLvl()
	{
		ResetShake();
		_fShakeDecay = 0.9f;
		_fShakeIntensity = 9.0f;
		_bEndScene = true;
		_bEnable = true;
		
	}

	public void ResetShake()
	{
		_tk2dSprBackground.transform.localScale = Vector3.zero;
		_tk2dSprBackground.color = _cDefColor2;
		_components._goMainCamera.transform.position = _v3Position;
		_fMicroPause = 0.0f;
		_fDiffShow = 0.0f;
		_bMicroPause = false;
		_bEndScene = false;
		_bEnable = false;
		_bColorDown = false;
		_fShakeDecay = 0.2f;
		_fShakeIntensity = 2.0f;
	}

	private void playAudioClip(AudioClip _clip)
	{
		// No sound plays when AppController reports music as off.
		if(!_scrAppController.IsEnableMusic())
			return;

		_audioSource.clip = _clip;
		_audioSource.Play();
	}

	public void ResetColor()
	{

	}
}
