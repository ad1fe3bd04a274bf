/*
 * Scrolls the object in _goScrollArea down by 3.1 units when a collider named "MainCharacter"
 * enters, stays in or leaves this object's trigger. Each trigger callback sets the speed and calls
 * setMoveUpProperty, which records the start point, end point and start time and raises
 * _bUpdatePosition. Update then lerps the scroll area each frame until the move is complete. While
 * a move runs, every trigger callback returns early, so moves never overlap. ResetCamera puts the
 * scroll area back at y = 0.
 */
using System;
using UnityEngine;


[Serializable]
public class CameraComponents
{
	public GameObject _goCharacter;
	public GameObject _goScrollArea;
}

public class CameraController : MonoBehaviour
{
	#region member_variables
	
	public CameraComponents _components;
	
	public bool _bUpdatePosition = false;
	
	private DotController _scrDotController = null;
	
	private float _fMicroPause = 0.05f;
	
	private float _fSpeed = 16.53f;
	
	private float _fJourneyLength = 0;
	
	private float _fStartTime = 0;
		
	private Vector3 _v3StartPosition;
	
	private Vector3 _v3EndPosition;
	
	#endregion
	
	#region unity_methods
	
	private void Start()
	{
		_scrDotController = _components._goCharacter.GetComponent<DotController>();
	}
	
	private void Update()
	{
		if (!_bUpdatePosition)
		{
			return;
		}
		
		updatePosition();
	}
	
	#endregion
	
	#region private_methods
	
	public void ResetCamera()
	{
		// Only y is reset; x and z keep their current values.
		_components._goScrollArea.transform.position = new Vector3(_components._goScrollArea.transform.position.x, 
																			0f, 
																			_components._goScrollArea.transform.position.z);
	}
	
	private void setMoveUpProperty()
	{
		_v3StartPosition = _components._goScrollArea.transform.position;
		// The target is 3.1 units below the current position, so each new move starts from
		// wherever the last one ended.
		_v3EndPosition = new Vector3(_v3StartPosition.x, _v3StartPosition.y - 3.1f, _v3StartPosition.z);
		
		_fStartTime = Time.time;
		_fJourneyLength = Vector3.Distance(_v3StartPosition, _v3EndPosition);
		
		_bUpdatePosition = true;
	}
	
	private void updatePosition()
	{
		// With speed 4.861765 and a journey of 3.1, fFracJourney reaches 1 after about 0.64 s (3.1
		// / 4.861765).
		float fDistCover = (Time.time - _fStartTime) * _fSpeed;
		float fFracJourney = fDistCover / _fJourneyLength;
		
		// Vector3.Lerp clamps the fraction to 0..1, so a frame that passes the end lands exactly
		// on the end position.
		_components._goScrollArea.transform.position = Vector3.Lerp(_v3StartPosition, _v3EndPosition, fFracJourney);
		
		if (fFracJourney >= 1f)
		{
			_bUpdatePosition = false;
		}
	}
	
	#endregion
	
	#region unity_event
	
	void OnTriggerEnter(Collider other) 
	{
		// A move already in progress is not restarted, which would otherwise reset its start point
		// and start time.
		if (_bUpdatePosition)
		{
			return;
		}
		
		if (!other.gameObject.name.Equals("MainCharacter"))
		{
			return;
		}
		
		_fSpeed = 4.861765f;
		
		setMoveUpProperty();
	}
	
	void OnTriggerStay(Collider other) 
	{
		if (_bUpdatePosition)
		{
			return;
		}
		
		if (!other.gameObject.name.Equals("MainCharacter"))
		{
			return;
		}
		
		_fSpeed = 4.861765f;
		
		setMoveUpProperty();
	}
	
	void OnTriggerExit(Collider other)
	{
		if (_bUpdatePosition)
		{
			return;
		}
		
		if (!other.gameObject.name.Equals("MainCharacter"))
		{
			return;
		}
		
		_fSpeed = 4.861765f;
		
		setMoveUpProperty();
	}
	
	#endregion
}
