/*
 * Returns to scene 16 when Escape is released or the image button is clicked, laying the button
 * out in 1920x1080 units.
 */
using System;
using UnityEngine;

[Serializable]
public class backtomenu : MonoBehaviour
{
	public GUISkin guiSkin;

	public Texture2D backtomenuTexture;

	public float standardResolutionX;

	public float standardResolutionY;

	public backtomenu()
	{
		this.standardResolutionX = 1920f;
		this.standardResolutionY = 1080f;
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevelAsync(16);
		}
	}

	public virtual void OnGUI()
	{
		// Scales the GUI from the 1920x1080 layout to the screen. At 1280x720 the button sits at
		// about 187, 67 and measures 307 by 67.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Screen.width / this.standardResolutionX, Screen.height / this.standardResolutionY, 1f));
		if (GUI.Button(new Rect(280f, 100f, 460f, 100f), this.backtomenuTexture, this.guiSkin.button))
		{
			Application.LoadLevelAsync(16);
		}
	}

	public virtual void Main()
	{
	}
}
