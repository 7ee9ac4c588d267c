/*
 * On each physics step, pins the rigidbody to z = 0 and zeroes the z component of its rotation
 * quaternion.
 */
using UnityEngine;

public class zlock : MonoBehaviour {

	public void FixedUpdate () {
		GetComponent<Rigidbody>().position=new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, 0);
		Quaternion rotation=GetComponent<Rigidbody>().rotation;
		rotation.z=0;
		GetComponent<Rigidbody>().rotation=rotation;
	}
}
