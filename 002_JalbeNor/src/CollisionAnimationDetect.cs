/*
 * Swaps the child animation of a box object between a looking-around clip and a falling clip by
 * tracking how it drifts from its resting spot. Update accumulates a timer and acts only during
 * seconds whose floor is a multiple of two (three when the name contains "good"), and only for
 * names containing "bad". Each such frame ends by saving the position as lastPos for the next
 * comparison.
 */
using UnityEngine;

public class CollisionAnimationDetect : MonoBehaviour {


	Vector3 startPos;
	Vector3 lastPos;
	Quaternion startRot;
	Vector3 startEulerAngles;
	float reactionTime;
	float roundedRT;
	bool boxIsMoving;
	public bool activeOnThisObjct;
	// Use this for initialization
	void Start () {
		startPos=transform.position;
		startRot=transform.rotation;
		startEulerAngles=transform.localRotation.eulerAngles;
		lastPos=transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		reactionTime+=Time.deltaTime;
		roundedRT=Mathf.Floor(reactionTime);
		// At 4.7s the floor is 4 and 4%2 is 0, so every frame of that second runs the check.
		float modno=roundedRT%2;

		if(gameObject.name.Contains("good"))
		{
			modno=roundedRT%3;
		}

		if(modno==0 && gameObject.name.Contains("bad"))
		{	
			bool lookingAround=false;
			if(reactionTime>2)

			{
				if(startPos.x+0.2f>transform.position.x &&
						startPos.x-0.2f<transform.position.x &&
						startPos.y+0.2f>transform.position.y &&
						startPos.y-0.5f<transform.position.y)

				{
					// If the object has not moved since the last check, it has settled, so its
					// rotation resets and startPos is re-anchored.
					if(lastPos==transform.position ){

						transform.rotation=startRot;
						startPos=transform.position;
						
						Transform [] allChildren = GetComponentsInChildren<Transform>();

						foreach (Transform child in allChildren) {
							if(child.name ==	"Monster_animations01" && !child.GetComponent<Animation>().IsPlaying("LookingAround"))
							{
								child.GetComponent<Animation>().CrossFade("LookingAround",0.2f);
							}else
							if(child.name ==	"Good_Guy_anim" && !child.GetComponent<Animation>().IsPlaying("LookingAround"))
							{
								child.GetComponent<Animation>().CrossFade("LookingAround",0.2f);
							}
								
						}
						lookingAround=true;
					}
				}
				


			}

			if(!lookingAround){
			
				// Falling plays only after the object has left the start and while it is still
				// moving.
				if(startPos!=transform.position && lastPos!=transform.position )
				{
					Transform [] allChildren = GetComponentsInChildren<Transform>();
					
					foreach (Transform child in allChildren) {
						if(child.name ==	"Monster_animations01" && !child.GetComponent<Animation>().IsPlaying("UnbalancedBoxFalling"))
						{
							child.GetComponent<Animation>().CrossFade("UnbalancedBoxFalling",0.2f);
						}else
						if(child.name ==	"Good_Guy_anim" && !child.GetComponent<Animation>().IsPlaying("UnbalanceBoxFalling"))
						{
							child.GetComponent<Animation>().CrossFade("UnbalanceBoxFalling",0.2f);
						}
					}

				}
			}
			lastPos=transform.position;
		}
	}
	

}
