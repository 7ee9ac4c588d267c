/*
 * Styles a GUIText in scenes below index 6 and destroys it in later ones. It sets the colour,
 * picks font size 15, 50 or 70 by screen width, and shows the scene name on LevelText.
 */
using UnityEngine;

public class guitextcolor : MonoBehaviour {
	
	public Color color;
	
	public void Start () {
		if(Application.loadedLevel>=6) Destroy(gameObject);
		GetComponent<GUIText>().material.color=color;
		if(Screen.width<800) GetComponent<GUIText>().fontSize=15; 
		else if(Screen.width>=800 && Screen.width<1000) GetComponent<GUIText>().fontSize=50; 
		else GetComponent<GUIText>().fontSize=70;
		if(gameObject.name=="LevelText") GetComponent<GUIText>().text=Application.loadedLevelName; //set level
	}
}
