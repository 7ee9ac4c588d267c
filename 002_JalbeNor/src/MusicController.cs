/*
 * Keeps one background music object alive across scenes. It plays the AudioSource while the loaded
 * scene appears in PlayInLevelSceneName and stops it anywhere else, or at all times when music is
 * switched off.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	public string[] PlayInLevelSceneName;
	public bool stopSoundFromOptions;
	private int musicActive =1;
	void Awake () {
		GameObject[] objs = GameObject.FindGameObjectsWithTag("QualatraMusic");
		// A copy that finds another tagged object destroys itself, though DontDestroyOnLoad below
		// is still called on it.
		if (objs.Length > 1) {
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad(transform.gameObject);

		// MusicActive is read only here. Later changes take effect through stopSoundFromOptions,
		// which is public.
		musicActive = PlayerPrefs.GetInt("MusicActive",1);
		if(musicActive==1){
			stopSoundFromOptions=false;
		}else{
			stopSoundFromOptions=true;
		}
	}

	void Update () {

		bool playMusic=false;
		if(!stopSoundFromOptions){

		foreach (string myLevel in PlayInLevelSceneName) {
			if(Application.loadedLevelName==myLevel){
				if(!GetComponent<AudioSource>().isPlaying){
					GetComponent<AudioSource>().Play();
				}
				playMusic=true; 
			}
		}

		// A scene that is not listed stops any music that is playing.
		if(playMusic==false){
		if (GetComponent<AudioSource> ().isPlaying) {
			GetComponent<AudioSource> ().Stop ();

		}
		}
		}else{
			if (GetComponent<AudioSource> ().isPlaying) {
				GetComponent<AudioSource> ().Stop ();
				
			}
			playMusic=false; 
		}





	}

}
