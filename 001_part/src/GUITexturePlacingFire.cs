/*
 * Sizes and places a GUITexture from the screen size once, in Awake. Button sizes and distances
 * are the screen width or height divided by inspector factors, and GUIsF holds the screen's ratio
 * to a 1920x1080 layout. The texture's pixel inset is then set to a third of the way across and
 * up, at 200 by 50 pixels.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITexturePlacingFire : MonoBehaviour
{
	public float guiRatioy;

	public float guiRatiox;

	public float sWidth;

	public float sHeigth;

	public Vector3 GUIsF;

	public GUISkin SKIN;

	public float xfactor;

	public float yfactor;

	public float xposition;

	public float yposition;

	public float xdistance;

	public float ydistance;

	public float xspace;

	public int xdistancefact;

	public int ydistancefact;

	public float buttonxsize;

	public float buttonysize;

	public virtual void Awake()
	{
		this.sWidth = Screen.width;
		this.xposition = this.sWidth / 3;
		this.sHeigth = Screen.height;
		// Both button sizes divide the width, so a 1920 width with xfactor 10 gives a buttonxsize
		// of 192. A factor of 0 gives infinity, not an error.
		this.buttonxsize = this.sWidth / this.xfactor;
		this.buttonysize = this.sWidth / this.yfactor;
		this.xdistance = this.sWidth / this.xdistancefact;
		this.ydistance = this.sHeigth / this.ydistancefact;
		this.guiRatiox = this.sWidth / 1920f;
		this.guiRatioy = this.sHeigth / 1080f;
		this.GUIsF = new Vector3(this.guiRatiox, this.guiRatioy, 1f);
		int insetX = Screen.width / 3;
		int insetY = Screen.height / 3;
		int insetWidth = 200;
		int insetHeight = 50;
		// pixelInset returns a Rect copy, so each field is changed on the copy and then written
		// back.
		Rect rectX = base.GetComponent<GUITexture>().pixelInset;
		rectX.x = insetX;
		base.GetComponent<GUITexture>().pixelInset = rectX;
		Rect rectY = base.GetComponent<GUITexture>().pixelInset;
		rectY.y = insetY;
		base.GetComponent<GUITexture>().pixelInset = rectY;
		Rect rectWidth = base.GetComponent<GUITexture>().pixelInset;
		rectWidth.width = insetWidth;
		base.GetComponent<GUITexture>().pixelInset = rectWidth;
		Rect rectHeight = base.GetComponent<GUITexture>().pixelInset;
		rectHeight.height = insetHeight;
		base.GetComponent<GUITexture>().pixelInset = rectHeight;
	}

	public virtual void Main()
	{
	}
}
