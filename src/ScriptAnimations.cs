/*
 * MonoBehaviour with empty Start and Update; attaching it has no effect.
 */
using UnityEngine;

public class ScriptAnimations : MonoBehaviour 
{

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
