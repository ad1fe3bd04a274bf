/*
 * Jitters the camera around the position stored at Start. StartShake gives offsets up to 0.05 for
 * about 25 frames; startShakeEndLvl gives offsets up to 3.5 for six frames. After that, resetShake
 * puts the camera back and disables shaking.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour 
{
	private bool _bEnable = false;
	private bool _bEndScene = false;
	private Vector3 _v3Position;
	private float _fShakeDecay = .2f;
	private float _fShakeIntensity = 5f;
	

	void Start () 
	{
		init();
	}

	private void init()
	{
		_v3Position = transform.position;
		_fShakeDecay = .2f;
		_fShakeIntensity = 5f;
	}

	void Update () 
	{
		if( _bEnable )
		{
			if( _fShakeIntensity > 0 )
			{

				if( !_bEndScene ) {
					// Offsets are only positive on x and y.
					transform.position = new Vector3( _v3Position.x + Random.Range( 0f, .05f ), _v3Position.y + Random.Range( 0f, .05f ), _v3Position.z );
				}
				else {
					transform.position = new Vector3( _v3Position.x + Random.Range( 0f, 3.5f ), _v3Position.y + Random.Range( 0f, 3.5f ), _v3Position.z );
				}
				_fShakeIntensity -= _fShakeDecay;
			}
			else
			{
				resetShake();
			}
		}
	}

	public void StartShake()
	{
		resetShake();
		_bEndScene = false;
		_bEnable = true;
	}

	public void startShakeEndLvl()
	{
		resetShake();

		// Intensity 5, reduced by 0.9 each frame, stays positive through 5, 4.1, 3.2, 2.3, 1.4 and
		// 0.5.
		_fShakeDecay = .9f;
		_fShakeIntensity = 5f;
		_bEndScene = true;
		_bEnable = true;
	}

	public void resetShake()
	{
		transform.position = _v3Position;
		_bEndScene = false;
		_bEnable = false;
		_fShakeDecay = .2f;
		_fShakeIntensity = 5f;
	}

}
