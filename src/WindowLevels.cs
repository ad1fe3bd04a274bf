/*
 * A Window subclass whose Init writes the base log line, then runs InitComponents.
 */
using UnityEngine;

public class WindowLevels : Window
{
	public WindowLevels()
	{
	}
	
	public override void Init()
	{
		base.Init();
		
		base.InitComponents();
	}
}
