/*
 * Handles the Escape key across scenes through one persistent instance. In the ad scenes it quits
 * the app; anywhere else it waits half a second and then navigates back, depending on which named
 * objects exist. Awake removes duplicates, Start keeps the survivor alive and records the scene
 * layout, and Update watches for the key release. myloadLevel chooses between opening the quit
 * menu, resetting the level manager view and loading another scene, using GameObject.Find for
 * active objects and Resources.FindObjectsOfTypeAll for inactive ones too.
 */
using UnityEngine;
using System.Collections;

namespace JalbeNor{
public class QuitButtonController : MonoBehaviour {
	public bool printDebug;
	public int setToFront = -20000000;
	bool dieApp;
	public bool isScenesGame;
	public int nextLevel;
	/// <summary>
	/// 1 when the game keeps the entry page and the level manager in one scene. It is set once in
	/// Start from the scene that was loaded then.
	/// </summary>
	private int sceneGameWithEntryManagerInSameScene;
	private bool escapeClicked;

	public string sceneName="Entry_Page";
	public string activatePrefabInScene="ENTRY_PAGE";
	void Awake()
	{
		//If ANOTHER_QUITBUTTON ARE FOUND - AUTODESTROY THIS ONE!
		var objs = FindObjectsOfType(GetType());
		// The count includes this instance, so any earlier copy causes the new one to destroy
		// itself.
		if (objs.Length >= 2) Destroy(gameObject);
		
	}
	void Start(){
		
		//Set this object as DONTDESTROY
		DontDestroyOnLoad (this.gameObject);

		if (isScenesGame) {
			// Only checked when isScenesGame is set; otherwise the value stays 0.
			if (Application.loadedLevelName == "Entry_Page and Level_Manager") {
				sceneGameWithEntryManagerInSameScene = 1;
			} else {
				sceneGameWithEntryManagerInSameScene = 0;
			}
				}
		PlayerPrefs.SetInt ("FromEnrty", 0);
	}
	
	void Update () {
		escapeClicked = false;
		// The object destroys itself in the Entry_Page scene, so a fresh instance is expected
		// there.
		if(Application.loadedLevelName=="Entry_Page"){
			Destroy(this.gameObject);
		}
		// The frame returns early unless Escape was released this frame. Acting on release means a
		// held key triggers only once.
		if (Input.GetKeyUp(KeyCode.Escape) ) {
			escapeClicked=true;
		} else {
			return;
		}
		if (escapeClicked) {
			if(printDebug)Debug.Log("Update() escape");
			
			// In the ad scenes Escape quits the app instead of navigating.
			if(Application.loadedLevelName=="PrePostAd" || Application.loadedLevelName=="PreAd" || Application.loadedLevelName=="PreAdPostAd" ){
				StartCoroutine(QuitWait());
			}else{
				if(printDebug)Debug.Log("Update() myloadLevel");
				StartCoroutine(WaitMe());

			}
		}
	}


	private IEnumerator WaitMe()
	{
		// The half-second delay comes before the navigation runs.
		yield return new WaitForSeconds(0.5f);
		myloadLevel();
	}
	
	void OnApplicationPause(bool isPaused){
		if(printDebug)Debug.Log("OnApplicationPause");
		
	}
	
