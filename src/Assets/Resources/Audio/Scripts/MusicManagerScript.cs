/*
 * Plays the game's sounds as one-shots: each call clones audioTrack at this object's position,
 * gives the clone's AudioSource the clip and pan, and starts it; noteA and noteB each step through
 * their clips in turn.
 */
using UnityEngine;

public class MusicManagerScript : MonoBehaviour {

	public AudioClip[] noteA, noteB;
	public AudioClip wrongNote, puzzleComplete;
	public GameObject audioTrack;	//one-shot prefab with AudioSource and AudioTrack

	private int nextNoteA = 0;
	private int nextNoteB = 0;


	public void PlayNoteA(float panPosition) {
		PlayOneShot(noteA[nextNoteA], panPosition);
		// With three clips the index runs 0, 1, 2, 0 and so on; an empty array fails at the index
		// before the modulo is reached.
		nextNoteA = (nextNoteA + 1) % noteA.Length;
	}

	public void PlayNoteB(float panPosition) {
		PlayOneShot(noteB[nextNoteB], panPosition);
		nextNoteB = (nextNoteB + 1) % noteB.Length;
	}

	public void PlayWrongNote(float panPosition) {
		PlayOneShot(wrongNote, panPosition);
	}

	public void PlayPuzzleComplete() {
		PlayOneShot(puzzleComplete, 0);
	}

	void PlayOneShot(AudioClip clip, float panPosition) {
		GameObject track = (GameObject)Instantiate(audioTrack, transform.position, audioTrack.transform.rotation);
		track.GetComponent<AudioSource>().clip = clip;
		track.GetComponent<AudioSource>().pan = panPosition;
		track.GetComponent<AudioSource>().Play();
	}
}
