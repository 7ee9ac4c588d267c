/*
 * On start, asynchronously loads the scene named ChooseLevel.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	
	public void Start () {

		Application.LoadLevelAsync("ChooseLevel"); //first level
		
	}
	
}
