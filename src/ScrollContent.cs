/*
 * AudioVideoComponent whose Init only caches its Animation and AudioSource so the scene can
 * animate it.
 */
using UnityEngine;

public class ScrollContent : AudioVideoComponent
{
	public void Init()
	{
		InitComponents();
	}

}
