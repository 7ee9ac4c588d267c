/*
 * Each frame, unless paused, walks every Transform under this object and queues animation
 * sequences. In the scene named main it plays a fixed run of clips on the five mini-mon animation
 * children. In any scene not named 0 it plays a shorter run on a child named BadDragon. The single
 * resetAnimation value is shared by all matched children: 0 starts a sequence, 2 blocks a new one,
 * and 1 allows a restart.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class animateObject : MonoBehaviour
{
	private float savedTime;

	private float startTime;

	private bool pauseAnimation;

	private int resetAnimation;

	private object animationNameToCheckReset;

	public virtual void Awake()
	{
		this.startTime = Time.time;
		this.savedTime = Time.time;
		this.pauseAnimation = false;
	}

	public virtual void Update()
	{
		if (!this.pauseAnimation)
		{
			Component[] componentsInChildren = base.GetComponentsInChildren(typeof(Transform));
			foreach (Transform component in componentsInChildren)
			{
				if (Application.loadedLevelName == "main")
				{
					if (component.name == "mini-mon_1_animations" || component.name == "mini-mon_2_animations" || component.name == "mini-mon_3_animations" || component.name == "mini-mon_4_animations" || component.name == "mini-mon_5_animations")
					{
						// Starts the sequence when resetAnimation is 0, or when it is 1 and
						// idle_01, the last queued clip, is playing. Setting it to 2 stops a
						// re-queue each frame until run_02 starts and sets it to 1.
						if (component.GetComponent<Animation>().IsPlaying("idle_01") && this.resetAnimation == 1 || this.resetAnimation == 0)
						{
							this.resetAnimation = 2;
							component.GetComponent<Animation>().CrossFade("walk_01", 0.2f);
							component.GetComponent<Animation>().PlayQueued("run_02");
							component.GetComponent<Animation>().PlayQueued("run_03");
							component.GetComponent<Animation>().PlayQueued("jump_03");
							component.GetComponent<Animation>().PlayQueued("death_02");
							component.GetComponent<Animation>().PlayQueued("up_02");
							component.GetComponent<Animation>().PlayQueued("action_04");
							component.GetComponent<Animation>().PlayQueued("idle_01");
						}
						if (component.GetComponent<Animation>().IsPlaying("run_02"))
						{
							this.resetAnimation = 1;
						}
					}
				}
				else if (Application.loadedLevelName != "0" && component.name == "BadDragon")
				{
					if (component.GetComponent<Animation>().IsPlaying("KickingFloorWithFoot") && this.resetAnimation == 1 || this.resetAnimation == 0)
					{
						this.resetAnimation = 2;
						component.GetComponent<Animation>().CrossFade("LookingAround", 0.2f);
						// animationNameToCheckReset is overwritten after each queue call, so it
						// ends as KickingBoxWithFoot. resetAnimation turns to 1 once that clip
						// plays.
						this.animationNameToCheckReset = "LookingAround";
						component.GetComponent<Animation>().PlayQueued("HittingWalls");
						this.animationNameToCheckReset = "HittingWalls";
						component.GetComponent<Animation>().PlayQueued("KickingBoxWithFoot");
						this.animationNameToCheckReset = "KickingBoxWithFoot";
						component.GetComponent<Animation>().PlayQueued("KickingFloorWithFoot");
					}
					if (component.GetComponent<Animation>().IsPlaying(this.animationNameToCheckReset.ToString()))
					{
						this.resetAnimation = 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Coroutine that crossfades t to anim over 1.9 seconds after a random wait of 0 to 6 seconds.
	/// </summary>
	public virtual IEnumerator playRandomAnimation(Transform t, string anim)
	{
		yield return new WaitForSeconds(UnityEngine.Random.value * 6);
		t.GetComponent<Animation>().CrossFade(anim, 1.9f);
	}

	/// <summary>
	/// Coroutine that clears pauseAnimation after tt seconds, so Update resumes the sequences.
	/// </summary>
	public virtual IEnumerator waitForMe(float tt)
	{
		yield return new WaitForSeconds(tt);
		this.pauseAnimation = false;
	}

	public virtual void Main()
	{
	}
}
