using UnityEngine;

/// <summary>
/// Turns the first touch into an OnMouseDown message on whatever the ray hits.
/// </summary>
public class onMouseDown : MonoBehaviour {
	
	public float saveTime;
	
	public void Update () {
		// Ignores taps within 0.05 s of the last handled one.
		if(Time.time>saveTime+0.05f){
		RaycastHit hit = new RaycastHit(); //raycast to detect objects
		if(Input.touchCount>=1){
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				var ray = GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
				if(Physics.Raycast(ray,out hit))
				{
					hit.transform.gameObject.SendMessage("OnMouseDown"); //send message on screen tap
					saveTime=Time.time;
				}
			  }
		}
	}
}
}
//this script is used for touches
