/*
 * Shows the saved gem total next to a gem icon and counts it up with a pulse as gems arrive. Start
 * reads the total for the game manager's current save slot. AddGem starts a delayed coroutine that
 * adds one, enlarges the icon and plays a note. Update then shrinks the icon back to the scale
 * captured in Start.
 */
using UnityEngine;
using System.Collections;

public class BigGemScript : MonoBehaviour {







	TextMesh gemNumbertext;
	
	int startingGemAmount;

	Vector3 startScale;



	void Start () {


	

	

		gemNumbertext = transform.parent.FindChild("Gems Number").GetComponent<TextMesh>();


	// Without a game manager the count stays 0 and the text keeps its scene value.
	if(GameObject.Find("Game Manager(Clone)") != null){
	
		startingGemAmount = PlayerPrefs.GetInt(GameObject.Find("Game Manager(Clone)").GetComponent<GameManagerScript>().currentSaveSlot + "-NumberOfGems",0);


		gemNumbertext.text = "X " + startingGemAmount; 

		}
		startScale = transform.localScale;

		}



	public void AddGem(float delay){
		
		StartCoroutine("AddGemAnimate",delay);

		}

	IEnumerator AddGemAnimate(float delay){


		yield return new WaitForSeconds(delay);



		startingGemAmount = startingGemAmount + 1;
		gemNumbertext.text = "X " + startingGemAmount;

		transform.localScale = transform.localScale + new Vector3(0.06f,0.06f,0.06f);


		if(GameObject.Find("Music Director(Clone)") != null){
			
			
			
			GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().PlayNoteA(0);
			
		}

		
	}


	void Update () {




		// Each gem adds 0.06 to the scale and each frame removes 0.01, so one gem takes about six
		// frames to settle.
		if(transform.localScale.x > startScale.x){
			
			transform.localScale = transform.localScale - new Vector3(0.01f,0.01f,0.01f);
			

		}



	}
}
