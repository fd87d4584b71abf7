/*
 * Hovering darkens the button to 0.6 grey and leaving restores 0.75; a left click calls the
 * Fader's FadeOut(0).
 */
using UnityEngine;

public class MenuQuitButton : MonoBehaviour {

	void OnMouseEnter(){
		renderer.material.color=new Color (0.6f,0.6f,0.6f,1);
	}
	
	void OnMouseOver(){
		if(Input.GetMouseButtonDown(0)){
			GameObject.Find("Fader").GetComponent<FaderScript>().FadeOut(0);
		}
	}

	void OnMouseExit(){
		renderer.material.color=new Color (0.75f,0.75f,0.75f,1);
	}
}
