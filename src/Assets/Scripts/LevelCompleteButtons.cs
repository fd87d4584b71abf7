/*
 * Handles a level-complete button. Hovering tints its material light grey. A left click fades out
 * and then reloads the current level, loads scene 0, or loads the next scene index, depending on
 * buttonType.
 */
using UnityEngine;

public class LevelCompleteButtons : MonoBehaviour {

	public enum ButtonType{Retry,Menu,Next}

	public ButtonType buttonType;

	void OnMouseEnter(){


		renderer.material.SetColor("_Color",new Color(0.95f,0.95f,0.95f,1f));


	}

	void OnMouseOver(){


		if(Input.GetMouseButtonDown(0)){

			if(buttonType == ButtonType.Retry){
				
				GameObject.Find("Fader").GetComponent<FaderScript>().FadeOut(Application.loadedLevel);
				
			}
			if(buttonType == ButtonType.Menu){
				
				GameObject.Find("Fader").GetComponent<FaderScript>().FadeOut(0);
				
			}
			if(buttonType == ButtonType.Next){
				
				GameObject.Find("Fader").GetComponent<FaderScript>().FadeOut(Application.loadedLevel + 1);
				
			}



		}


	}

	void OnMouseExit(){


		renderer.material.SetColor("_Color",new Color(1f,1f,1f,1f));


	}
}
