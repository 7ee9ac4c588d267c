/*
 * Adds an AudioSource at Start, then plays collision1 on each collision while the SoundsActive
 * preference is 1 or unset.
 */
using UnityEngine;

public class PlayCollisionSound : MonoBehaviour {


	public AudioClip collision1;

	// Use this for initialization
	void Start () {
		gameObject.AddComponent<AudioSource>();
		
	}
	
	void OnCollisionEnter(Collision fellDownObject)
	{
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
		{
			GetComponent<AudioSource>().PlayOneShot(collision1);

		}
	}

}
