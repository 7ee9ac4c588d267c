/*
 * Plays a configured set of audio clips and animation clips, each after its own delay, when
 * ButtonActionStart runs. That method starts one coroutine per list entry. Each coroutine waits
 * its delay, then plays its clip on this object's AudioSource or cross-fades its animation on the
 * Animation component, so both components are needed.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;

public class AnimationSoundController : MonoBehaviour {

	[System.Serializable]
	public class audioSetting{
		public AudioClip audioClip;
		public float playAfterSeconds;
	}
	[System.Serializable]
	public class animationSetting{
		public AnimationClip animation;
		public float playAfterSeconds;
	}
	
	public List<audioSetting> audioController =  new List<audioSetting>();
	public List<animationSetting> animationController =  new List<animationSetting>();

	
	private IEnumerator SoundOut(AudioClip myAudio, float playAfterSeconds ){
		yield return new WaitForSeconds (playAfterSeconds);
		
		// SoundsActive is checked again after the wait, so a sound that was scheduled while sounds
		// were on is skipped if the setting is no longer 1 when the delay ends.
		if (PlayerPrefs.GetInt ("SoundsActive", 1) == 1) {
			GetComponent<AudioSource>().PlayOneShot(myAudio);
		}
		
	}
	private IEnumerator AnimationOut(AnimationClip myAnimation, float playAfterSeconds ){
		yield return new WaitForSeconds (playAfterSeconds);
		// A fade time of 0 switches at once. The clip is looked up by name, so it has to be
		// registered on the Animation component.
		GetComponent<Animation>().CrossFade(myAnimation.name,0);
	}
	void ButtonActionStart(){
		int sound= PlayerPrefs.GetInt ("SoundsActive", 1);
		
		foreach (audioSetting myAudioController in audioController) {
			if(sound==1){
				StartCoroutine (SoundOut(myAudioController.audioClip,myAudioController.playAfterSeconds));
			}
		}
		
		foreach (animationSetting myanimationController in animationController) {
			
			StartCoroutine(AnimationOut(myanimationController.animation, myanimationController.playAfterSeconds));
		}
	}
	IEnumerator WaitMe(float waitingSeconds){
		yield return new WaitForSeconds (waitingSeconds);
	}
}
