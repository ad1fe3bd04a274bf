/*
 * Drives the player dot, which is a Rigidbody with gravity off until the first jump, a tk2dSprite
 * set to one of four random colors, and a win sequence. Start caches components and the spawn
 * position. InitGame must then be called with the Game, because color changes, sounds, score and
 * game-over calls all go through _game, and Update ignores input until _bEnable is set. Each Space
 * press or new first touch applies an upward force and makes the dot spin. GameOver either resets
 * at once on a loss or starts winScene, which floats the dot upward for half a second before
 * resetting and reporting the win.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DotComponents
{
	[Header("Character Components")]
	public GameObject _goSprite;
	public GameObject _goExplosion;
	
	public GameObject _goMainCamera;
	public GameObject _goMainCameraSecond;
	
	[Header("Character Colors")]
	public Color[] _cDotColors;
	
	[Header("Audio Sources")]
	public AudioClip _auxTap;
}
 
public class DotController : MonoBehaviour 
{
	#region member_variables
	 
	#region game_variables
	
		public DotComponents _components = null;
		
		public bool _bEnable = false;
		
		private bool _bUpdateWin = false;
		private IEnumerator _ieWinScene;
		
		/// <summary>
		/// GameOver sets this before it resets or starts the win scene; ResetCharacter and
		/// StopCharacter clear it.
		/// </summary>
		private bool _bStop = false;
		
		public eDotState _eActualState = eDotState._eWait;
		
		public eColor _eActualColor = eColor._eNO;
		 
	#endregion
	
	#region movement
		private float _fMicroPause = 0.05f;
		
		private float _fSpeed = 10f;
		private float _fSpeedFall = 15f;
		private float _fJourneyLength = 0;
		private float _fStartTime = 0;
		
		private AudioSource _audioSource;
		private Rigidbody _rigidBody; 
		private tk2dSprite _tk2dSprite;
		
		public ForceMode upwardForceType = ForceMode.Impulse;
		
		public float upwardForce = 7.75f;
		
		private Vector3 _v3StartPosition;
		private Vector3 _v3EndPosition;
	#endregion
	
	#region ui_components
	
		private Game _game = null;
		private ShakeCamera _scrShakeCamera = null;
		
		private ParticleSystem _psExplosion = null;
		
		private Transform _tDefaultTransform = null;
		private Vector3 _v3DefPosition = Vector3.zero;
		
		private BoxCollider _cCollider = null;
	#endregion
	 
	#endregion
 
	#region init_methods
 
	private void Start()
	{
		_rigidBody = GetComponent<Rigidbody>();
		// With gravity off, the dot hovers at its start until Jump turns gravity on.
		_rigidBody.useGravity = false;
		
		_cCollider = GetComponent<BoxCollider>();
		
		_audioSource = GetComponent<AudioSource>();
		
		_psExplosion = _components._goExplosion.GetComponent<ParticleSystem>();
		
		_tk2dSprite = _components._goSprite.GetComponent<tk2dSprite>();
		
		_tDefaultTransform = this.transform;
		// This is the spawn point that ResetCharacter and StopCharacter restore.
		_v3DefPosition = this.transform.position;
		
		// Sprite names are "p" followed by the stored selection plus one, so selection 0 gives
		// "p1".
		_tk2dSprite.SetSprite("p" + (Data.LoadSelectedCharacter() + 1));
	}
	
	public void InitGame(Game _Game)
	{
		_game = _Game;
		
		// InitGame repeats these lookups, so Jump and ChangeColor have their targets whether or
		// not Start has run yet.
		_rigidBody = GetComponent<Rigidbody>();
		_rigidBody.useGravity = false;
		
		_tk2dSprite = _components._goSprite.GetComponent<tk2dSprite>();
		
		_bEnable = true;
		
		// The shake target follows whichever camera the Game reports as in use.
		if (!_game.UseSecondCamera())
		{
			_scrShakeCamera = _components._goMainCamera.GetComponent<ShakeCamera>();
		}
		else
		{
			_scrShakeCamera = _components._goMainCameraSecond.GetComponent<ShakeCamera>();
		}
		
		_tk2dSprite.SetSprite("p" + (Data.LoadSelectedCharacter() + 1));
	}
	
	public void ResetCharacter()
	{
		_bUpdateWin = false;
		_bStop = false;
		
		_rigidBody.useGravity = false;
		
		_rigidBody.velocity = new Vector3(0, 0, 0);
		_rigidBody.angularVelocity = new Vector3(0, 0, 0); 
		
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		
		upwardForce = 7.75f;
		
		upwardForceType = ForceMode.Impulse;
		
		StopCoroutine(_ieWinScene);
		
		// ChangeColor() picks a new color that differs from the current one.
		ChangeColor();
		
		this.gameObject.transform.position = _v3DefPosition;
		
		_tk2dSprite.SetSprite("p" + (Data.LoadSelectedCharacter() + 1));
		// Restores the scale that PlayExplosion sets to zero.
		_tk2dSprite.transform.localScale = Vector3.one;
		
		_eActualState = eDotState._eWait;
	}
	
	public void ShakeCamera()
	{
		_scrShakeCamera.StartShake();
	}
	
	public void UpdateScore()
	{
		_game.UpdateScore();
	}
	
	public void UpdateBigScore()
	{
		_game.UpdateBigScore();
	}
	
	public void PlayStarParticles(Vector3 _v3NewPos)
	{
		_game.PlayStarParticles(_v3NewPos);
		
	}
	
	public void PlayColorParticles(Vector3 _v3NewPos)
	{
		_game.PlayColorParticles(_v3NewPos);
	}
	
	public void GameOver(bool _bWin)
	{
		if (_bStop)
		{
			return;
		}
		
		// Both branches return if the Game already reports game over, so a second report is
		// dropped.
		if (!_bWin)
		{
			if(_game.IsGameOver())
			{
				return;
			}
			
			_bStop = true;
			
			ResetCharacter();
			
			_game.GameOver(_bWin);
		}
		else
		{
			if (_game.IsGameOver())
			{
				return;
			}
			
			_bStop = true;
			
			// The enumerator is kept so that ResetCharacter can stop the win scene.
			_ieWinScene = winScene();
			StartCoroutine(_ieWinScene);
			
		}
	}
	
	public void StopCharacter()
	{
		gameObject.transform.position = _v3DefPosition;
		
		_eActualState = eDotState._eWait;
		
		_bStop = false;
	}
	
	public void ChangeColor()
	{		
		// The int overload of Range excludes its upper bound and returns 0..99, so each color gets
		// 25 values: 75–99 blue, 50–74 green, 25–49 red and 0–24 yellow.
		int iColor = UnityEngine.Random.Range(0, 100);
		
		if (iColor >= 75)
		{
			ChangeColor(eColor._eBlue);
		}
		else if (iColor >= 50)
		{
			ChangeColor(eColor._eGreen);
		}
		else if (iColor >= 25)
		{
			ChangeColor(eColor._eRed);
		}
		else if (iColor >= 0)
		{
			ChangeColor(eColor._eYellow);
		}
	}
	
	#endregion
	
	#region update_methods
	
	private void Update () 
	{
		if (!_bEnable)
		{
			return;
		}
		
		if(updateWin())
		{
			return;
		}
 		
		updateControls();
 		
		if (_eActualState == eDotState._eWait)
		{
			return;
		}
		
		// Spins 1.85 degrees per frame, so the spin rate depends on the frame rate.
		transform.eulerAngles += new Vector3(0, 0, 1.85f);
	}
	 
	#endregion
	 
	#region public_methods
		
	public eColor GetDotType()
	{
		return _eActualColor;
	}
	
	#endregion
	 
	#region private_methods
	
		private void updateControls()
		{
			if (Input.GetKeyDown(KeyCode.Space))
			{
				Jump();
			}
			
			if (Input.touchCount > 0)
			{
				// Only the Began phase of the first touch counts, so holding a finger down does
				// not repeat jumps.
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Jump();
				}
			}
		}
		
		public void Jump() 
		{	
			// The first jump turns gravity on; from then on the dot falls between taps.
			if (!_rigidBody.useGravity)
			{
				_rigidBody.useGravity = true;
			}
			
			// With ForceMode.Impulse, the force of 7.75 is applied at once as a change in
			// velocity, divided by the Rigidbody's mass.
			_rigidBody.AddForce(Vector3.up * upwardForce, upwardForceType);

			playTap();
			
			SetDotState(eDotState._eRise);
		}
		
		
		private void updateMoveUp()
		{
		}
		
		private void updateMoveDown()
		{
		}
		
		private void updateMicroPause()
		{
		}
		
		private void setMoveUpProperty()
		{
			_v3StartPosition = transform.position;
			_v3EndPosition = new Vector3(_v3StartPosition.x, _v3StartPosition.y + 1.15f, _v3StartPosition.z);
			
			_fStartTime = Time.time;
			_fJourneyLength = Vector3.Distance(_v3StartPosition, _v3EndPosition);
		}
		
		public void ChangeColor(eColor _newColor)
		{
			// If the requested color is the current one, ChangeColor() rolls again, so the result
			// always differs; with four equally likely colors, each retry succeeds with a chance
			// of 3/4.
			if (_newColor == _eActualColor)
			{
				ChangeColor();
				
				return;
			}
			
			_eActualColor = _newColor;
			
			// Palette indexes used here are red 0, yellow 1, blue 2 and green 3; _eNO uses the
			// same entry as red.
			if (_eActualColor == eColor._eBlue)
			{
				_tk2dSprite.color = _game.GetColor(2);
			}
			else if (_eActualColor == eColor._eGreen)
			{
				_tk2dSprite.color = _game.GetColor(3);
			}
			else if (_eActualColor == eColor._eRed)
			{
				_tk2dSprite.color = _game.GetColor(0);
			}
			else if (_eActualColor == eColor._eNO)
			{
				_tk2dSprite.color = _game.GetColor(0);
			}
			else if (_eActualColor == eColor._eYellow)
			{
				_tk2dSprite.color = _game.GetColor(1);
			}
			
			// The switch sound plays on every real color change, including the one inside
			// ResetCharacter.
			_game.PlaySwitchColor();
		}
		
		public void PlayExplosion()
		{
			// A scale of zero hides the dot while the explosion particles play; ResetCharacter
			// restores the scale.
			_tk2dSprite.transform.localScale = Vector3.zero;
			
			_psExplosion.Play();
		}
		
		public void SetCharacterSprite(int _iCharacterID)
		{
			_tk2dSprite.SetSprite("p" + (Data.LoadSelectedCharacter() + 1));
		}
	
		private void SetDotState(eDotState _eNewState)
		{
			_eActualState = _eNewState;
		}
		
		private bool checkHomePosition() 
		{
			return false;
		}
		
		private bool ChangeCameraPosition() 
		{
			if (_eActualState == eDotState._eWait)
			{
				return false;
			}

			return false;
		}
		
		private void Win()
		{
			_bUpdateWin = true;
		}
		
		private IEnumerator winScene()
		{   
			// Win sets _bUpdateWin, so Update floats the dot upward during the 0.5 s wait.
			if (!_game.IsGameOver())
			{
				Win();
			}
			
			yield return new WaitForSeconds(.5f);
			
			// Each step after the wait checks IsGameOver again, because the Game's state can
			// change during the wait.
			if (!_game.IsGameOver())
			{
				ResetCharacter();
			}
			
			if (!_game.IsGameOver())
			{
				_game.GameOver(true);
			}
		}
		
		private bool updateWin()
		{
			if (!_bUpdateWin)
			{
				return false;
			}
			
			// Moves the dot up 0.165 units per frame; at 60 fps the 0.5 s wait covers about 30
			// frames, or roughly 4.95 units.
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.165f, transform.position.z);
			
			
			return true;
		}
		
		private void playTap()
		{
			if (!_game.IsMusicEnabled())
			{
				return;
			}
			
			// The tap clip is assigned the first time a tap sound is needed.
			if (_audioSource.clip == null)
			{
				_audioSource.clip = _components._auxTap;
			}
			
			// A tap while the clip is still playing stays silent instead of restarting the clip.
			if (_audioSource.isPlaying)
			{
				return;
			}
			
			_audioSource.Play();
		}
	#endregion
	
	#region pause_controls
	
		public void Pause()
		{
			// Pausing only stops the spin; input still reaches Jump while _bEnable is set.
			SetDotState(eDotState._eWait);
		}
		
	#endregion
}
