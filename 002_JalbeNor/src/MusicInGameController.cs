/*
 * Keeps a single music object alive across scene loads and starts or stops its AudioSource each
 * frame according to stopSoundFromOptions. Awake sets that flag from the MusicActive preference,
 * where 1 or unset means play.
 */
using UnityEngine;

public class MusicInGameController : MonoBehaviour {



	public bool stopSoundFromOptions;
	int musicActive=1;

	// Use this for initialization
	void Awake()
	{
		GameObject[] objs = GameObject.FindGameObjectsWithTag("MusicInGame");
		// When another MusicInGame-tagged object already exists, this new copy destroys itself.
		if (objs.Length > 1)
			Destroy(this.gameObject);
		
		DontDestroyOnLoad(transform.gameObject);
		musicActive=PlayerPrefs.GetInt("MusicActive",1);

		if(musicActive==1)
			stopSoundFromOptions=false;
		else
			stopSoundFromOptions=true;

	}

	void Update () {
		bool musicFirst=false;
		if(!stopSoundFromOptions)
		{
			if(!GetComponent<AudioSource>().isPlaying)
			{

				GetComponent<AudioSource>().Play();
				
			}
			musicFirst=true;
		}
	
		else
		{
			if(GetComponent<AudioSource>().isPlaying)
			{
				
				GetComponent<AudioSource>().Stop();
			}
			musicFirst=false;
		}

	}
}
