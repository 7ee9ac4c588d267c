/*
 * Plays a collision sound whose volume steps down on successive hits: 0.7, then 0.4, then 0.2. It
 * returns to 0.7 only when the static volumeUp flag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class ballsound : MonoBehaviour
{
	public AudioClip collisionSound;

	private byte play;

	[NonSerialized]
	public static bool volumeUp = false;

	public virtual void Start()
	{
		ballsound.volumeUp = false;
	}

	public virtual void OnCollisionEnter()
	{
		if (ballsound.volumeUp)
		{
			this.play = 0;
		}
		base.GetComponent<AudioSource>().clip = this.collisionSound;
		if (this.play == 1)
		{
			base.GetComponent<AudioSource>().volume = 0.4f;
		}
		else if (this.play == 2)
		{
			base.GetComponent<AudioSource>().volume = 0.2f;
		}
		else if (this.play == 0)
		{
			base.GetComponent<AudioSource>().volume = 0.7f;
		}
		else
		{
			this.play = 5;
		}
		// play advances only while the source is silent. Past 2 it becomes 5, and the volume stays
		// at 0.2.
		if (!base.GetComponent<AudioSource>().isPlaying && this.play <= 2)
		{
			this.play++;
		}
		base.GetComponent<AudioSource>().Play();
	}

	public virtual void Main()
	{
	}
}
