/*
 * Bobs the object vertically around waterEffectY and pins x to waterEffectX. The sine advances 90
 * degrees per real second, which gives a four-second cycle.
 */
using UnityEngine;

public class MoveEffectsUpDown : MonoBehaviour {
	public float  waterEffectY=-2f;
	public float waterEffectX=-1.85f;
	void Update() {
		float delta = (1 + Time.realtimeSinceStartup) * 90f;
		transform.position = new Vector3(waterEffectX,waterEffectY+  waterMovementUpDown*  Mathf.Sin(delta * Mathf.PI / 180),  transform.position.z);
	}

	public float waterMovementUpDown = 0.03f;
	public float waterMovementUpDownInterval=1f;
}
