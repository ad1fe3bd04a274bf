/*
 * Clickable element that adds press, release and click feedback on top of AudioVideoComponent:
 * each gesture plays its animation clip and, when sounds are on, the matching clip from
 * ElementSounds. Show switches a deactivated object back on before animating, and Deactivate can
 * be deferred by a coroutine. The PlayAnimationClip and PlayAudioClip wrappers send every clip
 * through the base component's cached sources, so a subclass can change playback in one place.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(AudioSource))]
public class Button : AudioVideoComponent
{
	private bool _bEnableSounds;

	public override void Show()
	{
		// An inactive object cannot play its animation, so it is switched on first.
		if(!gameObject.activeSelf)
		{
			Activate();
		}
		PlayAnimationClip(_animations._acShow);
	}

	public override void Hide()
	{
		PlayAnimationClip(_animations._acHide);
	}

	public virtual void Pressed()
	{
		PlayAnimationClip(_animations._acPressed);
		if(_bEnableSounds)
		{
			PlayAudioClip(_sounds._acPressed);
		}
	}

	/// <summary>
	/// Overload where the caller decides whether the sound plays, in place of the _bEnableSounds
	/// field.
	/// </summary>
	public virtual void Pressed(bool _bSoundsEnable)
	{
		PlayAnimationClip(_animations._acPressed);
		if(_bSoundsEnable)
		{
			PlayAudioClip(_sounds._acPressed);
		}
	}

	public virtual void Released()
	{
		PlayAnimationClip(_animations._acReleased);
		if(_bEnableSounds)
		{
			PlayAudioClip(_sounds._acReleased);
		}
	}

	public virtual void Released(bool _bSoundsEnable)
	{		
		PlayAnimationClip(_animations._acReleased);
		if(_bSoundsEnable)
		{
			PlayAudioClip(_sounds._acReleased);
		}
	}

	public virtual void Clicked()
	{
		Util.WriteLog(GetType().ToString(),"Clicked()","method Clicked be overrided");
	}

	/// <summary>
	/// Plays only the click sound; subclasses supply the actual behaviour.
	/// </summary>
	public virtual void Clicked(bool _bSoundsEnable)
	{
		Util.WriteLog(GetType().ToString(),"Clicked(bool *)","method Clicked be overrided");
		if(_bSoundsEnable)
		{
			PlayAudioClip(_sounds._acClicked);
		}
	}

	public virtual void EnableAnimationSource()
	{
		
	}
	
	public virtual void DisableAnimationSource()
	{
		
	}
	
	public virtual void EnableAudioSource()
	{
		
	}
	
	public virtual void DisableAudioSource()
	{
		
	}

	public virtual void Activate()
	{
		gameObject.SetActive(true);
	}
	
	public virtual void Deactivate()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Starts a coroutine on this object that waits _fDelay seconds and then calls Deactivate,
	/// which subclasses may override.
	/// </summary>
	public virtual void DeactivateWithDelay(float _fDelay)
	{
		StartCoroutine(disableAfterSec(_fDelay));
	}

	private IEnumerator disableAfterSec(float _fDelay)
	{
		yield return new WaitForSeconds(_fDelay);
		this.Deactivate();
	}

	public virtual void PlayAnimationClip(AnimationClip _clip)
	{
		PlayAnimationClipComponent(_clip);
	}

	public virtual void PlayAnimationClip(Animation _source, AnimationClip _clip)
	{
		PlayAnimationClipComponent(_source, _clip);
	}

	public virtual void PlayAudioClip(AudioClip _clip)
	{
		PlayAudioClipComponent(_clip);
	}

	public virtual void PlayAudioClip(AudioSource _source, AudioClip _clip)
	{
		PlayAudioClipComponent(_source, _clip);
	}

}
