/*
 * Fades the attached renderer's material alpha up and then down, and then loads the scene at build
 * index 1.
 */
using UnityEngine;

[System.Serializable]
public class FadeController : MonoBehaviour {
	private bool fadingIn;
	
	public FadeController () {
		fadingIn = true;
	}
	
	public virtual void Update () {
		if (fadingIn) {
			Color color=GetComponent<Renderer>().material.color;
			// Alpha rises by 0.3 per second, so starting from zero it passes 0.95 after about 3.2
			// seconds.
			color.a = GetComponent<Renderer>().material.color.a + 0.3f * Time.deltaTime;
			GetComponent<Renderer>().material.color = color;
		}
		// Nothing sets fadingIn back to true, so fading out starts in this same frame and never
		// reverts.
		if (GetComponent<Renderer>().material.color.a >= 0.95f) {
			fadingIn = false;
		}
		if (!fadingIn) {
			Color color=GetComponent<Renderer>().material.color;
			// Falling by 0.5 per second, alpha goes from 0.95 to 0.01 in about 1.9 seconds.
			color.a = GetComponent<Renderer>().material.color.a - 0.5f * Time.deltaTime;
			GetComponent<Renderer>().material.color = color;
		}
		// Loads build index 1 once the fade-out ends, then stops updating so the load starts only
		// once.
		if (GetComponent<Renderer>().material.color.a <= 0.01f && !fadingIn) {
			Application.LoadLevelAsync(1);
			enabled = false;
		}
	}
	
	public virtual void Main () {
	}
}
