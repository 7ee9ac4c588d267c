/*
 * Draws screen-space text labels through OnGUI from parallel lists that other code fills through
 * the static instance. Entry i uses labels[i] at world position positions[i]. When its alignment,
 * size or color entry is missing, the defaults are used instead.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JalbeNor{
public class TextLevelManager: MonoBehaviour {

	public static TextLevelManager instance;
	public int fontSize = 100;
	public List<TextAnchor> alignments;
	public List<int> fontSizes;
	public List<Color> colors;
	public GUIStyle style;
	public Color color;
	public List<string> labels;
	public List<Vector2> positions;

	private Vector3 v3;
	private Rect rect = new Rect (0, 0, 0, 0);
	private void Awake(){
		// Any lists set in the inspector are replaced with empty ones, so labels come only from
		// code that runs after Awake.
		instance = this;
		alignments = new List<TextAnchor> ();
		fontSizes = new List<int> ();
		colors = new List<Color> ();
		labels = new List<string> ();
		positions = new List<Vector2> ();
	}
	void OnGUI()
	{
		DrawLabels();
	}
	private void DrawLabels()
	{

		// The number of labels drawn is the shorter length of labels and positions.
		for (int i=0; i<labels.Count && i<positions.Count; i++) {
			v3=Camera.main.WorldToScreenPoint(new Vector3(positions[i].x, positions[i].y, 100));
			// GUI coordinates start at the top-left while screen points start at the bottom-left,
			// so y is flipped. A zero-size rect places the text relative to that point through the
			// alignment.
			rect = new Rect(v3.x,Screen.height-v3.y, 0, 0);
			if(alignments.Count>i){
				style.alignment= alignments[i];
			}else{
				style.alignment= TextAnchor.MiddleCenter;
			}
			if(fontSizes.Count>i){
				// Sizes scale with screen height using integer math, multiplying first. For
				// example, 100 * 1080 / 1920 = 56.
				style.fontSize=fontSizes[i] * Screen.height / RatioLevelManager.instance.HEIGHT;
			}else{
				style.fontSize=fontSize * Screen.height / RatioLevelManager.instance.HEIGHT;
			}
			if(colors.Count>i){
				style.normal.textColor= colors[i];
			}else{
				style.normal.textColor= color;
			}
			GUI.Label(rect,labels[i], style);
		}
	}
	/// <summary>
	/// Needs Awake to have run, since it goes through instance.
	/// </summary>
	public static void Clear(){
		instance.alignments.Clear ();
		instance.fontSizes.Clear ();
		instance.colors.Clear ();
		instance.labels.Clear ();
		instance.positions.Clear ();
	}
}
}//end namespace
