/*
 * Checks the note player's clip and pitch for each arrow, with and without Alpha1, and the dancer
 * head's shout and arm poses, each of which responds only while an arrow is held.
 */
using UnityEngine;
using Xunit;

/// <summary>The note player, the heads' shout and the arm poses, in the example's scene.</summary>
public class SoundAndPoseTest : SceneTest {

	/// <summary>
	/// The pitch is compared to four decimal places.
	/// </summary>
	static void AssertPlays (AudioSource sound, AudioClip clip, float pitch) {
		Assert.True(sound.isPlaying);
		Assert.Same(clip, sound.clip);
		Assert.Equal(pitch, sound.pitch, 4);
	}

	[Fact]
	public void NotesBlowAtTheDefaultPitchesPlayTheNoteWithItsKeyAndStopWhenStill () {
		Scene.Build();
		PlayNote player = Scene.notes.GetComponent<PlayNote>();
		AudioSource sound = Scene.notes.GetComponent<AudioSource>();

		// A pull with no number key blows at pullDefaultNote, 1.
		Run(1, KeyCode.RightArrow);
		AssertPlays(sound, player.blowClip, player.pullDefaultNote);
		// Alpha1 switches to the note clip at 1.5 × 1.2 = 1.8.
		Run(2, KeyCode.RightArrow, KeyCode.Alpha1);
		AssertPlays(sound, player.noteClip, player.pullNote * player.pitchMultiplierTemp);
		// A frame with no key stops the sound.
		Run(1);
		Assert.False(sound.isPlaying);

		Run(1, KeyCode.LeftArrow);
		AssertPlays(sound, player.blowClip, player.pushDefaultNote);
		Run(2, KeyCode.LeftArrow, KeyCode.Alpha1);
		AssertPlays(sound, player.noteClip, player.pushNote * player.pitchMultiplierTemp);
	}

	[Fact]
	public void ShoutOnlyWhileTheBellowsMovesWithTheArrowsClip () {
		Scene.Build();
		AnimateHead head = Scene.dancers[0].GetComponent<AnimateHead>();
		Animator animator = head.GetComponent<Animator>();
		AudioSource voice = head.GetComponent<AudioSource>();

		// With the bellows still, Space gives a pitch in range but no shout, and the voice stays
		// silent.
		Run(1, KeyCode.Space);
		Assert.InRange(voice.pitch, 0.8f, 1.3f);
		Assert.False(animator.GetBool("shout"));
		Assert.False(voice.isPlaying);

		// A push frame comes first, and Space on the second push frame shouts with the left clip.
		Run(1, KeyCode.LeftArrow);
		Run(1, KeyCode.LeftArrow, KeyCode.Space);
		Assert.True(animator.GetBool("shout"));
		Assert.True(voice.isPlaying);
		Assert.Same(head.audioClipLeft, voice.clip);

		// A pull frame ends the shout and sets the right clip.
		Run(1, KeyCode.RightArrow);
		Assert.False(animator.GetBool("shout"));
		Assert.Same(head.audioClipRight, voice.clip);
	}

	/// <summary>
	/// Lift and Lower must always be opposite for the same arm.
	/// </summary>
	static void AssertPose (Animator animator, string arm, bool lifted) {
		Assert.Equal(lifted, animator.GetBool(arm + "Lift"));
		Assert.Equal(!lifted, animator.GetBool(arm + "Lower"));
	}

	[Fact]
	public void ArmPosesFollowTheKeysWhileMovingAndHoldWhileStill () {
		Scene.Build();
		Animator animator = Scene.dancers[0].GetComponent<Animator>();

		Run(1, KeyCode.RightArrow, KeyCode.P);
		AssertPose(animator, "rightArm", true);
		AssertPose(animator, "leftArm", false);

		// Q with no arrow leaves the previous pose unchanged.
		Run(1, KeyCode.Q);
		AssertPose(animator, "rightArm", true);
		AssertPose(animator, "leftArm", false);

		Run(1, KeyCode.LeftArrow, KeyCode.Q);
		AssertPose(animator, "rightArm", false);
		AssertPose(animator, "leftArm", true);
	}
}
