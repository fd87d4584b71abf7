/*
 * Runs the level-complete panel. It works out how many reward gems the mistake count earns, saves
 * any improvement to PlayerPrefs, and animates panels and gems into view. HexScoring calls
 * Activate, which runs SetupMenu before sliding the panels in. SetupMenu shows the left panel's
 * children named "Gem n" and "Shadow n", records a new best, and starts AnimateGems. AnimateGems
 * flies each earned gem to the big gem icon and passes only the newly earned ones to BigGemScript
 * to count.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteScript : MonoBehaviour {


	public GameObject fader, clickBlocker;

	Transform leftPanel;
	GameObject bigGem;
	Vector3 bigGemLocation;
	public Material transparentGem, notUnlockedShadow;
	int alreadyUnlockedGems;


	void Awake(){


		// Both objects are switched on here, and Start turns the blocker off again; it is turned
		// back on only when Activate runs.
		fader.SetActive(true);
		clickBlocker.SetActive(true);
	
	}

	void Start(){

		// The heading uses the scene name, not the scene index.
		transform.FindChild("Top Panel").FindChild("Level Number").GetComponent<TextMesh>().text = Application.loadedLevelName;
	
	

		leftPanel = transform.FindChild("Left Panel");

		bigGem = GameObject.Find("Big Gem Icon");

		clickBlocker.SetActive(false);


	
	}

	/// <summary>
	/// SetupMenu runs first so the gem renderers are ready before the panels slide in.
	/// </summary>
	public void Activate(int mistakes){
	

		SetupMenu(mistakes);


		clickBlocker.SetActive(true);
		clickBlocker.GetComponent<MeshCollider>().enabled = true;

		// The child named "Click Blocker" fades to black at 0.1 alpha over one second.
		iTween.ColorTo(transform.FindChild("Click Blocker").gameObject,new Color(0,0,0,0.1f),1f);



		// Panels ease to fixed local positions over one second. The buttons below start 0.4, 0.6
		// and 0.8 seconds later, so they arrive one after another.
		iTween.MoveTo(transform.FindChild("Top Panel").gameObject,iTween.Hash ("position",new Vector3(0f,2.72f,-1f),"islocal",true,"easetype","easeOutExpo","delay",0f,"time", 1f));

		iTween.MoveTo(transform.FindChild("Left Panel").gameObject,iTween.Hash ("position",new Vector3(-2.13f,-0.2f,-1f),"islocal",true,"easetype","easeOutExpo","delay",0f,"time", 1f));
	
		iTween.MoveTo(transform.FindChild("Right Panel").gameObject,iTween.Hash ("position",new Vector3(2.13f,-0.2f,-1f),"islocal",true,"easetype","easeOutExpo","delay",0f,"time", 1f));


		iTween.MoveTo(transform.FindChild("Retry Button").gameObject,iTween.Hash ("position",new Vector3(-3.33f,-3.25f,-1f),"islocal",true,"easetype","easeOutExpo","delay",0.4f,"time", 1f));

		iTween.MoveTo(transform.FindChild("Menu Button").gameObject,iTween.Hash ("position",new Vector3(0,-3.25f,-1f),"islocal",true,"easetype","easeOutExpo","delay",0.6f,"time", 1f));

		// The Next button is moved only if it exists, so a panel without one still opens.
		if(transform.FindChild("Next Button") != null){
	
			iTween.MoveTo(transform.FindChild("Next Button").gameObject,iTween.Hash ("position",new Vector3(3.33f,-3.25f,-1f),"islocal",true,"easetype","easeOutExpo","delay",0.8f,"time", 1f));
		}
	}

	void SetupMenu(int mistakes){
	

	
	
		int levelRewardGems = 0;
		if(GameObject.Find("Game Manager(Clone)") != null){
			
			
			// The reward is looked up by scene index; with no game manager it stays 0.
			levelRewardGems = GameObject.Find("Game Manager(Clone)").GetComponent<GameManagerScript>().levelRewardGemAmounts[Application.loadedLevel];
			
		}
		
		else{
			
			print("No Game Manager Present");
			
		}
	
	
		GameObject.Find("Mistake No.").GetComponent<TextMesh>().text = mistakes.ToString();

		int numberOfGemsUnlocked = 0;

		// Zero or one mistake earns the full reward, and each further mistake drops the share by
		// 10%, down to 20% at nine; ten or more leave 0. The cast truncates, so a reward of 7 with
		// 3 mistakes gives (int)5.6 = 5.
		if( mistakes <= 1){
			numberOfGemsUnlocked = levelRewardGems;
		}
			else if( mistakes <= 2){
					numberOfGemsUnlocked = (int)(levelRewardGems * 0.9f);
			}
							else if( mistakes <= 3){
										numberOfGemsUnlocked = (int)(levelRewardGems * 0.8f);
							}

										else if( mistakes <= 4){
														numberOfGemsUnlocked = (int)(levelRewardGems * 0.7f);
										}
													else if( mistakes <= 5){
																	numberOfGemsUnlocked = (int)(levelRewardGems * 0.6f);
													}
																else if( mistakes <= 6){
																				numberOfGemsUnlocked = (int)(levelRewardGems * 0.5f);
																}
																			else if( mistakes <= 7){
																							numberOfGemsUnlocked = (int)(levelRewardGems * 0.4f);
																			}
																						else if( mistakes <= 8){
																										numberOfGemsUnlocked = (int)(levelRewardGems * 0.3f);
																						}
																									else if( mistakes <= 9){
																													numberOfGemsUnlocked = (int)(levelRewardGems * 0.2f);
																									}

		// At least one gem is always earned, even with ten or more mistakes or a reward of 0.
		if(numberOfGemsUnlocked == 0){ numberOfGemsUnlocked = 1;}


		//change shadow material on locked gems

		for(int fill = 1; fill <= levelRewardGems; fill++){



			// Every shadow up to the level's reward is shown. Those past the earned count switch
			// to the locked material at render queue 4001.
			leftPanel.FindChild("Shadow "+ fill).renderer.enabled = true;



			if(fill > numberOfGemsUnlocked){

				leftPanel.FindChild("Shadow "+ fill).renderer.material = notUnlockedShadow;
				leftPanel.FindChild("Shadow "+ fill).renderer.material.renderQueue = 4001;



			}

				
		}




				for(int unlocker = 1; unlocker <= numberOfGemsUnlocked; unlocker++){


			leftPanel.FindChild("Gem "+ unlocker).renderer.enabled = true;

					
				}



		int currentSaveSlot = 1;
		
		if(GameObject.Find("Game Manager(Clone)") != null){
			
			currentSaveSlot = GameObject.Find("Game Manager(Clone)").GetComponent<GameManagerScript>().currentSaveSlot;
			
		}

		// Reads the previous best for this slot and level, stored under "<slot>-Level<index>" with
		// a default of 0.
		alreadyUnlockedGems = PlayerPrefs.GetInt(currentSaveSlot + "-Level" + Application.loadedLevel,0);



				// Only an improvement is saved, and the slot total grows by the difference; for
				// example, a best of 3 improved to 5 adds 2.
				if( alreadyUnlockedGems < numberOfGemsUnlocked){

			PlayerPrefs.SetInt(currentSaveSlot + "-Level" + Application.loadedLevel,numberOfGemsUnlocked);
			
			PlayerPrefs.SetInt(currentSaveSlot + "-NumberOfGems",PlayerPrefs.GetInt(currentSaveSlot + "-NumberOfGems") + (numberOfGemsUnlocked - alreadyUnlockedGems));
			


			PlayerPrefs.Save();
		}
		
		// Gems earned on an earlier run switch to the transparent material at queue 4002, so the
		// newly earned ones stand out.
		for(int unlocker = 1; unlocker <= alreadyUnlockedGems; unlocker++){
			
		
			
			
			leftPanel.FindChild("Gem "+ unlocker).renderer.material = transparentGem;
			leftPanel.FindChild("Gem "+ unlocker).renderer.material.renderQueue = 4002;
			
			
			
			
			
		

			
			
		}	



		StartCoroutine("AnimateGems",numberOfGemsUnlocked);


	}

	/// <summary>
	/// After 0.7 seconds, each earned gem moves to the big icon over 2.2 seconds and shrinks to
	/// nothing, starting 0.4 seconds into the move.
	/// </summary>
	IEnumerator AnimateGems(int numberOfGemsUnlocked){


		yield return new WaitForSeconds(0.7f);

		bigGemLocation = GameObject.Find("Big Gem Icon").transform.position;
		float animationSpacing = 0.2f;

		for(int unlocker = 1; unlocker <= numberOfGemsUnlocked; unlocker++){


		iTween.MoveTo(leftPanel.FindChild("Gem "+ unlocker).gameObject,bigGemLocation,2.2f);
		iTween.ScaleTo(leftPanel.FindChild("Gem "+ unlocker).gameObject,iTween.Hash("scale",new Vector3(0,0,0),"delay",0.4f,"time",0.8f));
			
			// The gap is cut by 5% before each wait, so the waits run 0.19, then 0.1805, and so
			// on.
			animationSpacing = animationSpacing - (animationSpacing * 0.05f);

			// Only gems beyond the previous best add to the big counter, which matches the amount
			// added to the saved total.
			if(unlocker > alreadyUnlockedGems){

				bigGem.GetComponent<BigGemScript>().AddGem(0.7f);	

			}
			
			yield return new WaitForSeconds(animationSpacing);
			
		}






	}

}
