/*
 * Persists across scenes, holding the per-level gem rewards and the active save slot that other
 * scripts read through the object named "Game Manager(Clone)". PerfectSave writes, and
 * PrintSaveInfo prints, the slot's gem total and the values for levels 1 to 30.
 */
using UnityEngine;



public class GameManagerScript : MonoBehaviour {




	public int[] levelRewardGemAmounts;
	public int currentSaveSlot = 1;


	void Awake(){
		
		
		DontDestroyOnLoad(gameObject);
		
	}

	void Start () {



	}

	void Update () {

	}



	void ClearSave(int slot){

	}




	void PerfectSave(){


		PlayerPrefs.SetInt(currentSaveSlot + "-NumberOfGems",264);



		// Indexing runs from 1 to 30, so levelRewardGemAmounts needs at least 31 entries.
		for(int w=1; w<=30; w++){
			
		
			PlayerPrefs.SetInt(currentSaveSlot + "-Level" + w,levelRewardGemAmounts[w]);
			
		}


	}

	void PrintSaveInfo(){


		print(PlayerPrefs.GetInt(currentSaveSlot + "-NumberOfGems")) ;
	
		for(int w=1; w<=30; w++){
			
			
			print("Level:" + w + "   " + PlayerPrefs.GetInt(currentSaveSlot + "-Level" + w,levelRewardGemAmounts[w])) ;
			
		}
	
	
	}



}
