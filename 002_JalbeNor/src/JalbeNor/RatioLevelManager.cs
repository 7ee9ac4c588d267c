using UnityEngine;

namespace JalbeNor{
/// <summary>
/// Holds the screen height that label font sizes are given for.
/// </summary>
public class RatioLevelManager : MonoBehaviour {

	public static RatioLevelManager instance;
	public int HEIGHT = 1080;

	private void Awake(){
		instance = this;
	}
}
}//end namespace
