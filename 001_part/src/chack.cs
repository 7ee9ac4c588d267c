/*
 * When enabled, flattens this piece and every child of the Container object onto z 0. It removes
 * this piece if any same-tagged child lies close enough to touch it. Each match enables that
 * neighbour's chack so its Start runs the same search, and spawns particles tinted with this
 * piece's colour plus an optional explosion. On the first match only, it adds to
 * clickdetecting.destroyed and, unless timeScale is 0, starts the score coroutine on the main
 * camera.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class chack : MonoBehaviour
{
	public GameObject particle;

	public GameObject explosion;

	private bool count;

	public float objectDistance;

	public chack()
	{
		this.count = true;
		this.objectDistance = 0.8f;
	}

	public virtual void Start()
	{
		int width = Screen.width;
		int height = Screen.height;
		// Integer division, so 1920x1080 gives 1. A portrait screen is taken as 1, as a ratio of 0
		// would make the threshold 0 and match no neighbour.
		int ratio = Math.Max(1, width / height);
		GameObject container = GameObject.Find("Container");
		base.GetComponent<Rigidbody>().position = new Vector3(base.GetComponent<Rigidbody>().position.x, base.GetComponent<Rigidbody>().position.y, 0f);
		Vector3 ownPosition = this.transform.position;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(container.transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			Transform child = (Transform)((!(current is Transform)) ? RuntimeServices.Coerce(current, typeof(Transform)) : current);
			UnityRuntimeServices.Update(enumerator, child);
			Vector3 childPosition = child.position;
			childPosition.z = 0f;
			child.position = childPosition;
			ownPosition.z = 0f;
			float sqrMagnitude = (child.position - ownPosition).sqrMagnitude;
			// Squared distances are compared. At ratio 1 a neighbour matches when it is closer
			// than about 0.89 units but not within 0.01, which leaves out this piece itself.
			if (!(sqrMagnitude <= 0.0001f) && !(sqrMagnitude >= this.objectDistance * ratio) && base.gameObject.tag == child.gameObject.tag)
			{
				child.gameObject.GetComponent<chack>().enabled = true;
				UnityRuntimeServices.Update(enumerator, child);
				Color[] colorAnimation = this.particle.GetComponent<ParticleAnimator>().colorAnimation;
				colorAnimation[0] = this.GetComponent<Renderer>().material.color;
				colorAnimation[1] = this.GetComponent<Renderer>().material.color;
				colorAnimation[2] = this.GetComponent<Renderer>().material.color;
				colorAnimation[3] = this.GetComponent<Renderer>().material.color;
				colorAnimation[4] = this.GetComponent<Renderer>().material.color;
				this.particle.GetComponent<ParticleAnimator>().colorAnimation = colorAnimation;
				UnityEngine.Object.Instantiate(this.particle, this.transform.position, this.transform.rotation);
				if (this.explosion)
				{
					UnityEngine.Object.Instantiate(this.explosion, this.transform.position, this.transform.rotation);
				}
				// count keeps several matching neighbours from scoring this piece more than once.
				if (this.count)
				{
					clickdetecting.destroyed++;
					if (Time.timeScale != 0f)
					{
						this.StartCoroutine(Camera.main.GetComponent<clickdetecting>().scoresCalculation());
					}
					this.count = false;
				}
				// Destroy is deferred to the end of the frame, so the loop still checks the
				// remaining children.
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
