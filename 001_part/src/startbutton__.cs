/*
 * Loads scene 16 when this object's collider is clicked and draws an image credit 50 pixels above
 * the screen's bottom.
 */
using System;
using UnityEngine;

[Serializable]
public class startbutton__ : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Application.LoadLevelAsync(16);
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(10f, Screen.height - 50, Screen.width / 2, 50f), "Images Courtesy NASA/JPL-Caltech");
	}

	public virtual void Main()
	{
	}
}
