/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class WindowLevelSave : MonoBehaviour
{
		
	private void Start()
	{
	}
		
	private void Update()
	{
	}
}
