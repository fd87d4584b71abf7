/*
 * Keeps an audio object alive across scene loads and destroys it once its clip has played through,
 * or after sixty updates in which playback time reads zero.
 */
using UnityEngine;

public class AudioTrack : MonoBehaviour {

	private int frameDelay = 0;

	void Awake(){
					
					DontDestroyOnLoad(gameObject);
	
	}


	void Update () {




	


		if(GetComponent<AudioSource>().time >= GetComponent<AudioSource>().clip.length ){

					
					Destroy(gameObject);

		}


		if(GetComponent<AudioSource>().time == 0){

			frameDelay++;

			if(frameDelay >= 60){

			Destroy(gameObject);


			}


		}
						
	}
}
