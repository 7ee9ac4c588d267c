/*
 * Handles taps on falling objects and keeps the score in a GUIText as "points/target". Start picks
 * the target for the loaded scene. Update raycasts each Fire1 press, picks a feedback colour from
 * the hit object's name, calls its chack component and then reads the static destroyed count. A
 * count of zero or less costs 50 points. Otherwise a random win sound plays, and after a short
 * delay scoresCalculation awards points by count, applies a combo multiplier for repeated equal
 * counts and resets destroyed to 0.
 */
using UnityEngine;
using System.Collections;

public class clickdetecting : MonoBehaviour {

	/// <summary>
	/// Shared count read after each hit: zero or less is treated as a wrong touch, and
	/// scoresCalculation clears it.
	/// </summary>
	public static int destroyed;
	public Material score10;
	public Material score30;
	public Material score50;
	public Material score100;
	public Material score150;
	public Material score200;
	public Material score250;
	public Material score300;
	public Material score500;
	public GameObject scoreParticle;
	public Material score2x;
	public Material score3x;
	public Material score4x;
	public Material score5x;
	public GameObject scoreParticleX;
	public GUIText scoreText;
	/// <summary>
	/// Parsed from scoreText at each hit, because the text, not this field, holds the running
	/// total.
	/// </summary>
	public int counterScore;
	/// <summary>
	/// Target shown after the slash; Start overwrites it for scene indexes 1 to 15, and other
	/// scenes keep the Inspector value.
	/// </summary>
	public int maxLevelScore;
	public AudioClip crackSound;
	public AudioClip wrongSound;
	public AudioClip winSound;
	public AudioClip winSound1;
	public AudioClip winSound2;
	public AudioClip winSound3;
	public AudioClip winSound4;
	public AudioClip winSound5;
	public AudioClip winSound6;
	public AudioClip winSound7;
	private AudioClip comboSound;
	public AudioClip comboSound3;
	public AudioClip comboSound4;
	public AudioClip comboSound5;
	public AudioClip comboSound6;
	public AudioClip comboSound7;
	public AudioClip comboSound8;
	public AudioClip comboSound10;
	/// <summary>
	/// Count from the previous scoring hit; an equal count above 2 on the next hit continues a
	/// combo.
	/// </summary>
	private int lastClickQuantity;
	/// <summary>
	/// Combo multiplier starting at 1; each repeated count raises it, and any other count sets it
	/// back to 1.
	/// </summary>
	private int lastClickCount=1;
	/// <summary>
	/// Tint for score particles, kept from the previous hit when the object's name matches none of
	/// the five listed.
	/// </summary>
	private Color color;
	private Vector3 hitPosition;

	public void Start () {
		//challenge amount
		if(Application.loadedLevel==1) maxLevelScore=1000;
		else if(Application.loadedLevel==2) maxLevelScore=1500;
		else if(Application.loadedLevel==3) maxLevelScore=1500;
		else if(Application.loadedLevel==4) maxLevelScore=1500;
		else if(Application.loadedLevel==5) maxLevelScore=1500;
		else if(Application.loadedLevel==6) maxLevelScore=1500;
		else if(Application.loadedLevel==7) maxLevelScore=1500;
		else if(Application.loadedLevel==8) maxLevelScore=2000;
		else if(Application.loadedLevel==9) maxLevelScore=2000;
		else if(Application.loadedLevel==10) maxLevelScore=2000;
		else if(Application.loadedLevel==11) maxLevelScore=2000;
		else if(Application.loadedLevel==12) maxLevelScore=2000;
		else if(Application.loadedLevel==13) maxLevelScore=2000;
		else if(Application.loadedLevel==14) maxLevelScore=3000;
		else if(Application.loadedLevel==15) maxLevelScore=20000;
		// The text must keep the "points/target" form, since Update parses the part before the
		// slash.
		scoreText.text=string.Empty + 0 + "/" + maxLevelScore;
		
			}
	
