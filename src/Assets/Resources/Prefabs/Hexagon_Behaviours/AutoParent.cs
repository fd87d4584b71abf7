/*
 * In the editor as well as in play, moves any unparented object under the object named "Hex Grid".
 */
using UnityEngine;

[ExecuteInEditMode]

public class AutoParent : MonoBehaviour {

	void Update () {
		
		if(transform.parent == null){
			
			
			transform.parent = GameObject.Find("Hex Grid").transform;
			
			
		}
		
		
		
	}
}
