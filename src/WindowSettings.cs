/*
 * A Window subclass whose Init only runs InitComponents and skips the base log.
 */
using UnityEngine;

public class WindowSettings : Window
{
	public WindowSettings()
	{
	}
	
	public override void Init()
	{
		base.InitComponents();
	}
}
