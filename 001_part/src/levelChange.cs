/*
 * Shows element loadedLevel-1 of texturesArray, so scene 1 uses element 0.
 */
using UnityEngine;

public class levelChange : MonoBehaviour {

	public Texture[] texturesArray;

	public void Start () {
	GetComponent<GUITexture>().texture=texturesArray[Application.loadedLevel-1];
	}
}