	private IEnumerator QuitWait() {
		if(printDebug)Debug.Log("QuitWait()");
		// dieApp keeps repeated Escape presses from starting more than one quit.
		if( !dieApp){
			dieApp=true;
			
			// The loop waits exactly one frame before quitting.
			for(int ii   =  0 ; ii < 1 ; ii++){
				yield return null;
			}	  
			Application.Quit();
		}
	}
	void OnApplicationQuit(){
		if(printDebug)Debug.Log("OnApplicationQuit()");
		
		
	}
	
	
	void myloadLevel(){
		//CHECK IF IT IS SCENES GAME, THEN THERE IS ONLY TEH NEED TO LOAD LEVEL 0 or 1, BUT CAREFUL: LEVEL_MANAGE_TOOL CAN HAVE POSITION FROM ENTRAY or LEVELMANAGER
			if(!isScenesGame || (isScenesGame && (GameObject.Find ("ENTRY_PAGE_TOOL") && GameObject.Find ("LEVEL_MANAGER_TOOL")) || sceneGameWithEntryManagerInSameScene==1)){
		
		if(printDebug)Debug.Log("t0");
				// Entry page is showing: opens every object named Quit Menu or Quit Menu Test,
				// including inactive ones, and sets FromEnrty to 1.
				if((GameObject.Find("ENTRY_PAGE_PORTRAIT") || GameObject.Find ("ENTRY_PAGE_LANDSCAPE")) && (GameObject.Find ("ENTRY_PAGE_TOOL") && (!GameObject.Find("LEVEL_MANAGER_TOOL") || GameObject.Find ("LEVEL_MANAGER_TOOL")))){
			if(printDebug)Debug.Log("ENTRY_PAGE found");
			foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[]) {
					if("Quit Menu" ==go.name || "Quit Menu Test"==go.name){
						PlayerPrefs.SetInt("FromEnrty",1);
						go.SetActive(true);
						go.GetComponent<quitMenu>().quitActive=true;
					}
			}
		}else if((GameObject.Find ("LEVEL_MANAGER_PORTRAIT") || GameObject.Find ("LEVEL_MANAGER_LANDSCAPE")) && GameObject.Find ("LEVEL_MANAGER_TOOL") && !GameObject.Find("ENTRY_PAGE_PORTRAIT") && !GameObject.Find ("ENTRY_PAGE_LANDSCAPE")){
				// Level manager is showing without the entry page: the code re-enables the entry
				// prefab and works out whether level or group selection is open.
				if(printDebug)Debug.Log("LEVEL_MANAGER/TOOL found");
				if(printDebug){
					if(GameObject.Find ("LEVEL_MANAGER_PORTRAIT")){Debug.Log("1-LEVEL_MANAGER_PORTRAIT");}
					if(GameObject.Find ("LEVEL_MANAGER_LANDSCAPE")){Debug.Log("1-LEVEL_MANAGER_LANDSCAPE");}
					if(GameObject.Find ("LEVEL_MANAGER_TOOL")){Debug.Log("1-LEVEL_MANAGER_TOOL");}
					if(!GameObject.Find ("ENTRY_PAGE_PORTRAIT")){Debug.Log("1-!ENTRY_PAGE_PORTRAIT");}
					if(!GameObject.Find ("ENTRY_PAGE_LANDSCAPE")){Debug.Log("1-!ENTRY_PAGE_LANDSCAPE");}
				}
						bool entryActived=false;
						bool managerFound=false;
						bool inLevels=false;
						bool inGroup=false;
						bool foundManager=false;
						int countNotActiveGroups=0;
					
					// Inactive objects are searched as well, so the entry prefab can be switched
					// back on. Objects named activatePrefabInScene plus _LANDSCAPE, _PORTRAIT or
					// _TOOL are activated.
					foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[]) {
						if(activatePrefabInScene+"_LANDSCAPE"==go.name || activatePrefabInScene+"_PORTRAIT"==go.name || activatePrefabInScene+"_TOOL"==go.name){
							go.SetActive(true);
							entryActived=true;
					}
					
						if(go.name=="LEVEL_MANAGER"){
							managerFound=true;
						}
						// Only the first Level_PAGE found decides the state. foundManager keeps
						// later matches from overriding it: active means level selection, inactive
						// means group selection.
						if(go.name=="Level_PAGE" && go.activeSelf && !foundManager){
							if(printDebug)Debug.Log("---- We are in Levels Selection! -- "+go.activeSelf);
							inLevels=true;
							inGroup=false;
							foundManager=true;
						}
						if(go.name=="Level_PAGE" && !go.activeSelf && !foundManager){
							if(printDebug)Debug.Log("---- We are in Group Selection! -- "+go.activeSelf);
							inLevels=false;
							inGroup=true;
							foundManager=true;
						}
					}
							if(inLevels || inGroup){
						if(printDebug)Debug.Log("---- countNotActiveGroups = "+countNotActiveGroups);
					// From level selection, Escape goes back to page 1 of the group view.
					if(inLevels && !inGroup &&LevelManager.instance.levelPage.activeSelf){
							if(printDebug)Debug.Log("LEVEL_MANAGER found -> activate Levels");
						if(GameObject.Find ("LEVEL_MANAGER_PORTRAIT")){GameObject.Find ("LEVEL_MANAGER_PORTRAIT").SetActive(true);}
						if(GameObject.Find ("LEVEL_MANAGER_LANDSCAPE")){GameObject.Find ("LEVEL_MANAGER_LANDSCAPE").SetActive(true);	}	
						LevelManager.instance.currentPage = 1;
						LevelManager.instance.countPages = LevelManager.instance.groupPages.Count;
						LevelManager.instance.EnableGroupShowing(true);
						// The entry objects became findable once the scan activated them. They are
						// hidden again so the level manager stays in front.
						if(GameObject.Find ("ENTRY_PAGE_PORTRAIT")){GameObject.Find ("ENTRY_PAGE_PORTRAIT").SetActive(false);}
						if(GameObject.Find ("ENTRY_PAGE_LANDSCAPE")){GameObject.Find ("ENTRY_PAGE_LANDSCAPE").SetActive(false);	}	
					}else if(!inLevels && inGroup) {
							// From group selection, Escape hides the level manager and loads
							// sceneName asynchronously.
							if(printDebug)Debug.Log("t0 - LEVEL_MANAGER found -> activate ????");
							if(GameObject.Find ("LEVEL_MANAGER_PORTRAIT")){GameObject.Find ("LEVEL_MANAGER_PORTRAIT").SetActive(false);}
							if(GameObject.Find ("LEVEL_MANAGER_LANDSCAPE")){GameObject.Find ("LEVEL_MANAGER_LANDSCAPE").SetActive(false);	}
							if(printDebug)Debug.Log("t1 - LEVEL_MANAGER found -> load entryPage");
							// If no Level_PAGE was found at all, the branches below also load
							// sceneName.
							Application.LoadLevelAsync(sceneName);
						}else{
							if(printDebug)Debug.Log("t1 - LEVEL_MANAGER found -> activate ???? entry????");
						
						if(printDebug)Debug.Log("t1 - LEVEL_MANAGER found -> load entryPage");
						Application.LoadLevelAsync(sceneName);					

						}
					}else{
						if(printDebug)Debug.Log("t1 - LEVEL_MANAGER found -> load entryPage");
						Application.LoadLevelAsync(sceneName);					
					}
				}else if (!GameObject.Find(activatePrefabInScene+"_LANDSCAPE") && !GameObject.Find (activatePrefabInScene+"_PORTRAIT") && !GameObject.Find ("LEVEL_MANAGER_PORTRAIT") && !GameObject.Find ("LEVEL_MANAGER_LANDSCAPE") && sceneGameWithEntryManagerInSameScene!=1){
			// No entry or level manager objects exist, so the player is in a game. It loads build
			// index 0 if the scene name contains Entry, otherwise index 2.
			if(sceneGameWithEntryManagerInSameScene==1){
				if(printDebug)Debug.Log("1) WE ARE IN GAME!");
					Application.LoadLevel(1);
			}else{
				if(printDebug)Debug.Log("2) WE ARE IN GAME!");
				if(Application.loadedLevelName.Contains("Entry")){if(printDebug)Debug.Log("carica 0");Application.LoadLevel(0);}else{if(printDebug)Debug.Log("carica 2");Application.LoadLevel(2);}
			}
		}else if( GameObject.Find ("LEVEL_MANAGER_PORTRAIT") || GameObject.Find ("LEVEL_MANAGER_LANDSCAPE")){
			// A level manager object is active but no tool object was found. The quit menu opens
			// only when the level page is hidden and the scene name contains Entry_Page.
			if(!LevelManager.instance.levelPage.activeSelf){
				if(printDebug)Debug.Log("if(!LevelManager.instance.levelPage.activeSelf) -> GOTO POSTAD");
				if(Application.loadedLevelName.Contains("Entry_Page")){				
						foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[]) {
								if("Quit Menu" ==go.name || "Quit Menu Test"==go.name){
								PlayerPrefs.SetInt("FromEnrty",1);
								go.SetActive(true);
								go.GetComponent<quitMenu>().quitActive=true;
										}
					}
				}
			}
		}else{
					// In the combined scene it flags HomeButtonPressedInGame and reloads build
					// index 1. Otherwise it resets the level manager to its first group page.
					if(sceneGameWithEntryManagerInSameScene==1){
						PlayerPrefs.SetInt("HomeButtonPressedInGame", 1);
						Application.LoadLevelAsync(1);return;
					}
				if(printDebug)Debug.Log("Position LEVELMANAGER AND SHOW 1. PAGE!");
				LevelManager.instance.currentPage = 1;
				LevelManager.instance.countPages = LevelManager.instance.groupPages.Count ;
				LevelManager.instance.EnableGroupShowing(true);
		}
			}else {
					// A game split into scenes navigates by scene name: game scenes go to
					// Level_Manager, Level_Manager goes to Entry_Page, and the remaining scenes
					// open Quit Menu.
					if(printDebug)Debug.Log("t1");
					if(Application.loadedLevelName=="Level_Manager"){
						if (printDebug)Debug.Log("Scenes Level_Manager -> Entry_Page");
						
						// isLoadingLevel stops a second press from starting another load while one
						// is in progress.
						if(!Application.isLoadingLevel ){
							Application.LoadLevel ("Entry_Page");
						}			
					}else if(Application.loadedLevelName=="Entry_Page"){	
						if (printDebug)Debug.Log("Scenes Entry_Page -> Start QuitMenu");
						if(GameObject.Find ("Quit Menu")){GameObject.Find ("Quit Menu").gameObject.SetActive(true);}
					}else if(Application.loadedLevelName!="Level_Manager" && Application.loadedLevelName!="Entry_Page" && Application.loadedLevelName!="PreAd" && Application.loadedLevelName!="PrePostAd" && Application.loadedLevelName!="PreAdPostAd"){	
						if (printDebug)Debug.Log("Scenes Game -> Start Level_Manager");
						if(!Application.isLoadingLevel ){
							Application.LoadLevel ("Level_Manager");
							
						}			
					}else{
							
						if (printDebug)Debug.Log("All The Rest -> Start QuitMenu");
						if(GameObject.Find ("Quit Menu")){GameObject.Find ("Quit Menu").gameObject.SetActive(true);}						
					}
				}
	}


}
}
