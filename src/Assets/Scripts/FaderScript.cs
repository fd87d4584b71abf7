/*
 * Fades this object's colour to transparent over 0.8 seconds. Alternatively, it fades to opaque
 * and loads a scene by index or by name after the same 0.8 seconds, so the load happens while the
 * screen is fully covered.
 */
using UnityEngine;
using System.Collections;

public class FaderScript : MonoBehaviour {



	public void FadeIn(){

	
			iTween.ColorTo(this.gameObject,new Color(1f,1f,1f,0f),0.8f);

	}
	
	public void FadeOut(int sceneToLoad){
		
		iTween.ColorTo(this.gameObject,new Color(1f,1f,1f,1f),0.8f);

		StartCoroutine(ChangeScene(sceneToLoad));

	}
	
		public void FadeOut(string sceneToLoad){
		
		iTween.ColorTo(this.gameObject,new Color(1f,1f,1f,1f),0.8f);
		
		StartCoroutine(ChangeScene(sceneToLoad));
		
	}



	IEnumerator ChangeScene(int scene){


		yield return new WaitForSeconds(0.8f);

		Application.LoadLevel(scene);



	}
		
		IEnumerator ChangeScene(string scene){
					
					
					yield return new WaitForSeconds(0.8f);
					
					Application.LoadLevel(scene);


		
		}
		
		
		
		


}
