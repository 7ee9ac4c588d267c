using UnityEngine;

namespace JalbeNor{
/// <summary>
/// The quit box that QuitButtonController opens: Quit leaves the game, Cancel hides the box again.
/// </summary>
public class quitMenu : MonoBehaviour {

	public bool quitActive;

	void OnGUI(){
		if(!quitActive) return;
		if(GUI.Button(new Rect(Screen.width/2-210, Screen.height/2-50, 200, 100), "Quit")){
			Application.Quit();
		}
		if(GUI.Button(new Rect(Screen.width/2+10, Screen.height/2-50, 200, 100), "Cancel")){
			quitActive=false;
			gameObject.SetActive(false);
		}
	}
}
}//end namespace
