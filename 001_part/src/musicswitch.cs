/*
 * A music toggle button for the object named musicplayer. A click stops or replays that object's
 * AudioSource and swaps the button texture, and hover textures apply only while music is on.
 */
using UnityEngine;

public class musicswitch : MonoBehaviour {

	public Texture2D texture;
	public Texture2D textureover;
	public Texture2D textureoff;
	private bool turnedoff;

	GameObject musicplayer;

	public void Start()
	{
		this.musicplayer = GameObject.Find("musicplayer");
	}

	public void OnMouseOver()
	{
		//do mouse button effect only if not turned off
		if(!turnedoff){
			GetComponent<GUITexture>().texture = textureover;
		}
	}

	public void OnMouseExit()
	{
		if(!turnedoff){
			GetComponent<GUITexture>().texture = texture;
		}
	}

	public void OnMouseDown ()
	{
		// The texture currently shown, not turnedoff, decides which way a click toggles.
		if(GetComponent<GUITexture>().texture != textureoff){
			//turn off
			GetComponent<GUITexture>().texture = textureoff;
			this.musicplayer.GetComponent<AudioSource>().Stop();
			turnedoff=true;
		}else{
			//turn on
			this.musicplayer.GetComponent<AudioSource>().Play();
			turnedoff=false;
			GetComponent<GUITexture>().texture = texture;
		}

	}

}
