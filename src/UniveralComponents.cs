/*
 * Generic AudioVideoComponent whose Init only caches its Animation and AudioSource for later show
 * and hide calls.
 */
using UnityEngine;

public class UniveralComponents : AudioVideoComponent
{
	public void Init()
	{
		InitComponents();
	}
}
