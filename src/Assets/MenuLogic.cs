/*
 * Drives the level-select menu. It makes sure one Music Director exists, places the title screen
 * according to whether a Game Manager is already alive, and paints the 30 level hexes from the
 * current save slot's PlayerPrefs data. A Game Manager is either created by ChooseSaveSlot or
 * found in Start when one survives from earlier play, and in both cases SetUpMap reads its
 * currentSaveSlot to build keys such as "2-Level7" and "2-NumberOfGems". The slot's total gem
 * count decides which of six worlds are active. The first time a world passes its threshold, a
 * coroutine plays that world's unlock sequence and stores a per-slot flag so the sequence plays
 * once. Update adds Ctrl+1/2/3 shortcuts that erase a slot's keys.
 */
using UnityEngine;
using System.Collections;

public class MenuLogic : MonoBehaviour {
	
	/// <summary>
	/// Switched on in Awake. GameObject.Find only returns active objects, so if this is the object
	/// named "Fader" that Start looks up, it has to be active first.
	/// </summary>
	public GameObject fader;
	
	
	/// <summary>
	/// ChooseSaveSlot instantiates this prefab, and later code finds the copy by the name "Game
	/// Manager(Clone)", so the lookups only work if the instance ends up with that name.
	/// </summary>
	public GameObject gameManagerPrefab;
	/// <summary>
	/// Spawned in Awake only when no "Music Director(Clone)" exists; MusicDirector marks itself
	/// DontDestroyOnLoad, so this check stops a second copy each time the menu loads.
	/// </summary>
	public GameObject musicManager;
	
	/// <summary>
	/// SetUpMap picks one of the three material pairs below for each level hex: default for no
	/// stored gems, complete for at least one, perfect when the stored count equals the level's
	/// reward amount. Each pair also goes into the hex's MenuHexLevel main and highlighted fields.
	/// </summary>
	public Material defaultHex;
	public Material defaultHexHighlighted;
	
	public Material completeHex;
	public Material completeHexHighlighted;
	
	public Material perfectHex;
	public Material perfectHexHighlighted;
	
	/// <summary>
	/// Put on the Big Gem Icon once the slot's total reaches 264 gems.
	/// </summary>
	public Material bigHexPerfect;
	
	/// <summary>
	/// Cached by SetUpMap; the World coroutines read its currentSaveSlot when they build their flag
	/// keys.
	/// </summary>
	private GameManagerScript gameManager;

	
	void Awake () {
		
		fader.SetActive(true);
		
		// Find matches an active object's exact name, so a director carried over from an earlier
		// scene prevents a second one.
		if(GameObject.Find("Music Director(Clone)")==null) {
			Instantiate (musicManager, Vector3.zero, musicManager.transform.rotation); //Creates the Music Director
		}

		// With no Game Manager yet, the title screen sits at y 0; with one already present, it is
		// placed 13 units lower. Both positions use z -0.05.
		if(GameObject.Find("Game Manager(Clone)")==null) {
			GameObject.Find("Title Screen").transform.position=new Vector3(0,0, -0.05f);
		}else{
			GameObject.Find("Title Screen").transform.position=new Vector3(0,-13, -0.05f);
		}
	}
	
	/// <summary>
	/// Starts play on the given slot. It replaces any Game Manager with a fresh one and rebuilds
	/// the map for that slot.
	/// </summary>
	public void ChooseSaveSlot(int slot) {
		
		
		if(GameObject.Find("Game Manager(Clone)")!=null) {
			// DestroyImmediate rather than Destroy: a deferred destroy would leave the old object
			// findable until the end of the frame, and SetUpMap's Find by name could then return
			// the old manager and its old slot.
			DestroyImmediate(GameObject.Find("Game Manager(Clone)"));
		}
		
		GameObject clone=(GameObject)Instantiate (gameManagerPrefab, Vector3.zero, gameManagerPrefab.transform.rotation); //Creates the Game Manager
		
		// Must be set before SetUpMap, which builds every PlayerPrefs key from currentSaveSlot.
		clone.GetComponent<GameManagerScript>().currentSaveSlot=slot;
		
		SetUpMap();

	}
	
