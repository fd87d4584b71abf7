/*
 * A level hex on the menu. It starts locked, with the lock overlay shown and its collider off so
 * it takes no mouse input, until SetLevelAsActive or UnlockAnimation turns the collider on.
 * Hovering highlights and wobbles it. A left click switches the music to levelTrack and fades out
 * to the scene named by the hex's "Hex Number" text.
 */
using UnityEngine;

public class MenuHexLevel : MonoBehaviour {
	
	public Material main,highlighted;


	public MusicDirector.Track levelTrack;


	void Awake(){


		transform.FindChild("Locked Level Hex").renderer.enabled = true;
		GetComponent<MeshCollider>().enabled = false;
		

	}

	public void SetLevelAsActive(){
	
		transform.FindChild("Locked Level Hex").renderer.enabled = false;
		GetComponent<MeshCollider>().enabled = true;
	}

	public void SetLevelAsInActive(){
		
		transform.FindChild("Locked Level Hex").renderer.enabled = true;
		GetComponent<MeshCollider>().enabled = false;
	}

	public void UnlockAnimation(){
	
	
		// Shrinks the lock overlay to nothing over half a second and plays a note whose argument
		// is the hex's x position divided by 7.04.
		iTween.ScaleTo(transform.FindChild("Locked Level Hex").gameObject,Vector3.zero,0.5f);




		if(GameObject.Find("Music Director(Clone)") != null){
			
			
			GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().PlayNoteA(transform.position.x/7.04f);
		}
		
	
		
			GetComponent<MeshCollider>().enabled = true;

		
	
	
	}


	



	void OnMouseEnter(){
		
		
		
		
		
		renderer.material = highlighted;
		
		
		renderer.sharedMaterial.renderQueue = 3100;
		
		
		iTween.ShakeRotation(this.gameObject,new Vector3(18f,0,0),0.2f);
		
		
		
	}
	
	void OnMouseOver(){		//user input can be done for mouseclick on each tile to determine whether or not it should remain
	
		if(Input.GetMouseButtonDown(0)){

			
			if(GameObject.Find("Music Director(Clone)") != null){
				
				
				GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().ChangeTrack(levelTrack);
			}

				GameObject.Find("Fader").GetComponent<FaderScript>().FadeOut(transform.FindChild("Hex Number").GetComponent<TextMesh>().text);
				
				
		
		
		}
		
		
		
		
		
	}
	
		void OnMouseExit(){
		
		
		renderer.material =	main;
		
		}




}
