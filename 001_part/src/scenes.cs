using UnityEngine;

[System.Serializable]
public class scenes : MonoBehaviour {
	public Transform[] cube;
	public Texture[] textures;
	public bool debugOn;//set this true to force free up to level freeLevel
	public int freeLevel=15;
	
	public virtual void Start () {
		if(debugOn){
			PlayerPrefs.SetInt("killredlevel", freeLevel);
			Debug.Log("all levels set to free ***********************************************");
		}
		// Find returns null if no object has this exact name, and SendMessage then throws.
		GameObject optimizer=GameObject.Find ("Optimize Screen Resolution");
		optimizer.SendMessage ("optimizeScreenResolutionNow");
		Screen.sleepTimeout=-1; //never let the screen sleep
		
		// Loop is inclusive, so cube and textures need at least saved level plus one entries or
		// indexing throws.
		for (int i=0;i<= PlayerPrefs.GetInt ("killredlevel");i++) {// unlock levels
			cube[i].root.GetComponent<Renderer>().material.mainTexture = textures[i];
		}
	}
	
	public virtual void Main () {
	}
}
