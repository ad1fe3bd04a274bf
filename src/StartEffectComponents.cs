/*
 * Inspector-serialized holder for a background sprite object and a default color.
 */
using UnityEngine;

[System.Serializable]
public class StartEffectComponents 
{
	[Header("Game Objects")]
	public GameObject _goSprBackground = null;

	[Header("Colors")]
	public Color _cDefaultColor;
}
