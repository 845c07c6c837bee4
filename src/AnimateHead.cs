/*
 * Plays a shout animation and sound while the shared ChangeWidth.changeInLength is nonzero, and
 * the arrow keys choose which clip the next shout uses.
 */
using UnityEngine;

public class AnimateHead : MonoBehaviour {

	Animator animator;
	public KeyCode shout_Key;
	AudioSource theAudioSource;
	public AudioClip audioClipLeft;
	public AudioClip audioClipRight;

	// Use this for initialization
	void Start () {

		animator = GetComponent<Animator> ();
		theAudioSource = GetComponent<AudioSource> ();
		// Each head gets its own pitch between 0.8 and 1.3, set once.
		audio.pitch = Random.Range(0.8f,1.3f);

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.LeftArrow)) {

			if(audio.clip != audioClipLeft)
				audio.clip = audioClipLeft;

		}
		
		if (Input.GetKeyDown (KeyCode.RightArrow)) {

			if(audio.clip != audioClipRight)
				audio.clip = audioClipRight;

		}


		if (ChangeWidth.changeInLength != 0) {
		
			if (Input.GetKeyDown (shout_Key)) {
		
				animator.SetBool ("shout", true);
				theAudioSource.audio.PlayDelayed (Random.Range (0,0.7f));

			}
		}
		// The shout is released outside the movement check, so the flag is cleared even after
		// movement stops.
		if (Input.GetKeyUp (shout_Key)) {
		
			animator.SetBool ("shout", false);
		
		}
	}
}
