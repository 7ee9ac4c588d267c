/*
 * Draws a button that loads the next build index, and sends the Escape key to build index 16.
 */
using UnityEngine;

[System.Serializable]
public class nextlevel : MonoBehaviour {
	public GUISkin guiSkin;
	public Texture2D nextLevelTexture;
	public float standardResolutionX=1920;
	public float standardResolutionY=1080;

	public virtual void Awake () {
	}
	
	public virtual void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevelAsync(16);
	}
	
	public virtual void OnGUI () {
		// Scales GUI coordinates from a 1920 by 1080 layout to the screen. For example, on a 960
		// by 540 screen the button below draws at 360, 395.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width/standardResolutionX, Screen.height/standardResolutionY, 1));
		
		if (GUI.Button(new Rect(720,790,440,300),nextLevelTexture, guiSkin.button ))
			Application.LoadLevelAsync(Application.loadedLevel + 1);
		
	}
	
	public virtual void Main () {
	}
}
