/*
 * A Window subclass whose Init only runs InitComponents and skips the base log.
 */
using UnityEngine;

public class WindowPlanets : Window
{
	public WindowPlanets()
	{
	}
	
	override public void Init()
	{
		base.InitComponents();
	}
}
