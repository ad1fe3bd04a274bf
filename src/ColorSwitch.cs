/*
 * Color pickup: when MainCharacter touches it by trigger or collision, it hides itself and has the
 * character's DotController change color and play particles at this position. Restart shows it
 * again.
 */
using UnityEngine;

public class ColorSwitch : MonoBehaviour 
{
	void Start () 
	{
		// The collider becomes 1.5 by 1.5 by 10 at start, replacing whatever size the scene set.
		this.GetComponent< BoxCollider > ().size = new Vector3( 1.5f, 1.5f, 10f );
	}

	void Update () 
	{
	}

	void OnCollisionEnter( Collision other )
	{
		if( !other.gameObject.name.Equals("MainCharacter")){ return; }

		gameObject.SetActive( false );
		other.gameObject.GetComponent<DotController>().PlayColorParticles( transform.position );
		other.gameObject.GetComponent<DotController>().ChangeColor();
	}

	void OnTriggerEnter( Collider other )
	{
		if( !other.gameObject.name.Equals("MainCharacter")){ return; }

		gameObject.SetActive( false );
		other.gameObject.GetComponent<DotController>().ChangeColor();
		other.gameObject.GetComponent<DotController>().PlayColorParticles( transform.position );
	}

	public void Restart()
	{
		gameObject.SetActive( true );
	}
}
