/*
 * Swaps the GUI texture while the mouse hovers, and reloads the current scene on click.
 */
using UnityEngine;

[System.Serializable]
public class restart : MonoBehaviour {
	public Texture2D textura;
	public Texture2D texturaover;

	public virtual void OnMouseOver () {
		GetComponent<GUITexture>().texture = texturaover;
	}
	
	public virtual void OnMouseExit () {
		GetComponent<GUITexture>().texture = textura;
	}
	
	public virtual void OnMouseDown () {
		// Reloads the current build index synchronously rather than asynchronously.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void Main () {
	}
}
