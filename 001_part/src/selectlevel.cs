/*
 * Swaps the GUI texture while the mouse hovers, and loads the scene named ChooseLevel on click.
 */
using UnityEngine;

[System.Serializable]
public class selectlevel : MonoBehaviour {
	public Texture2D textura;
	public Texture2D texturaover;

	public virtual void OnMouseOver () {
		GetComponent<GUITexture>().texture = texturaover;
	}
	
	public virtual void OnMouseExit () {
		GetComponent<GUITexture>().texture = textura;
	}
	
	public virtual void OnMouseDown () {
	
		// Loads the scene by name rather than by build index.
		Application.LoadLevelAsync("ChooseLevel");
	}
	
	public virtual void Main () {
	}
}
