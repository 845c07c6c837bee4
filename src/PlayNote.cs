/*
 * Plays a note or a blow sound while the shared changeInLength is nonzero and stops it when the
 * value returns to zero. A held key selects noteClip over blowClip, and the push or pull direction
 * at the moment the sound starts fixes the pitch until it is stopped.
 */
using UnityEngine;

public class PlayNote : MonoBehaviour {

	private float note = 0.5f;
	public float pushNote = 1f;
	public float pitchMultiplierTemp = 1f;
	public KeyCode keyCodeForThis = KeyCode.Alpha1;

	public AudioClip noteClip;
	public AudioClip blowClip;

	private AudioSource theAudioSource;
	private bool playingSound;

	private bool noteSelected;
	private float defaultNote;
	public float pushDefaultNote;
	public float pullNote;
	public float pullDefaultNote;
	private float thePitch = 1f;

	// Use this for initialization
	void Start () {

		theAudioSource = GetComponent<AudioSource> ();
		defaultNote = pullDefaultNote;
		theAudioSource.audio.pitch = defaultNote;

	}
	
	// Update is called once per frame
	void Update () {

		if (ChangeWidth.changeInLength != 0) {

				MakeNoise ();
				
		} else {
			StopNoise ();

		}

		SelectNote ();
	
	}


	void MakeNoise(){

		// playingSound latches, so the clip starts once per movement rather than every frame.
		if (playingSound == false) {


			if(ChangeWidth.changeInLength<0){

				note = pushNote;
				defaultNote = pushDefaultNote;

			} if(ChangeWidth.changeInLength>0){

				note = pullNote;
				defaultNote = pullDefaultNote;

			}

			if (noteSelected) {
				

				theAudioSource.clip = noteClip;
				
				theAudioSource.audio.pitch = (note * pitchMultiplierTemp);
				
			}
			
			
			if (noteSelected == false) {
				theAudioSource.clip = blowClip;
				theAudioSource.audio.pitch = defaultNote;
			}
			
			theAudioSource.audio.Play();
			
			playingSound = true;
			
		}
		       

	}

	void StopNoise(){
		
		if (playingSound == true) {
			
			playingSound = false;
			
			theAudioSource.audio.Stop();
			
		}
		
	}

	void SelectNote(){

		if (Input.GetKey(keyCodeForThis) && noteSelected == false) {

			// Stopping the sound on a key change makes the next Update's MakeNoise restart it with
			// the other clip and pitch, as long as movement continues.
			StopNoise();

			theAudioSource.audio.pitch = note*pitchMultiplierTemp;
			noteSelected = true;


		}

		if (Input.GetKey(keyCodeForThis)==false && noteSelected == true) {

			StopNoise();
			
			theAudioSource.audio.pitch = defaultNote;
			noteSelected = false;
			
		}
	}
}
