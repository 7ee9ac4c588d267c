/*
 * On left-click, casts a 30-unit ray from this camera through the cursor. A hit on a rigidbody
 * collider named pole, not tagged noDestroy, spawns the optional particle at the pole and plays
 * poleSound if SoundsActive is 1 or unset.
 */
using UnityEngine;

public class NewClick : MonoBehaviour
{

	public GameObject particleToHit1;
	public AudioClip poleSound;

	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{ 
	
	
		if (Input.GetButtonDown ("Fire1"))
	
		{ // if left button pressed...

			Ray screenRay = GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if ((Physics.Raycast (screenRay, out hit, 30.0f)) 
			    && hit.rigidbody && hit.collider.name == "pole" && hit.collider.tag != "noDestroy")
			 
			{
			
				if (particleToHit1)
				  Instantiate (particleToHit1, hit.collider.transform.position, hit.collider.transform.rotation);

				if(PlayerPrefs.GetInt("SoundsActive",1)==1)
				{


					GetComponent<AudioSource>().PlayOneShot(poleSound);
				}
				
				
			}
		}
	}
}
