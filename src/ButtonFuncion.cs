/*
 * Button whose Init only caches its animation and audio sources; ShowMe and HideMe forward to Show
 * and Hide.
 */
using UnityEngine;

public class ButtonFuncion : Button 
{

	public ButtonFuncion()
	{

	}

	public void Init()
	{
		InitComponents();
	}

	public void Init(AppController _AppController)
	{
		this.Init();
	}

	// Methods of call
	public void ShowMe()
	{
		Show();
	}
	
	public void HideMe()
	{
		Hide();
	}
}
