/*
 * Drives one obstacle group. Init stores the Game and wires each Element and the Star from
 * ObstacleComponents; after that, each frame rotates or slides every entry of _goObstacles
 * according to its behavior and speed entries. Game-over requests from elements pass through
 * GameOver, which shakes the camera and then forwards the request. The first behavior entry also
 * decides setup: recording dot positions, drawing a shared random direction, or picking a random
 * start x.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour 
{
	public ObstacleComponents _components = null;
	[Header("Rotation type")]public eRotateType _eRotType;
	/// <summary>
	/// Stays false until Init, so Update does nothing before the Game and the elements are set.
	/// </summary>
	private bool _bEnable = false;
	private bool _bLeft = false;
	private bool _bInited = false;
	private bool _bLeftRotation = false;
	public float _fOffset = 0f;
	private int _iType = 0;
	private Element[] _elements = null;
	private Game _game = null;
	private Star _scrStar = null;

	void Update()
	{
		updateRotation();
	}

	public void Init( Game _Game  )
	{
		_game = _Game;
		initElements();
		_bEnable = true;
	}

	private void initElements()
	{
		_scrStar = _components._goStar.GetComponent<Star>();
		_elements = new Element[ _components._goObstaclesElements.Length ];
		// Only the first behavior decides dot bookkeeping, and positions are captured once here
		// rather than tracked later.
		if( _components._eBrhavior[ 0 ] == eBehavior._eDots ) {
			_components._v3Positions = new Vector3[ _elements.Length ];
		}
		for(int y=0; y < _elements.Length; y++ ) {
			_elements[ y ] = _components._goObstaclesElements[ y ].GetComponent<Element>();
			_elements[ y ].Init( this );

			if( _components._eBrhavior[ 0 ] == eBehavior._eDots ) {
				_elements[ y ].setOrder( y );
				_components._v3Positions[ y ] = _elements[ y ].transform.position;
			}
		}
		if( _components._eBrhavior[ 0 ] == eBehavior._eRandom ) {
			// Random.Range(0, 1000) gives 0..999, so half of the rolls pick true.
			_bLeftRotation = Random.Range(0, 1000) < 500;
		}
		if( _components._eBrhavior[ 0 ] == eBehavior._eMoveRight ) {
			// Starts the first obstacle at an x between -13 and 0, inside the -14.5 to 0 band that
			// updateSimpleMove wraps within.
			_components._goObstacles[ 0 ].transform.position = new Vector3( Random.Range( 0f, 13f ) * -1f, _components._goObstacles[ 0 ].transform.position.y, 0f );
		}
	}

	/// <summary>
	/// Needs Init first, since _scrStar is only set in initElements.
	/// </summary>
	public void Reset()
	{
		_scrStar.Restart();
	}

	public void GameOver()
	{
		// Skips the shake and the report once the Game already says it is over.
		if( _game.IsGameOver() ) { return; }
		ShakeCamera();
		Debug.Log("Obstacle call game over");
		_game.GameOver( false );
	}

	public eColor GetDotType()
	{
		return _game.GetDotType();
	}


	private void updateBehavior()
	{
		// Reads _eBrhavior and _eBevSpeed at the same index, so both must be at least as long as
		// _goObstacles.
		for( int i=0; i < _components._goObstacles.Length; i++ )
		{
			if( _components._eBrhavior[ i ] == eBehavior._eSimple ) {
				updateSimpleRotate( _components._goObstacles[ i ], true, _components._eBevSpeed[ i ] );
			}

			else if( _components._eBrhavior[ i ] == eBehavior._eRight ) {
				updateSimpleRotate( _components._goObstacles[ i ], false, _components._eBevSpeed[ i ] );
			}

			else if( _components._eBrhavior[ i ] == eBehavior._eRandom ) {
				// All random obstacles share the one direction drawn in initElements.
				updateSimpleRotate( _components._goObstacles[ i ], _bLeftRotation, _components._eBevSpeed[ i ] );
			}

			else if( _components._eBrhavior[ i ] == eBehavior._eMoveLeft ) {
				// _eMoveLeft passes false, which moves the obstacle toward negative x.
				updateSimpleMove( _components._goObstacles[ i ], false, _components._eBevSpeed[ i ] );
			}

			else if( _components._eBrhavior[ i ] == eBehavior._eMoveRight ) {
				updateSimpleMove( _components._goObstacles[ i ], true, _components._eBevSpeed[ i ] );
			}
		}
	}

	private void updateRotation()
	{
		if( !_bEnable ) { return; }
		updateBehavior();

		if( _eRotType == eRotateType._eStop ) { 
			return; 
		}
		else if( _eRotType == eRotateType._eRotation ) {
		}
		else if( _eRotType == eRotateType._eMoveRotation )
		{
		}
	}

	private void updateSimpleRotate( GameObject _goTmpObstacle, bool _bLeftRot, eBevSpeed _eSpeed  )
	{
		// Degrees added each frame, so the spin rate follows the frame rate; any unmatched speed
		// keeps 1.15.
		float fSpeed = 1.15f;

		if( _eSpeed == eBevSpeed._eFast ) {
			fSpeed = 1.15f;
		}
		else if( _eSpeed == eBevSpeed._eSlow ) {
			fSpeed = .45f;
		}
		else if( _eSpeed == eBevSpeed._eHigh ) {
			fSpeed = 1.45f;
		}

		if( _bLeftRot ) {
			_goTmpObstacle.transform.eulerAngles += new Vector3( 0f, 0f, fSpeed );
		}
		else { 
			_goTmpObstacle.transform.eulerAngles -= new Vector3( 0f, 0f, fSpeed );
		}
	}

	private void updateSimpleMove( GameObject _goTmpObstacle, bool _bLeftRot, eBevSpeed _eSpeed  )
	{
		// Units per frame: Fast 0.1, Slow 0.05, and High or any other value 0.5.
		float fSpeed = .5f;
		if( _eSpeed == eBevSpeed._eFast ) {
			fSpeed = .1f;
		}
		else if( _eSpeed == eBevSpeed._eSlow ) {
			fSpeed = .05f;
		}
		else if( _eSpeed == eBevSpeed._eHigh ) {
			fSpeed = .5f;
		}

		float fY = 0f;
		if( _bLeftRot )
		{
			// Wraps before and after the step. For example, x -0.05 plus 0.1 gives 0.05, which
			// snaps back to -14.5.
			if( _goTmpObstacle.transform.position.x >= 0f ) {
				_goTmpObstacle.transform.position = new Vector3( -14.5f, _goTmpObstacle.transform.position.y, 0f );
			}
			_goTmpObstacle.transform.position += new Vector3( fSpeed, fY, 0f );
			if( _goTmpObstacle.transform.position.x >= 0f ) {
				_goTmpObstacle.transform.position = new Vector3( -14.5f, _goTmpObstacle.transform.position.y, 0f );
			}
		}
		else{
			// Mirror case: at or below -14.5 the obstacle snaps to 0, then moves toward negative
			// x.
			if( _goTmpObstacle.transform.position.x <= -14.5f ) {
				_goTmpObstacle.transform.position = new Vector3( 0f, _goTmpObstacle.transform.position.y, 0f );
			}
			_goTmpObstacle.transform.position -= new Vector3( fSpeed, fY, 0f );
			if( _goTmpObstacle.transform.position.x <= -14.5f ) {
				_goTmpObstacle.transform.position = new Vector3( 0f, _goTmpObstacle.transform.position.y, 0f );
			}
		}
	}

	public GameObject[] GetElements()
	{
		return _components._goObstaclesElements;
	}

	public Vector3[] GetPositions()
	{
		// Filled in initElements only when the first behavior is dots.
		return _components._v3Positions;
	}

	public GameObject GetElementGO( int _iIdx )
	{
		return _components._goObstaclesElements[ _iIdx ];
	}

	public void HideMe()
	{
		gameObject.SetActive(false);
	}

	public void ShakeCamera()
	{
		_game.ShakeCamera();
	}

	private void updateMoveRotate()
	{
	}

	private void updateMove()
	{
	}

	public Game GetGame()
	{
		return _game;
	}
}
