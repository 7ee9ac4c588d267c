/*
 * Keeps this component's game object alive across scene loads.
 */
using UnityEngine;

public class musicplayer : MonoBehaviour {

	public void Awake () {
		DontDestroyOnLoad(this);
	}
}
