/*
 * A trigger zone that ends the level. A "good" object entering it fails the level, while a "bad"
 * one, once reds reaches zero, shows the next-level texture, or the congratulations texture in
 * scene 17, after a delay.
 */
using UnityEngine;
using System.Collections;

public class killer : MonoBehaviour {

	public GUITexture nextlevel;
	public GUITexture congratulations;
	public GUITexture failed;
	public int reds=1;
	
	public IEnumerator OnTriggerEnter(Collider other){
		if(reds>0) reds-=1;
		if(other.gameObject.tag=="bad" && reds==0 && failed.enabled==false){
			// The conditions are checked again after the wait, since a "good" object may have
			// failed the level meanwhile.
			yield return new WaitForSeconds(1.2f);
			if(other.gameObject.tag=="bad" && reds==0 && failed.enabled==false)
			if(Application.loadedLevel!=17){
			nextlevel.enabled=true;
			click.turnOn=false;
			// Saves the scene index minus 2 as progress, but only when it is not below the saved
			// value.
			if(PlayerPrefs.GetInt("killredlevel")+2<=Application.loadedLevel) PlayerPrefs.SetInt("killredlevel",Application.loadedLevel-2);
			}else{//if last level then congratulate
				yield return new WaitForSeconds(1.2f);
				click.turnOn=false;
				PlayerPrefs.SetInt("killredlevel",Application.loadedLevel-2);
				congratulations.enabled=true;
			}
			Destroy(other.gameObject);
		}
		if(other.gameObject.tag=="good"){
			failed.enabled=true;
			congratulations.enabled=false;
			nextlevel.enabled=false;
			click.turnOn=false;
			Destroy(other.gameObject);
		}
	}
}
