/*
 * Pop-up message. ShowMessage sets the localized text and an icon for the message type, activates
 * the object and runs a coroutine that plays the show clip, holds for one second past its length,
 * plays the hide clip and then deactivates the object. Init must be called first; it caches the
 * parts and hides the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MessageComponents
{
	public GameObject _goFntMessage;
	public GameObject _goSprSubject;
	public AnimationClip _animShow;
	public AnimationClip _animHide;
}

public class MessageController : MonoBehaviour 
{
	public MessageComponents _components;

	private AppController _appController;
	private Animation _animationSource;
	private IEnumerator _ieSequence;

	private tk2dSprite _tk2dSprSubject;
	private EasyFontTextMesh _fntMessage;

	public void Init(AppController _AppController)
	{
		_appController = _AppController;
		initComponents();

		deactivate();
	}

	private void initComponents()
	{
		_animationSource = GetComponent<Animation>();
		_tk2dSprSubject = _components._goSprSubject.GetComponent<tk2dSprite>();
		_fntMessage = _components._goFntMessage.GetComponent<EasyFontTextMesh>();
	}

	public void ShowMessage(int _iMessageID, eMessageType _eType)
	{
		// An ID of -1 keeps the text that is already shown.
		if(_iMessageID != -1)
			_appController.SetLocalizedText(_fntMessage, _iMessageID);

		if(_eType == eMessageType._eLockedCharacter)
		{
			_tk2dSprSubject.SetSprite("star_small");
		}
		else if(_eType == eMessageType._eLockedLevel)
		{
			_tk2dSprSubject.SetSprite("lock");
		}

		activate();

		// The previous sequence is stopped before the new one starts, so an earlier run cannot
		// deactivate the new message partway through.
		StopCoroutine(_ieSequence);
		_ieSequence = animationSequence();
		StartCoroutine(_ieSequence);
	}

	private IEnumerator animationSequence()
	{
		playAnimationClip(_components._animShow);
		// A 0.5 s show clip keeps the message up until 1.5 s before the hide clip starts.
		yield return new WaitForSeconds(_components._animShow.length + 1.0f);
		_animationSource.Stop();

		playAnimationClip(_components._animHide);
		yield return new WaitForSeconds(_components._animHide.length);

		deactivate();
	}

	private void playAnimationClip(AnimationClip _clip)
	{
		_animationSource.clip = _clip;
		_animationSource.Play();
	}

	private void activate()
	{
		gameObject.SetActive(true);
	}

	private void deactivate()
	{
		gameObject.SetActive(false);
	}
}
