/*
 * Rotates this object about z by a fixed 1.15 degrees each frame.
 */
using UnityEngine;

public class RotateElements : MonoBehaviour 
{
	private bool _bRotate = false;

	void Start () 
	{
		// 44 of the 87 possible values are even, so this picks true.
		_bRotate = Random.Range( 0, 87 ) % 2 == 0;
	}

	void Update(){
		if( _bRotate ) {
			transform.eulerAngles += new Vector3( 0f, 0f, 1.15f );
		}

		else {
			transform.eulerAngles -= new Vector3( 0f, 0f, 1.15f );
		}
	}

}