	public void Update () {
	if(Input.GetKeyUp(KeyCode.Escape)) Application.LoadLevelAsync(16);
	if(Input.GetButtonDown("Fire1"))
		{ 
		Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		RaycastHit hit=new RaycastHit();
		// Only colliders within 30 units that have an attached rigidbody count as hits.
		if (Physics.Raycast(ray, out hit, 30))
			if(hit.rigidbody)
			{ 
				// Kept in a field because scoresCalculation spawns its particles here after a
				// delay.
				hitPosition=hit.collider.transform.position; //position of object
				//set color by name of object
				if(hit.collider.name=="yellow(Clone)") color=Color.white;
				else if(hit.collider.name=="red(Clone)") color=Color.red;
				else if(hit.collider.name=="blue(Clone)") color=Color.blue;
				else if(hit.collider.name=="green(Clone)") color=Color.green;
				else if(hit.collider.name=="orange(Clone)") color=new Color(1,0.6f,0);
				// destroyed is only read after this call returns.
				hit.collider.gameObject.GetComponent<chack>().Start();
		// The sound plays only when the SoundsActive preference is 1, which is also its default
		// when unset.
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
			{
		GetComponent<AudioSource>().PlayOneShot(crackSound);
			}
			// Takes the digits before the slash, so "120/1500" gives counterScore 120.
			counterScore=int.Parse(scoreText.GetComponent<GUIText>().text.Substring(0,scoreText.GetComponent<GUIText>().text.IndexOf("/")));
			// Wrong touch: a 10-point particle, the object's "Wrong touch" child effect, a sound
			// and a 50-point penalty.
			if(destroyed<=0)
			{ 
				GameObject cloneScore10 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
				cloneScore10.GetComponent<Renderer>().material=score10; //set texture "10 рапсов"
				cloneScore10.GetComponent<Renderer>().material.color=color;
				//activate the particle "wrong touch"
				foreach(Transform child in hit.collider.gameObject.transform){
					if(child.name=="Wrong touch"){
						child.gameObject.SetActive(true);
						// The child is hidden again once its particle system's duration has
						// passed.
						StartCoroutine(StopAnimation(child.gameObject,child.gameObject.GetComponent<ParticleSystem>().duration));
					}
				}
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
			{
		GetComponent<AudioSource>().PlayOneShot(wrongSound);
			}
				// The score never drops below zero: 30 becomes 0, while 80 becomes 30.
				if(counterScore >=50) scoreText.text=string.Empty + (counterScore-50) + "/" + maxLevelScore;
				else scoreText.text="0/" + maxLevelScore;
			}else{
				// One draw picks the clip: a value below 0.13 plays winSound, and 0.3, for
				// example, falls in winSound2's range.
				float random=Random.value;
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
			{		
				if(random >=0.13f && random <0.25f){ //random sounds for winning
					GetComponent<AudioSource>().PlayOneShot(winSound1);
				}else if(random>=0.25f && random<0.37f){
					GetComponent<AudioSource>().PlayOneShot(winSound2);
				}else if(random>=0.37f && random<0.5f){
					GetComponent<AudioSource>().PlayOneShot(winSound3);
				}else if(random>=0.5f && random<0.61f){
					GetComponent<AudioSource>().PlayOneShot(winSound4);
				}else if(random>=0.61f && random<0.74f){
					GetComponent<AudioSource>().PlayOneShot(winSound5);
				}else if(random>=0.74f && random<0.86f){
					GetComponent<AudioSource>().PlayOneShot(winSound6);
				}else if(random >=0.86f){
					GetComponent<AudioSource>().PlayOneShot(winSound7);
				}else{
					GetComponent<AudioSource>().PlayOneShot(winSound);
				}
			}
				// Points come from the coroutine, not from here, so the score changes 0.2 seconds
				// after the tap.
				StartCoroutine(scoresCalculation());
			}
			}
		}
	}

/// <summary>
/// Turns the destroyed count into points: 3 gives 30, 4 gives 50, 5 gives 100, 6 and 7 give 150, 8
/// and 9 give 300, and 10 or more give 500, while 1 or 2 give nothing.
/// </summary>
public IEnumerator scoresCalculation () {
	int scorePoints=0;
	// counterScore and hitPosition are fields, so a tap during this wait replaces them before they
	// are used.
	yield return new WaitForSeconds(0.2f); //creation delay
	if(destroyed==3) { //destroyed 3
		GameObject cloneScore1 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
		cloneScore1.GetComponent<Renderer>().material=score30; //set texture "30 рапсов"
		cloneScore1.GetComponent<Renderer>().material.color=color;
		scorePoints=30;
		// The text is rebuilt from counterScore plus this award, not added to the text currently
		// shown.
		scoreText.text=string.Empty + (counterScore + scorePoints) + "/" + maxLevelScore;
		comboSound=comboSound3;
	}else if(destroyed==4) {
		GameObject cloneScore2 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
		cloneScore2.GetComponent<Renderer>().material=score50; //set texture "50 рапсов"
		cloneScore2.GetComponent<Renderer>().material.color=color;
		scorePoints=50;
		scoreText.text=string.Empty + (counterScore + scorePoints) + "/" + maxLevelScore;
		comboSound=comboSound4;
	}else if(destroyed==5) {
		GameObject cloneScore3 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
		cloneScore3.GetComponent<Renderer>().material=score100; //set texture "100 рапсов"
		cloneScore3.GetComponent<Renderer>().material.color=color;
		scorePoints=100;
		scoreText.text=string.Empty + (counterScore + scorePoints) + "/" + maxLevelScore;
		comboSound=comboSound5;
	}else if(destroyed==6) {
		GameObject cloneScore4 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
		cloneScore4.GetComponent<Renderer>().material=score150; //set texture "150 рапсов"
		cloneScore4.GetComponent<Renderer>().material.color=color;
		scorePoints=150;
		scoreText.text=string.Empty + (counterScore + scorePoints) + "/" + maxLevelScore;
		comboSound=comboSound6;
	}else if(destroyed==7) {
		GameObject cloneScore5 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
		cloneScore5.GetComponent<Renderer>().material=score150; //set texture "150 рапсов"
		cloneScore5.GetComponent<Renderer>().material.color=color;
		scorePoints=150;
		scoreText.text=string.Empty + (counterScore + scorePoints) + "/" + maxLevelScore;
		comboSound=comboSound7;
	}else if(destroyed==8 || destroyed==9) {
		GameObject cloneScore6 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
		cloneScore6.GetComponent<Renderer>().material=score300; //set texture "300 рапсов"
		cloneScore6.GetComponent<Renderer>().material.color=color;
		scorePoints=300;
		scoreText.text=string.Empty + (counterScore + scorePoints) + "/" + maxLevelScore;
		comboSound=comboSound8;
	}else if(destroyed>=10) {
		GameObject cloneScore7 = Instantiate(scoreParticle,hitPosition-new Vector3(0,0,0.3f), Quaternion.identity);
		cloneScore7.GetComponent<Renderer>().material=score500; //set texture "500 рапсов"
		cloneScore7.GetComponent<Renderer>().material.color=color;
		scorePoints=500;
		scoreText.text=string.Empty + (counterScore + scorePoints) + "/" + maxLevelScore;
		comboSound=comboSound10;
	}
	if(destroyed>0)
	{
		if(lastClickQuantity==destroyed && destroyed>2) //combo boom
		{ 
			lastClickCount+=1;
			if(lastClickCount>1) //combo from 2(x2)
			{ 
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
			{
				GetComponent<AudioSource>().PlayOneShot(comboSound); //sound for combo destroyed
			}
				GameObject cloneScore0 = Instantiate(scoreParticleX,hitPosition-new Vector3(0.5f,0,0.3f), Quaternion.identity);
				if(lastClickCount==2) cloneScore0.GetComponent<Renderer>().material=score2x; //set texture "x2"
				if(lastClickCount==3) cloneScore0.GetComponent<Renderer>().material=score3x; //set texture "x3"
				if(lastClickCount==4) cloneScore0.GetComponent<Renderer>().material=score4x; //set texture "x4"
				// From x5 on, the material stays the same while the multiplier keeps growing.
				if(lastClickCount>=5) cloneScore0.GetComponent<Renderer>().material=score5x; //set texture "x5"
				cloneScore0.GetComponent<Renderer>().material.color=Color.yellow; //set X color
				// Replaces the base award with scorePoints times the multiplier: a second hit of 4
				// in a row shows counterScore plus 100.
				scoreText.text=string.Empty + (counterScore + (scorePoints*lastClickCount)) + "/" + maxLevelScore; //additional score by combo
			}
		}else{
			// A different count, or a count of 1 or 2, ends the combo.
			lastClickCount=1;
		}
		lastClickQuantity=destroyed;
	}
	// Cleared even when the count earned no points, so the next tap starts from zero.
	destroyed=0;
}

/// <summary>
/// Waits the given seconds, then deactivates the object.
/// </summary>
public IEnumerator StopAnimation(GameObject child,float duration){
	yield return new WaitForSeconds(duration);
	child.SetActive(false);
}
}