	/// <summary>
	/// Runs after every Awake. If a Game Manager survived from an earlier scene, the map is rebuilt
	/// for its slot without choosing a slot again; the fade-in happens either way.
	/// </summary>
	void Start(){
		if(GameObject.Find("Game Manager(Clone)")!=null) {
			SetUpMap();
		}
		GameObject.Find("Fader").GetComponent<FaderScript>().FadeIn();
	}
	
	/// <summary>
	/// Shortcuts: while Left Ctrl and a digit 1 to 3 are held, that slot's keys are deleted on
	/// every frame. Repeating this is harmless, because deleting a missing key does nothing.
	/// </summary>
	void Update(){
		//Clear Save Slot 1 (CTRL+ 1)
		if(Input.GetKey(KeyCode.LeftControl) &&  Input.GetKey (KeyCode.Alpha1)){
			PlayerPrefs.DeleteKey("1-NumberOfGems");
			// Levels 1 to 30, since i stops before 31, matching the 30 menu hexes.
			for(int i=1; i<31; i++) {
				PlayerPrefs.DeleteKey("1-Level"+i.ToString());
			}
			// Animation flags exist only for worlds 2 to 6; world 1 has no unlock sequence.
			PlayerPrefs.DeleteKey("1-Animation2");
			PlayerPrefs.DeleteKey("1-Animation3");
			PlayerPrefs.DeleteKey("1-Animation4");
			PlayerPrefs.DeleteKey("1-Animation5");
			PlayerPrefs.DeleteKey("1-Animation6");
			// Writes the deletions to disk now rather than waiting for the application to quit.
			PlayerPrefs.Save();
			
			// Refreshes slot 1's display from the now-empty data.
			GameObject.Find("Blue Hex 1").GetComponent<HexSaveSlot>().SetPercentage();
		}
		
		
		//Clear Save Slot 2 (CTRL+ 2)
		if(Input.GetKey(KeyCode.LeftControl) &&  Input.GetKey (KeyCode.Alpha2)){
			PlayerPrefs.DeleteKey("2-NumberOfGems");
			for(int i=1; i<31; i++) {
				PlayerPrefs.DeleteKey("2-Level"+i.ToString());
			}
			PlayerPrefs.DeleteKey("2-Animation2");
			PlayerPrefs.DeleteKey("2-Animation3");
			PlayerPrefs.DeleteKey("2-Animation4");
			PlayerPrefs.DeleteKey("2-Animation5");
			PlayerPrefs.DeleteKey("2-Animation6");
			PlayerPrefs.Save();
			// Refreshes slot 2's display.
			GameObject.Find("Blue Hex 2").GetComponent<HexSaveSlot>().SetPercentage();
		}
		
		//Clear Save Slot 3 (CTRL+ 3)
		if(Input.GetKey(KeyCode.LeftControl) &&  Input.GetKey (KeyCode.Alpha3)){
			PlayerPrefs.DeleteKey("3-NumberOfGems");
			for(int i=1; i<31; i++) {
				PlayerPrefs.DeleteKey("3-Level"+i.ToString());
			}
			PlayerPrefs.DeleteKey("3-Animation2");
			PlayerPrefs.DeleteKey("3-Animation3");
			PlayerPrefs.DeleteKey("3-Animation4");
			PlayerPrefs.DeleteKey("3-Animation5");
			PlayerPrefs.DeleteKey("3-Animation6");
			PlayerPrefs.Save();
			// Refreshes slot 3's display.
			GameObject.Find("Blue Hex 3").GetComponent<HexSaveSlot>().SetPercentage();
		}
		
	}

	
	/// <summary>
	/// Requires an object named "Game Manager(Clone)" with a GameManagerScript. It sets the gate
	/// counters, the hex materials and the world locks from the slot's data, and may start unlock
	/// coroutines.
	/// </summary>
	private void SetUpMap() {
		//Set Up Locks
		gameManager=GameObject.Find("Game Manager(Clone)").GetComponent<GameManagerScript>();
		// Each gate shows how many more gems are needed: its threshold minus the slot total,
		// clamped to 0..999. With 20 gems, gate 2 shows 12-20=-8, clamped to 0, gate 3 shows 10
		// and gate 6 shows 136. GetInt gives 0 for a slot with no saved total.
		GameObject.Find("Level Gate2").GetComponent<TextMesh>().text=Mathf.Clamp(12-PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-NumberOfGems"),0,999).ToString();
		GameObject.Find("Level Gate3").GetComponent<TextMesh>().text=Mathf.Clamp(30-PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-NumberOfGems"),0,999).ToString();
		GameObject.Find("Level Gate4").GetComponent<TextMesh>().text=Mathf.Clamp(48-PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-NumberOfGems"),0,999).ToString();
		GameObject.Find("Level Gate5").GetComponent<TextMesh>().text=Mathf.Clamp(84-PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-NumberOfGems"),0,999).ToString();
		GameObject.Find("Level Gate6").GetComponent<TextMesh>().text=Mathf.Clamp(156-PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-NumberOfGems"),0,999).ToString();
				
			// Starts at index 1 so that i lines up with level and hex numbers, and index 0 of
			// levelRewardGemAmounts is never read. The array length sets how many hexes are
			// painted, and a "Menu Level Hex i" must exist for each one.
			for(int i=1;i<gameManager.levelRewardGemAmounts.Length;i++){
				//SET UP TEXTURES
				if(gameManager.levelRewardGemAmounts[i]==PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-Level"+i.ToString())){
				GameObject.Find("Menu Level Hex "+i.ToString()).renderer.material=perfectHex; //If this hex has all the gems
				GameObject.Find("Menu Level Hex "+i.ToString()).GetComponent<MenuHexLevel>().main=perfectHex;
				GameObject.Find("Menu Level Hex "+i.ToString()).GetComponent<MenuHexLevel>().highlighted=perfectHexHighlighted;
			}else if(PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-Level"+i.ToString())>=1){
				GameObject.Find("Menu Level Hex "+i.ToString()).renderer.material=completeHex; //If this hex has any gems
				GameObject.Find("Menu Level Hex "+i.ToString()).GetComponent<MenuHexLevel>().main=completeHex;
				GameObject.Find("Menu Level Hex "+i.ToString()).GetComponent<MenuHexLevel>().highlighted=completeHexHighlighted;
			}else{
				GameObject.Find("Menu Level Hex "+i.ToString()).renderer.material=defaultHex; //If this hex never been played
				GameObject.Find("Menu Level Hex "+i.ToString()).GetComponent<MenuHexLevel>().main=defaultHex;
				GameObject.Find("Menu Level Hex "+i.ToString()).GetComponent<MenuHexLevel>().highlighted=defaultHexHighlighted;
				}
								
				// Compares the slot total, not the level's count, so every pass of the loop makes
				// the same check and sets the same material.
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-NumberOfGems")>=264){
					GameObject.Find("Big Gem Icon").renderer.material=bigHexPerfect; //If all the gems have been collected
				}
			}
		
		
		if(GameObject.Find("Game Manager(Clone)")!=null) {
			// Defaults to 0, so a fresh slot counts as having no gems.
			int totalGemsCollected=PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-NumberOfGems",0);
			
			GameObject.Find("Gems Number").GetComponent<TextMesh>().text="X "+totalGemsCollected.ToString();
			
			//Unlocks World 1 Immediately
			if(totalGemsCollected>=0){
				GameObject.Find("Menu Level Hex 1").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 2").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 3").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 4").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 5").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 6").GetComponent<MenuHexLevel>().SetLevelAsActive();
			}
			
			//WORLD 2
			if(totalGemsCollected>=12){
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-Animation2")==0){
					// StartCoroutine with a string looks the method up by name, so renaming
					// World2Animation breaks this without a compile error.
					StartCoroutine("World2Animation");
				}else{
				GameObject.Find("Menu Level Hex 7").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 8").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 9").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 10").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}else{
				GameObject.Find("Menu Level Hex 7").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 8").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 9").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 10").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
			
			
			//WORLD 3
			if(totalGemsCollected>=30){
				// If several thresholds were passed since the last visit, their coroutines start
				// in the same frame and run side by side.
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-Animation3")==0){
					StartCoroutine("World3Animation");
				}else{
				GameObject.Find("Menu Level Hex 11").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 12").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 13").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 14").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 15").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}else{
				GameObject.Find("Menu Level Hex 11").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 12").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 13").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 14").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 15").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
			
