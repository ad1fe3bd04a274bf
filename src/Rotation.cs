/*
 * Turns this object about z by 0.65 degrees each frame, in the direction set by _bRotate.
 */
using UnityEngine;

public class Rotation : MonoBehaviour 
{
	private bool _bEnable = false;
	public bool _bRotate = false;

	void Start () 
	{
		// Toggles false to true, so turning begins only after Start.
		_bEnable = !_bEnable;
	}

	void Update () 
	{
		if( !_bEnable ) { return; }

		if( _bRotate ) {
			transform.eulerAngles += new Vector3( 0f, 0f, .65f );
		}

		else {
			transform.eulerAngles -= new Vector3( 0f, 0f, .65f );
		}
	}

}
