/*
 * Plays the wood clip on each collision when the SoundsActive preference is 1 or unset.
 */
using UnityEngine;

public class CollisionSound : MonoBehaviour {


	public AudioClip wood;

	void OnCollisionEnter(Collision fellDownObject)
	{
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
		{
			GetComponent<AudioSource>().PlayOneShot(wood);
			
		}
	}
}
