/*
 * Base class for UI windows that keeps an ArrayList of AudioVideoComponent elements, which can be
 * registered, looked up by name or index, and revealed together. Init, Show and Hide only write a
 * log line here and are meant to be overridden; Activate and Deactivate switch the GameObject on
 * and off. InitWithElements must run before any register, lookup or show call, because the list
 * starts out null.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add an Animation component whenever this component is added to a
/// GameObject.
/// </summary>
[RequireComponent(typeof(Animation))]

public class Window : AudioVideoComponent
{
	#region member_variables
	
	public bool _bEnableMusicComponents;
	public ArrayList _alWindowElements = null;
	
	#endregion

	public Window()
	{
	}
	
	virtual public void Init()
	{
		Util.WriteLog(this.GetType().ToString(), "Init()", "method Show must be overrided");
	}
	
	virtual public void InitWithElements()
	{
		_alWindowElements = new ArrayList();
	}

	virtual public void Show()
	{
		Util.WriteLog(this.GetType().ToString(), "Show()", "method Show must be overrided");
	}
	
	virtual public void Hide()
	{
		Util.WriteLog(this.GetType().ToString(), "Hide()", "method Show must be overrided");
	}
	
	virtual public void Activate()
	{
		gameObject.SetActive(true);
	}
	
	virtual public void Deactivate()
	{
		gameObject.SetActive(false);
	}
	
	public void RegisterAnimationElement(AudioVideoComponent _avElement)
	{
		_alWindowElements.Add(_avElement);
	}
	
	public void RemoveAnimationElement(AudioVideoComponent _avElement)
	{
		_alWindowElements.Remove(_avElement);
	}
	
	public void ClearAnimationElements()
	{
		_alWindowElements.Clear();
	}
	
	public ArrayList GetAllAnimationElements()
	{
		return _alWindowElements;
	}
	
	public AudioVideoComponent GetComponentByName(String _sName)
	{
		for (int iUI = 0; iUI < _alWindowElements.Count; iUI++)
		{
			AudioVideoComponent actualUIElement;
			
			// The as cast gives null for entries that are not AudioVideoComponent, and those
			// entries are skipped.
			actualUIElement = _alWindowElements[iUI] as AudioVideoComponent;
			
			if (actualUIElement != null)
			{
				if (actualUIElement.name.Equals(_sName))
				{
					return actualUIElement;
				}
			}
		}
		
		return null;
	}
	
	public AudioVideoComponent GetComponentByID(int _iID)
	{
		// An index at or past Count returns null instead of reaching the ArrayList indexer.
		if (_iID >= _alWindowElements.Count)
		{
			return null;
		}
		else
		{
			return _alWindowElements[_iID] as AudioVideoComponent;
		}
	}
	
	public void ShowAllElements()
	{
		for (int iUI = 0; iUI < _alWindowElements.Count; iUI++)
		{
			AudioVideoComponent actualUIElement;
			
			actualUIElement = _alWindowElements[iUI] as AudioVideoComponent;
			
			if (actualUIElement != null)
			{
				// Each element schedules its own reveal through ShowWithDelay.
				actualUIElement.ShowWithDelay();
			}
		}
	}
}
