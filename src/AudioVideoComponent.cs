/*
 * Base MonoBehaviour that plays show, hide and pressed clips from the ElementAnimations set on a
 * cached Animation component, and plays audio clips on a cached AudioSource. ShowWithDelay and
 * HideWithDelay run coroutines that wait the configured delay and then call the virtual Show or
 * Hide. InitComponents must run before any one-argument play method or Play, because it fills the
 * cached Animation and AudioSource references those methods use.
 */
using UnityEngine;
using System.Collections;

public class AudioVideoComponent : MonoBehaviour 
{
	public eAnimationType _eAnimationType;
	public ElementAnimations _animations;
	public ElementSounds _sounds;

	private Animation _animationSource;
	private AudioSource _audioSource;

	/// <summary>
	/// Seconds that WaitToShow and WaitToHide wait before calling Show or Hide; 1.0 unless changed
	/// by SetShowDelay, SetHideDelay or the Inspector.
	/// </summary>
	public float _fShowDelay = 1.0f;
	public float _fHideDelay = 1.0f;

	public void SetShowDelay(float _fDelay)
	{
		_fShowDelay = _fDelay;
	}

	public void SetHideDelay(float _fDelay)
	{
		_fHideDelay = _fDelay;
	}

	public virtual void Show()
	{
		PlayAnimationClipComponent(_animations._acShow);
	}

	public virtual void Hide()
	{
		PlayAnimationClipComponent(_animations._acHide);
	}

	public void ShowWithDelay()
	{
		StartCoroutine(WaitToShow());
	}

	public void HideWithDelay()
	{
		StartCoroutine(WaitToHide());
	}

	/// <summary>
	/// Calls the virtual Show after the wait, so a subclass override of Show is what runs when the
	/// delay ends.
	/// </summary>
	public virtual IEnumerator WaitToShow()
	{
		yield return new WaitForSeconds(_fShowDelay);
		Show();
	}

	public virtual IEnumerator WaitToHide()
	{
		yield return new WaitForSeconds(_fHideDelay);
		Hide();
	}

	public virtual void Play()
	{
		_animationSource.clip = _animations._acPressed;
		_animationSource.Play();
	}

	public virtual void InitComponents()
	{
		_eAnimationType = eAnimationType._eUnityAnimation;
		_animationSource = GetComponent<Animation>();
		_audioSource = GetComponent<AudioSource>();

		// Keeps the clip from sounding by itself when the object wakes; an object with no
		// AudioSource is allowed here.
		if(_audioSource != null)
		{
			_audioSource.playOnAwake = false;
		}
	}
	
	public virtual void InitComponents(eAnimationType _eType)
	{
		_eAnimationType = _eType;
		_animationSource = GetComponent<Animation>();
		_audioSource = GetComponent<AudioSource>();

		if(_audioSource != null)
		{
			_audioSource.playOnAwake = false;
		}
	}

	/// <summary>
	/// Replaces the clip on the cached Animation and starts it, so any clip already playing on that
	/// component is superseded.
	/// </summary>
	public virtual void PlayAnimationClipComponent(AnimationClip _clip)
	{

		_animationSource.clip = _clip;
		_animationSource.Play();
	}

	public virtual void PlayAnimationClipComponent(Animation _source, AnimationClip _clip)
	{
		_source.clip = _clip;
		_source.Play();
	}

	public virtual void PlayAudioClipComponent(AudioClip _clip)
	{
		_audioSource.clip = _clip;
		_audioSource.Play();
	}

	public virtual void PlayAudioClipComponent(AudioSource _source, AudioClip _clip)
	{
		_source.clip = _clip;
		_source.Play();
	}

	/// <summary>
	/// Clip length in seconds, which a caller can use to time a follow-up step after Show.
	/// </summary>
	public float GetShowAnimationLength()
	{
		return _animations._acShow.length;
	}

	public float GetHideAnimationLength()
	{
		return _animations._acHide.length;
	}
}