			//WORLD 4
			if(totalGemsCollected>=48){
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-Animation4")==0){
					StartCoroutine("World4Animation");
				}else{
				GameObject.Find("Menu Level Hex 16").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 17").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 18").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 19").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 20").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}else{
				GameObject.Find("Menu Level Hex 16").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 17").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 18").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 19").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 20").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
			
			//WORLD 5
			if(totalGemsCollected>=84){
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-Animation5")==0){
					StartCoroutine("World5Animation");
				}else{
				GameObject.Find("Menu Level Hex 21").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 22").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 23").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 24").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 25").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}else{
				GameObject.Find("Menu Level Hex 21").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 22").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 23").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 24").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 25").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
			
			//WORLD 6
			if(totalGemsCollected>=156){
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot.ToString()+"-Animation6")==0){
					StartCoroutine("World6Animation");
				}else{
				GameObject.Find("Menu Level Hex 26").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 27").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 28").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 29").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 30").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}else{
				GameObject.Find("Menu Level Hex 26").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 27").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 28").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 29").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 30").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
		}else {
			print ("No Game Manager Present");
		}
	}
	
	/// <summary>
	/// The flag is set and saved before the first wait, so leaving the scene mid-sequence still
	/// counts the unlock as shown. Hexes 7–10 then animate 0.4, 0.7, 1.0 and 1.3 seconds after the
	/// start.
	/// </summary>
	private IEnumerator World2Animation() {
		PlayerPrefs.SetInt(gameManager.currentSaveSlot.ToString()+"-Animation2",1);
		PlayerPrefs.Save();
		
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("Menu Level Hex 7").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 8").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 9").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 10").GetComponent<MenuHexLevel>().UnlockAnimation();
		
	}
	/// <summary>
	/// Same sequence for hexes 11–15; with five hexes, the last one animates at 1.6 seconds.
	/// </summary>
	private IEnumerator World3Animation() {
		PlayerPrefs.SetInt(gameManager.currentSaveSlot.ToString()+"-Animation3",1);
		PlayerPrefs.Save();
	
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("Menu Level Hex 11").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 12").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 13").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 14").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 15").GetComponent<MenuHexLevel>().UnlockAnimation();
		
	}
	/// <summary>
	/// Hexes 16–20, with the same 0.4 s first wait and 0.3 s steps.
	/// </summary>
	private IEnumerator World4Animation() {
		PlayerPrefs.SetInt(gameManager.currentSaveSlot.ToString()+"-Animation4",1);
		PlayerPrefs.Save();
		
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("Menu Level Hex 16").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 17").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 18").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 19").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 20").GetComponent<MenuHexLevel>().UnlockAnimation();
	}
	/// <summary>
	/// Hexes 21–25, with the same timing.
	/// </summary>
	private IEnumerator World5Animation() {
		PlayerPrefs.SetInt(gameManager.currentSaveSlot.ToString()+"-Animation5",1);
		PlayerPrefs.Save();
		
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("Menu Level Hex 21").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 22").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 23").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 24").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 25").GetComponent<MenuHexLevel>().UnlockAnimation();
	}
	
	/// <summary>
	/// Hexes 26–30, with the same timing.
	/// </summary>
	private IEnumerator World6Animation() {
		PlayerPrefs.SetInt(gameManager.currentSaveSlot.ToString()+"-Animation6",1);
		PlayerPrefs.Save();
		
		
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("Menu Level Hex 26").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 27").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 28").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 29").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Menu Level Hex 30").GetComponent<MenuHexLevel>().UnlockAnimation();
	}

}
