/*
 * Owns three music layers, each a child object with a MusicManagerScript, and sends note and
 * jingle requests to the one that currentTrack names. ChangeTrack crossfades by tweening the
 * volume of each layer's "Main Mix" child. MenuLogic spawns the director only when no "Music
 * Director(Clone)" exists, and DontDestroyOnLoad keeps that single copy across scene loads.
 */
using UnityEngine;

public class MusicDirector : MonoBehaviour {
	
	public enum Track {Melodia, Aeolian, Raindrops};
	/// <summary>
	/// Melodia, the first enum value, unless set in the Inspector. ChangeTrack treats the track
	/// named here as the one currently audible.
	/// </summary>
	public Track currentTrack;
	private MusicManagerScript melodia;
	private MusicManagerScript aeolian;
	private MusicManagerScript raindrops;
	


	/// <summary>
	/// Carries the director and its child layers into later scenes.
	/// </summary>
	void Awake () {
		DontDestroyOnLoad(this.gameObject);	
	}

	/// <summary>
	/// The children must be named exactly Melodia, Aeolian and Raindrops, and each needs a "Main
	/// Mix" child for ChangeTrack.
	/// </summary>
	void Start () {
		melodia=transform.FindChild("Melodia").GetComponent<MusicManagerScript>();
		aeolian=transform.FindChild("Aeolian").GetComponent<MusicManagerScript>();
		raindrops=transform.FindChild("Raindrops").GetComponent<MusicManagerScript>();
	}

	/// <summary>
	/// Does nothing when the target is already current. Otherwise the current mix fades to volume 0
	/// and the target to 1, both over 3 seconds with easeOutQuad, so the two overlap as a
	/// crossfade. currentTrack switches at once, so notes played during the fade already go to the
	/// new track.
	/// </summary>
	public void ChangeTrack(Track targetTrack) {
		if(targetTrack!=currentTrack){
			if(currentTrack==Track.Melodia) {
				iTween.AudioTo(melodia.transform.FindChild("Main Mix").gameObject,iTween.Hash("volume",0f,"time", 3f,"easetype", iTween.EaseType.easeOutQuad)); //FADE OUT EASE TYPE
			}
			if(currentTrack==Track.Aeolian) {
				iTween.AudioTo(aeolian.transform.FindChild("Main Mix").gameObject,iTween.Hash("volume",0f,"time", 3f,"easetype", iTween.EaseType.easeOutQuad)); //FADE OUT EASE TYPE
			}
			if(currentTrack==Track.Raindrops) {
				iTween.AudioTo(raindrops.transform.FindChild("Main Mix").gameObject,iTween.Hash("volume",0f,"time", 3f,"easetype", iTween.EaseType.easeOutQuad)); //FADE OUT EASE TYPE
			}
			
			if(targetTrack==Track.Melodia) {
				iTween.AudioTo(melodia.transform.FindChild("Main Mix").gameObject,iTween.Hash("volume",1f,"time", 3f,"easetype", iTween.EaseType.easeOutQuad)); //FADE IN EASE TYPE
				currentTrack=Track.Melodia;
			}
			if(targetTrack==Track.Aeolian) {
				iTween.AudioTo(aeolian.transform.FindChild("Main Mix").gameObject,iTween.Hash("volume",1f,"time", 3f,"easetype", iTween.EaseType.easeOutQuad)); //FADE IN EASE TYPE
				currentTrack=Track.Aeolian;
			}
			if(targetTrack==Track.Raindrops) {
				iTween.AudioTo(raindrops.transform.FindChild("Main Mix").gameObject,iTween.Hash("volume",1f,"time", 3f,"easetype", iTween.EaseType.easeOutQuad)); //FADE IN EASE TYPE
				currentTrack=Track.Raindrops;
			}
		}
	}
	
	/// <summary>
	/// This method and the Play methods below forward to the current track's manager and pass
	/// panPosition through unchanged.
	/// </summary>
	public void PlayNoteA(float panPosition) {
		if(currentTrack==Track.Melodia) {
			melodia.PlayNoteA(panPosition);
		}
		if(currentTrack==Track.Aeolian) {
			aeolian.PlayNoteA(panPosition);
		}
		if(currentTrack==Track.Raindrops) {
			raindrops.PlayNoteA(panPosition);
		}
	}
	
	public void PlayNoteB(float panPosition) {
		if(currentTrack==Track.Melodia) {
			melodia.PlayNoteB(panPosition);
		}
		if(currentTrack==Track.Aeolian) {
			aeolian.PlayNoteB(panPosition);
		}
		if(currentTrack==Track.Raindrops) {
			raindrops.PlayNoteB(panPosition);
		}
	}
	
	public void PlayPuzzleComplete() {
		if(currentTrack==Track.Melodia) {
			melodia.PlayPuzzleComplete();
		}
		if(currentTrack==Track.Aeolian) {
			aeolian.PlayPuzzleComplete();
		}
		if(currentTrack==Track.Raindrops) {
			raindrops.PlayPuzzleComplete();
		}
	}
	
	public void PlayWrongNote(float panPosition) {
		if(currentTrack==Track.Melodia) {
			melodia.PlayWrongNote(panPosition);
		}
		if(currentTrack==Track.Aeolian) {
			aeolian.PlayWrongNote(panPosition);
		}
		if(currentTrack==Track.Raindrops) {
			raindrops.PlayWrongNote(panPosition);
		}
	}
}
