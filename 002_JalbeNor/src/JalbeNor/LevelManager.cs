using UnityEngine;
using System.Collections.Generic;

namespace JalbeNor{
/// <summary>
/// Shows either one page of level groups or the page of one group's levels.
/// </summary>
public class LevelManager : MonoBehaviour {

	public static LevelManager instance;
	public GameObject levelPage;
	public List<GameObject> groupPages;
	/// <summary>
	/// The group page shown, counted from 1.
	/// </summary>
	public int currentPage = 1;
	public int countPages;

	private void Awake(){
		instance = this;
	}
	/// <summary>
	/// True shows the group page at currentPage and hides the others and the level page; false hides
	/// the group pages and shows the level page.
	/// </summary>
	public void EnableGroupShowing(bool show){
		for (int i=0; i<groupPages.Count; i++) {
			groupPages[i].SetActive(show && i==currentPage-1);
		}
		levelPage.SetActive(!show);
	}
}
}//end namespace
