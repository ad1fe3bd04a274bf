using UnityEngine;

/// <summary>
/// Opens a round: the background sprite covers the screen in the default colour, then fades out
/// frame by frame.
/// </summary>
public class StartEffect : MonoBehaviour
{
	public StartEffectComponents _components;

	private bool _bUpdateColor;
	private float _fDiffShow;
	private Color _cColor;

	private tk2dSprite _tk2dSprBackground;

	public void Init()
	{
		_tk2dSprBackground = _components._goSprBackground.GetComponent<tk2dSprite>();
	}

	private void Update()
	{
		updateColor();
	}

	private void updateColor()
	{
		if(!_bUpdateColor)
			return;

		// Fades out at 0.02 per frame, about 50 frames, as LoseEffect does.
		_fDiffShow -= 0.02f;
		_cColor.a = Mathf.MoveTowards(0.0f,1.0f,0.0f+_fDiffShow);
		_tk2dSprBackground.color = _cColor;

		// Once clear, the sprite is scaled away so it no longer covers the game.
		if(_fDiffShow < 0.0f)
		{
			_bUpdateColor = false;
			_tk2dSprBackground.transform.localScale = Vector3.zero;
		}
	}

	public void SetBlackScreen()
	{
		_bUpdateColor = false;
		_cColor = _components._cDefaultColor;
		_tk2dSprBackground.color = _cColor;
		_tk2dSprBackground.transform.localScale = Vector3.one;
	}

	public void StartEffet()
	{
		_fDiffShow = _components._cDefaultColor.a;
		_bUpdateColor = true;
	}
}
