/*
 * Bottom boundary: MainCharacter entering its trigger loses the game, and colliding objects whose
 * names start with obst are switched off.
 */
using UnityEngine;

public class BottomController : MonoBehaviour {

	void OnTriggerEnter( Collider other )
	{
		if( !other.gameObject.name.Equals("MainCharacter")){ return; }

		other.gameObject.GetComponent<DotController>().GameOver( false );
	}

	void OnCollisionEnter( Collision other )
	{
		if( !other.gameObject.name.StartsWith("obst")){ return; }
		other.gameObject.SetActive( false );
	}



}
