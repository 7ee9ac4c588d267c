/*
 * Spawns a random prefab from ballsArray at a random x position at the spawner's height, parents
 * it to the spawner and scales it by the screen's aspect ratio. Update adds up frame time and
 * spawns once the total reaches instantiateSpeed. The timer then restarts from a negative value
 * set per scene, so earlier scenes wait longer between spawns.
 */
using UnityEngine;

public class instantiate : MonoBehaviour {
	
	public Transform[] ballsArray;
	public float instantiateSpeed=0.35f;
	public float randomfloat;
	private float time;
	private float proportion;
	private float ww;
	private float hh;
	
	public float objectPropotion=1.8f;
	public float leftLimitObjects=-1.1f;
	public float rightLimitObjects=1.5f;
	
	public void Start()
	{ //instantiateSpeed initial setting
		// Scenes 11 to 15 shorten the interval, and other scenes keep the Inspector value.
		if(Application.loadedLevel==11) instantiateSpeed=0.33f;
		else if(Application.loadedLevel==12) instantiateSpeed=0.32f;
		else if(Application.loadedLevel==13) instantiateSpeed=0.31f;
		else if(Application.loadedLevel==14) instantiateSpeed=0.3f;
		else if(Application.loadedLevel==15) instantiateSpeed=0.29f;
		ww=Screen.width;
		hh=Screen.height;
		proportion=ww/hh; //2,1.7,1.6,1.46
	}
	
	public void Update () {
		time+=Time.deltaTime;
		if(time>=instantiateSpeed){
			// Raising the ratio to 1.6 also widens the spawn range and enlarges the scale.
			if(!(proportion> 1.5f)){
				proportion=1.6f; //if proportion <1.5 then set proportion 1.6 для того чтобы не показывался сразу первый уровень
			}
			// Rounding a value from -0.4 to Length-0.6 gives every index from 0 to Length-1; with
			// 3 prefabs, 1.7 rounds to 2.
			float r=Mathf.Round(UnityEngine.Random.Range(-0.4f, ballsArray.Length-0.6f)); //random index into ballsArray
			Transform clone = Instantiate(ballsArray[(int)r], new Vector3(UnityEngine.Random.Range(leftLimitObjects*proportion, rightLimitObjects*proportion),transform.position.y, 0), transform.rotation);
			clone.parent=transform;
			clone.Rotate(0,0,0);
			// With the default 1.8 and a ratio of 1.8 the scale is unchanged, while a ratio of 2
			// enlarges it by about 11%.
			clone.GetComponent<Renderer>().transform.localScale=new Vector3(clone.transform.localScale.x*proportion/objectPropotion, clone.transform.localScale.y*proportion/objectPropotion, clone.transform.localScale.z*proportion/objectPropotion);
			// For example, in scene 1 with a speed of 0.35 the next spawn comes 0.55 seconds
			// later.
			if(Application.loadedLevel==1) time=-0.2f;
			else if(Application.loadedLevel==2) time=-0.2f;
			else if(Application.loadedLevel==3) time=-0.2f;
			else if(Application.loadedLevel==4) time=-0.2f;
			else if(Application.loadedLevel==5) time=-0.2f;
			else if(Application.loadedLevel==6) time=-0.1f;
			else if(Application.loadedLevel==7) time=-0.1f;
			else if(Application.loadedLevel==8) time=-0.1f;
			else if(Application.loadedLevel==9) time=-0.1f;
			else if(Application.loadedLevel==10) time=-0.1f;
			else if(Application.loadedLevel==11) time=0;
			else if(Application.loadedLevel==12) time=0;
			else if(Application.loadedLevel==13) time=0;
			else if(Application.loadedLevel==14) time=0;
			else if(Application.loadedLevel==15) time=0;
		}
	}
}
