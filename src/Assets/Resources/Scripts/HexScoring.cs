/*
 * Tracks a level's progress and shows it on text meshes. Tile scripts call TileRemoved,
 * CorrectTileFound and Mistake. The main text shows how many blue tiles are still to find. When
 * removed tiles reach the total, a completion note plays, and 0.3 seconds later the level-complete
 * panel opens with the mistake count.
 */
using UnityEngine;
using System.Collections;

public class HexScoring : MonoBehaviour {
	
	
	public int numberOfBlueHexesRevealedAtStart;
	public int numberOfBlueTiles;
	private int numberOfMistakesMade;
	public int numberOfCorrectTilesFound;
	private TextMesh mistakesText;

	public int totalNumberOfTiles;
	public int tilesRemoved;



	void Awake(){


	}

	void Start(){

		GameObject.Find("Fader").GetComponent<FaderScript>().FadeIn();

		mistakesText = GameObject.Find("Mistakes Text").GetComponent<TextMesh>();

		// Revealed tiles count as found; for example, 10 blue tiles with 3 revealed shows 7.
		numberOfCorrectTilesFound = numberOfBlueHexesRevealedAtStart;

		GetComponent<TextMesh>().text = (numberOfBlueTiles - numberOfCorrectTilesFound).ToString();

		// Pads the scene index to two digits, so index 3 shows "Level 03".
		string levelNumber = string.Format("{0:00}",Application.loadedLevel);

		GameObject.Find("Level Name").GetComponent<TextMesh>().text = "Level " + levelNumber;

	}

	public void Mistake(){
		
		numberOfMistakesMade++;
		mistakesText.text = numberOfMistakesMade.ToString();
		
	}
	
	public void CorrectTileFound(){
		
		numberOfCorrectTilesFound++;
		
		GetComponent<TextMesh>().text = (numberOfBlueTiles - numberOfCorrectTilesFound).ToString();
		
	}

	public void TileRemoved(){
		tilesRemoved++;
		
		// The check is for equality, so completion fires once, when the count reaches the total
		// exactly.
		if(tilesRemoved == totalNumberOfTiles){
	
			
			if(GameObject.Find("Music Director(Clone)") != null){
				GameObject.Find("Music Director(Clone)").GetComponent<MusicDirector>().PlayPuzzleComplete();

			}

			
			StartCoroutine("LoadNextLevel");
			
			
		}
		
	}







	IEnumerator LoadNextLevel(){


		yield return new WaitForSeconds(0.3f);


		//Congratulate and display number of mistakes made, along with a continue button

		GameObject.Find("Level Complete Parent").GetComponent<LevelCompleteScript>().Activate(numberOfMistakesMade);



	}





}
