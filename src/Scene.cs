/*
 * Base behaviour for a screen: it keeps an ordered list of AudioVideoComponent elements, chains
 * their show and hide delays, and switches its GameObject on and off around their animations.
 * Subclasses call Init first, which creates the list. They then register elements and call
 * AutoSetShowElementsDelay and AutoSetHideElementsDelay, which store each element's delay and set
 * the totals _fShowTime and _fHideTime. The delayed methods run coroutines on this MonoBehaviour,
 * so they depend on the object being active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene : MonoBehaviour
{
    #region CONSTANTS

    //key globals
    private const float _fRESERVE = 0.1f;


    #endregion
    #region MEMBERS

    // scene parameters
    [Header("Base class globals")]
    public AppController    _appController;
    [Space]
    // subclass globals
    public SceneAnimations  _sceneAnimations;
    [Space]
    public SceneSounds _sceneSounds;
    [Space]
    public bool _bEnablePremiumBuild;
    public bool _bReverseAnimation;
    /// <summary>
    /// Gap added after each element's animation when delays are chained; reset to 0 by initVars, so
    /// chained elements follow one another with no pause until SetElementAnimationOffset is
    /// called.
    /// </summary>
    private float _fDelayOffset;


    [Space]
    public float _fShowTime;
    public float _fHideTime;
    /// <summary>
    /// Holds the registered elements in registration order, which sets the delay chaining and the
    /// indexes used by GetComponentByID; it is created in Init, so registering before Init throws a
    /// NullReferenceException.
    /// </summary>
    private ArrayList _alSceneElements; 

    #endregion
    #region INIT, SETUP and LOADING

    /// <summary>
    /// Builds a fresh list, so calling Init again drops every earlier registration.
    /// </summary>
    public virtual void Init(AppController _controller)
    {
        _alSceneElements = new ArrayList();
        _appController = _controller;
        initVars();
    }


    /// <summary>
    /// Init(AppController) is virtual, so the call below runs the subclass override, which in turn
    /// reaches the base version.
    /// </summary>
    public virtual void Init(AppController _controller, bool _bEnablePremiumBuild)
    {
        Init(_controller);
        
        this._bEnablePremiumBuild = _bEnablePremiumBuild;
    
	    // Split('.')[1] needs the GameObject name to contain a dot, or the call throws.
	    Util.WriteLog(this.GetType().ToString(), "Init(*)", "class Scene: " + base.name.Split('.')[1] + ", method Init must be overrided");
    }

    private void initVars()
    {
        _fDelayOffset   = 0.0f;
        _fShowTime      = _fRESERVE;
        _fHideTime      = _fRESERVE;
    }

    #endregion
    #region ANIMATIONS SCENE && ELEMENTS

    public virtual void Show()
    {
	    Util.WriteLog(this.GetType().ToString(), "Show()", "class Scene: " + base.name.Split('.')[1] + ", method Show must be overrided");
    }

    /// <summary>
    /// Activate must come before StartCoroutine because Unity does not start coroutines on an
    /// inactive GameObject; a delay of 0.5 becomes a wait of 0.6 seconds.
    /// </summary>
    public virtual void ShowWithDelay(float _fDelay) 
    {
        Util.WriteLog(this.GetType().ToString(), "Show()", "class Scene: " + base.name.Split('.')[1] + ", method Show must be overrided");
        Activate();
        StartCoroutine(WaitForActivateElements(_fDelay + _fRESERVE));
    }

    public virtual void Hide()
    {
	    Util.WriteLog(this.GetType().ToString(), "Hide()", "class Scene: " + base.name.Split('.')[1] + ", method Hide must be overrided");
        Deactivate();
    }

    public virtual void HideWithDelay(float _fDelay)
    {
        Util.WriteLog(this.GetType().ToString(), "Show()", "class Scene: " + base.name.Split('.')[1] + ", method Show must be overrided");
        StartCoroutine(WaitForHideElements(_fDelay));
        
    }

    // Hide whole scene
    public virtual void HideAndDeactivate()
    {
        HideAllElements();

        // Example: with _fHideTime 0.9 the elements start hiding now and the object is deactivated
        // after 1.0 seconds, so the last chained hide animation can end first.
        StartCoroutine(WaitForDeactivateElements());
    }

    private IEnumerator WaitForActivateElements(float _fDelay)
    {
        yield return new WaitForSeconds(_fDelay);
        ShowAllElements();
    }

    private IEnumerator WaitForHideElements(float _fDelay)
    {
        yield return new WaitForSeconds(_fDelay);
        HideAllElements();
    }

    private IEnumerator WaitForDeactivateElements()
    {
        yield return new WaitForSeconds(_fHideTime + _fRESERVE);
        Deactivate();
    }

    // register animation trigers, to keep scene clean
    public void RegisterAnimationElement(AudioVideoComponent _avElement)
    {
        _alSceneElements.Add(_avElement);
    }

    // remove animation triger
    public void RemoveAnimationElement(AudioVideoComponent _avElement)
    {
        _alSceneElements.Remove(_avElement);
    }

    // clear animation triger list
    public void ClearAnimationElements()
    {
        _alSceneElements.Clear();
    }

    // acces to all registered animation trigers
    public ArrayList GetAllAnimationElements()
    {
        // Returns the live list rather than a copy, so a caller's changes alter this scene's
        // registrations.
        return _alSceneElements;
    }

    // acces to single animation trigers
    public AudioVideoComponent GetComponentByName(string _sName)
    {
        // Searches in registration order and returns the first element whose GameObject name
        // matches; entries that are not AudioVideoComponent are skipped, and no match gives null.
        for (int i = 0; i < _alSceneElements.Count; i++)
        {
            AudioVideoComponent tmpComponent = _alSceneElements[i] as AudioVideoComponent;

            if (tmpComponent != null && tmpComponent.name == _sName)
            {
                return tmpComponent;
            }

        }
        return null;
    }

    // acces to single animation trigers
    public AudioVideoComponent GetComponentByID(int _iID)
    {
        // Out-of-range indexes give null instead of throwing.
        if (_iID < 0 || _iID >= _alSceneElements.Count)
        {
            return null;
        }
        
        return _alSceneElements[_iID] as AudioVideoComponent;
        
    }

    // set delay for triggers order on scene show (by actual trigger order)
    public void AutoSetShowElementsDelay()
    {
        // Example with offset 0.2 and lengths 0.5 and 0.4: the first element gets delay 0 and the
        // total becomes 0.7, the second gets 0.7, and the total ends at 1.3.
        _fShowTime = 0;
        for (int i = 0; i < _alSceneElements.Count; i++)
        {
            AudioVideoComponent tmpComponent = _alSceneElements[i] as AudioVideoComponent;

            if (tmpComponent != null)
            {
                tmpComponent.SetShowDelay(_fShowTime);
                _fShowTime += tmpComponent.GetShowAnimationLength() + _fDelayOffset;
                
            }
        }
    }

    // set delay for triggers order on scene hide (by actual trigger order)
    public void AutoSetHideElementsDelay(bool _bReverse)
    {
        _fHideTime = 0;


        // When reversed, the last registered element hides first and the spacing uses each
        // element's show length; otherwise elements hide in registration order, spaced by their
        // hide length.
        if (_bReverse)
        {
            for (int i = _alSceneElements.Count - 1; i >= 0; i--)
            {
                AudioVideoComponent tmpComponent = _alSceneElements[i] as AudioVideoComponent;
                tmpComponent.SetHideDelay(_fHideTime);
                _fHideTime += tmpComponent.GetShowAnimationLength() + _fDelayOffset;
            }

        }
        else
        {
            for (int i = 0; i < _alSceneElements.Count; i++)
            {
                AudioVideoComponent tmpComponent = _alSceneElements[i] as AudioVideoComponent;
                tmpComponent.SetHideDelay(_fHideTime);
                _fHideTime += tmpComponent.GetHideAnimationLength() + _fDelayOffset;
            }
        }
    }

    public void ShowAllElements()
    {
        for (int i = 0; i < _alSceneElements.Count; i++)
        {
            AudioVideoComponent tmpComponent = _alSceneElements[i] as AudioVideoComponent;

            if (tmpComponent != null)
            {
                tmpComponent.ShowWithDelay();
            }
        }
    }

    /// <summary>
    /// _bExtraFirst only sets the call order; each component still waits for the delay it has
    /// stored, and null array entries are skipped.
    /// </summary>
    public void ShowAllElements(AudioVideoComponent[] _extraComponent, bool _bExtraFirst)
    {
        if (_bExtraFirst)
        {
            for (int i = 0; i < _extraComponent.Length; i++)
            {
                if (_extraComponent[i] != null)
                {
                    _extraComponent[i].ShowWithDelay();
                }
            }
            ShowAllElements();
        }
        else
        {
            ShowAllElements();
            for (int i = 0; i < _extraComponent.Length; i++)
            {
                if (_extraComponent[i] != null)
                {
                    _extraComponent[i].ShowWithDelay();
                }
            }
        }
    }

    public void HideAllElements()
    {
        for (int i = 0; i < _alSceneElements.Count; i++)
        {
            AudioVideoComponent tmpComponent = _alSceneElements[i] as AudioVideoComponent;

            if (tmpComponent != null)
            {
                tmpComponent.HideWithDelay();
            }
        }
    }

    public void HideAllElements(AudioVideoComponent[] _extraComponent, bool _bExtraFirst)
    {
        if (_bExtraFirst)
        {
            for (int i = 0; i < _extraComponent.Length; i++)
            {
                if (_extraComponent[i] != null)
                {
                    _extraComponent[i].HideWithDelay();
                }
            }
            HideAllElements();
        }
        else
        {
            HideAllElements();
            for (int i = 0; i < _extraComponent.Length; i++)
            {
                if (_extraComponent[i] != null)
                {
                    _extraComponent[i].HideWithDelay();
                }
            }
        }
    }


    // setters
    public void SetElementAnimationOffset(float _fOffset)
    {
        // Takes effect only at the next AutoSet call, since the delays are computed there.
        _fDelayOffset = _fOffset;
    }

    public void SetShowTime(float _fValue)
    {
        _fShowTime = _fValue;
    }

    public void SetHideTime(float _fValue)
    {
        _fHideTime = _fValue;
    }

    // getters
    public float GetShowTime()
    {
        return _fShowTime;
    }

    public float GetHideTime()
    {
        return _fHideTime;
    }

    #endregion
    #region ACTIVATION

    // Scene
    public virtual void Activate()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivating also stops coroutines on this MonoBehaviour, so a pending delayed show or hide
    /// is dropped.
    /// </summary>
    public virtual void Deactivate()
    {
        gameObject.SetActive(false);
    }

    #endregion
    #region APPLICATION CONTROLL

    public virtual void PlayAnimationClip(Animation _animation, AnimationClip _clip)
    {
        _animation.clip = _clip;
        _animation.Play();
    }

    public virtual void PlayAudioClip(AudioSource _source, AudioClip _clip)
    {
        _source.clip = _clip;
        _source.Play();
    }
    
    public AppController GetApplicationController()
    {
        return _appController;
    }
    

    #endregion
    
}
