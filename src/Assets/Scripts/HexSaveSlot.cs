/*
 * Shows this slot's gems as a whole percentage of 264, rounded down, and a click over it picks the
 * slot and slides the title screen to y −13.
 */
using UnityEngine;

public class HexSaveSlot : MonoBehaviour {

	public int saveSlot;
	public MenuLogic menuLogic;


	void Start(){
		SetPercentage();
	}

	public void SetPercentage(){
		//share of all 264 gems collected in this slot
		transform.FindChild("Percentage").GetComponent<TextMesh>().text = (PlayerPrefs.GetInt(saveSlot + "-NumberOfGems") * 100 / 264) + "%";
	}

	void OnMouseOver(){
		if(Input.GetMouseButtonDown(0)){
			menuLogic.ChooseSaveSlot(saveSlot);
			iTween.MoveTo(GameObject.Find("Title Screen"),iTween.Hash("position",new Vector3(0,-13,-0.05f),"time",0.8f));
		}
	}
}
