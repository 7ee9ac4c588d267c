/*
 * Destroys this game object once no camera renders it any longer.
 */
using UnityEngine;

public class birdDestroy : MonoBehaviour {
	
	public void OnBecameInvisible () {
		Destroy(this.gameObject);
	}
}
