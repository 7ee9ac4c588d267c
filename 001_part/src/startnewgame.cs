/*
 * Swaps the GUI texture through FingerOver and FingerExit, and on Escape stores zero under the
 * Status Start preference. Clicking does nothing.
 */
using UnityEngine;

[System.Serializable]
public class startnewgame : MonoBehaviour {
	public Texture2D textura;
	public Texture2D texturaover;

	/// <summary>
	/// This is not a Unity mouse callback, so it runs only when other code calls it or sends it a
	/// message.
	/// </summary>
	public virtual void FingerOver () {
		GetComponent<GUITexture>().texture = texturaover;
	}
	
	public virtual void FingerExit () {
		GetComponent<GUITexture>().texture = textura;
	}
	
	public virtual void OnMouseDown () {
	}
	
	public virtual void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
			PlayerPrefs.SetInt("Status Start",0);
	}
	
	public virtual void Main () {
	}
}
