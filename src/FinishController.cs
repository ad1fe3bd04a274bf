/*
 * Ends the game as a win when MainCharacter enters this trigger.
 */
using UnityEngine;

public class FinishController : MonoBehaviour {

	void OnTriggerEnter( Collider other )
	{
		if( !other.gameObject.name.Equals("MainCharacter")){ return; }
		
		other.gameObject.GetComponent<DotController>().GameOver( true );
	}
}
