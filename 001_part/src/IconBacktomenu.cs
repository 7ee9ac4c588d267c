/*
 * Draws a back-to-menu image button near the top right and loads scene 16 when it is clicked.
 * Awake works out GUIsF from the screen width against 1920 and uses it for both axes. OnGUI places
 * and scales the button with it.
 */
using System;
using UnityEngine;

[Serializable]
public class IconBacktomenu : MonoBehaviour
{
	public Touch touch;

	public float guiRatioy;

	public float guiRatiox;

	public float sWidth;

	public float sHeigth;

	public float sheight;

	public Vector3 GUIsF;

	private float guiRatio;

	private float halfwidth;

	private float halfheigth;

	public float Panelsizex;

	public float Panelsizey;

	public float Panelpositionx;

	public float Panelpositiony;

	private float panelsizex;

	private float panelsizey;

	private float panelpositionx;

	private float panelpositiony;

	public GUISkin guiSkin;

	public Texture2D backtomenuTexture;

	public virtual void Awake()
	{
		this.sWidth = Screen.width;
		// The division is integer, so a width of 1366 gives 673.
		this.halfwidth = Screen.width / 2 - 10;
		this.halfheigth = Screen.height / 4;
		this.guiRatio = this.sWidth / 1920f;
		this.GUIsF = new Vector3(this.guiRatio, this.guiRatio, 1f);
		// Gives two thirds of the width, because the float multiply follows the float division;
		// 1366 gives about 910.7.
		this.Panelsizex = this.sWidth / 3 * 2f;
		this.Panelsizey = Screen.height / 4;
		this.sHeigth = Screen.height;
	}

	public virtual void Start()
	{
	}

	public virtual void OnGUI()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("MainCamera");
		this.sWidth = Screen.width;
		this.halfwidth = Screen.width / 2 - 10;
		this.halfheigth = Screen.height / 4;
		this.guiRatio = this.sWidth / 1920f;
		this.sheight = Screen.height;
		// The scale comes from GUIsF as set in Awake, while halfwidth is recomputed each frame. At
		// 1280 by 720 the button is about 676 by 81 pixels, at x 697 and y 33.
		if (GUI.Button(new Rect(this.halfwidth + 100f * this.GUIsF.x, 50f * this.GUIsF.y, 1014f * this.GUIsF.x, 122f * this.GUIsF.y), this.backtomenuTexture, this.guiSkin.button))
		{
			Application.LoadLevel(16);
		}
	}

	public virtual void Main()
	{
	}
}
