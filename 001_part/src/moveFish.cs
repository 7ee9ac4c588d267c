/*
 * Makes child objects named Alien blink. Each frame has a 0.2% chance to start a coroutine that
 * shows closedEyes for 0.1 seconds on each Alien in turn, then restores openEyes.
 */
using UnityEngine;
using System.Collections;

public class moveFish : MonoBehaviour {
	
	public Texture openEyes;
	public Texture closedEyes;
	
	public IEnumerator changeTexture(){ //animate eyes
		Component[] transforms=GetComponentsInChildren(typeof(Transform));
		foreach (Transform t in transforms)
		{
			if(t.name=="Alien")
			{ 
				t.GetComponent<Renderer>().material.mainTexture = closedEyes;
				yield return new WaitForSeconds(0.1f);
				t.GetComponent<Renderer>().material.mainTexture = openEyes;
			}
		}
	}
	
	public void Update () {
		if(UnityEngine.Random.value<0.002f){ //when alien blinks
			StartCoroutine(changeTexture());
		}
	}
}
