/*
 * Loads scene 2 when this object's collider is clicked and draws an image credit along the
 * bottom-left of the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class startbutton : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Application.LoadLevelAsync(2);
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(10f, Screen.height - 50, Screen.width / 2, 80f), "Images Courtesy NASA/JPL-Caltech");
	}

	public virtual void Main()
	{
	}
}
