/*
 * Each frame, enables the renderer only within 300 units of RunV.gMainCamPos.
 */
using UnityEngine;
[System.Serializable]
public class ObjShowF : MonoBehaviour {
public void  Update (){
	if (Vector3.Distance(transform.position, RunV.gMainCamPos) <= 300){
		renderer.enabled = true;
	}else{
		renderer.enabled = false;
	}
}
}
