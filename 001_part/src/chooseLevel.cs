/*
 * On click, asynchronously loads the scene whose name equals this game object's name.
 */
using UnityEngine;

public class chooseLevel : MonoBehaviour {

	public Texture @lock;
	public int loadlevel;
	private bool zoom;
	public bool testApp; //test application from unity only

	public void OnMouseDown () {
		if(!testApp){
			// A renderer showing the lock texture blocks loading, and testApp skips this check.
			if(GetComponent<Renderer>().material.mainTexture!=@lock) Application.LoadLevelAsync(this.name);
		}else{
			Application.LoadLevelAsync(this.name);
		}
	}
}
