/*
 * After clickedByHandRecorder is called, parks the object at a distant point each LateUpdate.
 */
using UnityEngine;

public class MakeExplosion : MonoBehaviour {
	
	bool startMove;
	public void clickedByHandRecorder()
		
	{
		startMove=true;
		
	}
	
	void LateUpdate () {
		if(startMove)
		{
			gameObject.transform.position=new Vector3(8888,8888,8888);
		}
		
	}
}
