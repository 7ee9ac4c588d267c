using UnityEngine;

/// <summary>
/// Picks one of three fonts by screen size and tints the label.
/// </summary>
public class gui : MonoBehaviour {

	public int fontSize=12;
	public Color fontColor=Color.white;
	public Font smallFont;
	public Font mediumFont;//средне
	public Font largeFont;//крупно
	
	public void Start () {
		float ww=Screen.width;//установка в константу ширины экрана
		float hh=Screen.height;
		//3 размера шрифта(при необходимости добавить еще)
		if(ww<800 || hh<400) {gameObject.GetComponent<GUIText>().font=smallFont;}
		else if(ww<1050 || hh<650){gameObject.GetComponent<GUIText>().font=mediumFont;}
		else {gameObject.GetComponent<GUIText>().font=largeFont;}
		gameObject.GetComponent<GUIText>().material.color=fontColor;
	}
}
