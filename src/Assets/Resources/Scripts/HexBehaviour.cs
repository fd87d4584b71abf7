using UnityEngine;

public class HexBehaviour : MonoBehaviour {


	/// <summary>
	/// A marked tile must be selected, never destroyed.
	/// </summary>
	public bool containsShapeBlock;

	public ParticleSystem blockDestroy;
	public Material main;
	public Material highlighted, transparent;

	private HexScoring score;


	void Start(){

		renderer.material =	main;

		score = GameObject.Find("Score Text").GetComponent<HexScoring>();
	}


	void OnMouseEnter(){
		



		
		renderer.material = highlighted;


		// Queue 3100 draws after the standard transparent queue (3000), so the highlighted tile
		// draws over its neighbours.
		renderer.sharedMaterial.renderQueue = 3100;


		iTween.ShakeRotation(this.gameObject,new Vector3(18f,0,0),0.2f);



	}
	
	void OnMouseOver(){		//user input can be done for mouseclick on each tile to determine whether or not it should remain
		



		// Only unmarked tiles may be destroyed; destroying a marked one counts as a mistake and
		// leaves the tile.
		if(Input.GetButtonDown("Destroy Empty Hex")){
			
			if(!containsShapeBlock){
				
				// This may complete the level, so it runs before the tile goes away.
				score.TileRemoved();	//adds score to the total number of hexes removed
				
				ParticleSystem particle;
				particle = Instantiate(blockDestroy, transform.position, blockDestroy.transform.rotation) as ParticleSystem;		//instanciates particle system at hex position
				
				
				
				if(GameObject.Find("Music Director(Clone)") != null){
					

					
					// The note depends on the tile's x position.
					GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().PlayNoteB(transform.position.x/7.04f);
					
				}
				
				
				// The particle object is removed separately, because it is not a child of this
				// tile.
				Destroy(particle.gameObject,2.5f);
				Destroy(this.gameObject);	//destroys the hex tile

			}
			else{
				
				score.Mistake();
				
				
				
				if(GameObject.Find("Music Director(Clone)") != null){
					
					
					
					GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().PlayWrongNote(transform.position.x/7.04f);
					
				}

				
				iTween.ShakePosition(gameObject,new Vector3(0.1f,0.1f,0f),0.3f);   //shakes tile to indicate problem




			}


		}

		if(Input.GetButtonDown("Select Blue Hex")){
			
			// A marked tile counts both as removed and as found.
			if(containsShapeBlock){
				
				score.TileRemoved();
				score.CorrectTileFound();
				
				if(GameObject.Find("Music Director(Clone)") != null){
					
					
					GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().PlayNoteA(transform.position.x/7.04f);

				}
				
				// iTween calls DestroyThis by name when the shrink ends; renaming that method
				// breaks the removal.
				iTween.ScaleTo(this.gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.3f,"oncomplete","DestroyThis"));	// hides the hex tile by shrinking down,
				GetComponent<MeshCollider>().enabled = false;	// so that the shrinking tile takes no more input
				
			}
			else{
				
				score.Mistake();

				if(GameObject.Find("Music Director(Clone)") != null){
					
					
					GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().PlayWrongNote(transform.position.x/7.04f);
					
				}
				
				iTween.ShakePosition(gameObject,new Vector3(0.1f,0.1f,0f),0.3f);   //shakes tile to indicate problem
				
			
				
				
			}
			
			
		}




	}

	void OnMouseExit(){


		renderer.material =	main;

	}




/// <summary>
/// Invoked only through iTween's oncomplete message.
/// </summary>
void DestroyThis(){


	Destroy(this.gameObject);


	}


}
