/*
 * Collectible star whose size is rolled at Start and on Restart. One roll in nine shows the big
 * sprite and scores through UpdateBigScore; the rest show the small one and score through
 * UpdateScore. Touching MainCharacter by trigger or collision hides it and plays particles at its
 * position.
 */
using UnityEngine;

public class Star : MonoBehaviour 
{
	private bool _bBigScore = false;

	void Start () 
	{
		// Child 1 starts hidden; child 0 holds the tk2d sprite swapped below.
		transform.GetChild( 1 ).transform.gameObject.SetActive( false );

		this.GetComponent< BoxCollider > ().size = new Vector3( 1.5f, 1.5f, 10f );
	
		// Range(1, 100) gives 1 to 99, and only 2 to 12 pass, which is 11 of 99 rolls.
		int iRand = Random.Range( 1, 100 );
		if( iRand > 1 && iRand < 13 ) {
			_bBigScore = true;
			transform.GetChild( 0 ).transform.gameObject.GetComponent< tk2dSprite >().SetSprite( "star_big" );
		}
		else {
			_bBigScore = false;
			transform.GetChild( 0 ).transform.gameObject.GetComponent< tk2dSprite >().SetSprite( "star_small" );
		}
	}
	
	void Update () 
	{
	}

	public void create()
	{
	}

	void OnCollisionEnter( Collision other )
	{
		if( !other.gameObject.name.Equals("MainCharacter")){ return; }

		gameObject.SetActive( false );
		other.gameObject.GetComponent<DotController>().PlayStarParticles( transform.position );
		if( !_bBigScore ) {
			other.gameObject.GetComponent<DotController>().UpdateScore();
		}
		else {
			other.gameObject.GetComponent<DotController>().UpdateBigScore();
		}
		
	}

	void OnTriggerEnter( Collider other )
	{
		if( !other.gameObject.name.Equals("MainCharacter")){ return; }

		gameObject.SetActive( false );
		other.gameObject.GetComponent<DotController>().PlayStarParticles( transform.position );
		if( !_bBigScore ) {
			other.gameObject.GetComponent<DotController>().UpdateScore();
		}
		else {
			other.gameObject.GetComponent<DotController>().UpdateBigScore();
		}
	}

	/// <summary>
	/// Rerolls the size, so a reused star may change between big and small.
	/// </summary>
	public void Restart()
	{
		gameObject.SetActive( true );
		int iRand = Random.Range( 1, 100 );
		if( iRand > 1 && iRand < 13 ) {
			_bBigScore = true;
			transform.GetChild( 0 ).transform.gameObject.GetComponent< tk2dSprite >().SetSprite( "star_big" );
		}
		else {
			_bBigScore = false;
			transform.GetChild( 0 ).transform.gameObject.GetComponent< tk2dSprite >().SetSprite( "star_small" );
		}
	}


}
