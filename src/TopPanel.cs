/*
 * AudioVideoComponent holding a title reference; Init only caches its Animation and AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class TopPanelComponents
{
	public GameObject _goTitle;
}

public class TopPanel : AudioVideoComponent
{
	public TopPanelComponents _components;
	
	public void Init()
	{
		InitComponents();
	}
}
