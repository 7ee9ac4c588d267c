using UnityEngine;

/// <summary>
/// Brings a screen taller than the 1080 lines the GUI is laid out for down to 1080, keeping its
/// aspect ratio; smaller screens keep theirs.
/// </summary>
public class OptimizeScreenResolution : MonoBehaviour {

	public int standardResolutionY=1080;

	public void optimizeScreenResolutionNow () {
		if(Screen.height>standardResolutionY)
			Screen.SetResolution(Screen.width*standardResolutionY/Screen.height, standardResolutionY, true);
	}
}
