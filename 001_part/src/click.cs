using UnityEngine;
using System.Collections;

public class click : MonoBehaviour {
	
	/// <summary>
	/// Static and shared by every object; set false once a level ends.
	/// </summary>
	public static bool turnOn=true; //level on or not to prevent bugs
	
	public void Start(){
		// Each new level scene sets it back to true.
		turnOn=true;
	}
	
	public IEnumerator OnMouseDown() {
		if(turnOn){ //only if level on
			GetComponent<AudioSource>().Play();
			// Brief delay so the sound starts before the object goes away.
			yield return new WaitForSeconds (0.1f);
			Destroy(this.gameObject);
		}
	}
}
