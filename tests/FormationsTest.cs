/*
 * Moves the four dancers by holding a formation key, Z, X or both, together with an arrow, then
 * checks that they park on the group's child slots and stay still, stop walking and have a mass of
 * 0. Each slot check goes through Vector3 equality, which allows a gap of under 1e-5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The dancers' formations, in the example's scene; a frame is a tenth of a second.</summary>
public class FormationsTest : SceneTest {

	/// <summary>Dancer i is parked on child (i + shift) % 4 of the group.</summary>
	static void AssertAtSlots (GameObject group, int shift) {
		for (int i = 0; i < 4; i++) {
			Assert.Equal(Slots(group)[(i + shift) % 4].position, Scene.dancers[i].transform.position);
			Assert.False(Scene.dancers[i].GetComponent<Animator>().GetBool("walking"));
			Assert.Equal(0f, Scene.dancers[i].GetComponent<Rigidbody2D>().mass);
		}
	}

	static Transform[] Slots (GameObject group) {
		// Enumerating a Transform lists its children in the order they were parented.
		return group.transform.Cast<Transform>().ToArray();
	}

	[Fact]
	public void SquareWhilePushingThenEachPullMovesOneSlotOnAndBothKeysMakeTheLine () {
		Scene.Build();

		// On the first frame dancer 3 is already walking and turned to 180 degrees about y.
		Run(1, KeyCode.LeftArrow, KeyCode.Z);
		Assert.True(Scene.dancers[3].GetComponent<Animator>().GetBool("walking"));
		Assert.Equal(180f, Scene.dancers[3].transform.rotation.eulerAngles.y);
		Run(90);
		AssertAtSlots(Scene.groups[0], 0);

		// One pull frame, then six seconds, moves every dancer one slot on, so dancer 3 ends up on
		// child 0.
		Run(1, KeyCode.RightArrow);
		Run(60);
		AssertAtSlots(Scene.groups[0], 1);

		// Holding Z and X together chooses the horizontal line, with the shift of 1 kept.
		Run(1, KeyCode.LeftArrow, KeyCode.Z, KeyCode.X);
		Run(90);
		AssertAtSlots(Scene.groups[2], 1);
	}

	[Fact]
	public void LeftAloneFiguresWanderAfterAPauseAndLowerTheirArmsAndAKeyWhileStillDoesNothing () {
		Scene.Build();
		Vector3[] starts = Scene.dancers.Select(dancer => dancer.transform.position).ToArray();

		// Z held without an arrow for 0.8 seconds must leave every dancer where it started.
		Run(1, KeyCode.RightArrow, KeyCode.P);
		Run(8, KeyCode.Z);
		Assert.Equal(starts, Scene.dancers.Select(dancer => dancer.transform.position));

		// After 3.6 more seconds each dancer has moved, and the right arm is lowered.
		Run(36);
		for (int i = 0; i < 4; i++) {
			Animator animator = Scene.dancers[i].GetComponent<Animator>();
			Assert.NotEqual(starts[i], Scene.dancers[i].transform.position);
			Assert.False(animator.GetBool("rightArmLift"));
			Assert.True(animator.GetBool("rightArmLower"));
		}
	}

	[Fact]
	public void AFigureMovedOffItsSlotWalksBackTwiceAfterASecond () {
		Scene.Build();
		Transform dancer = Scene.dancers[0].transform;

		Run(1, KeyCode.LeftArrow, KeyCode.Z);
		Run(40);
		Vector3 slot = Slots(Scene.groups[0])[0].position;
		// The dancer is pushed 0.5 off its slot three times; after 0.8 seconds it is still off,
		// and after 1.4 more it is back, but only the first two times.
		for (int time = 0; time < 3; time++) {
			dancer.position = new Vector3(slot.x + 0.5f, slot.y, 0);
			Run(8);
			Assert.NotEqual(slot, dancer.position);
			Run(14);
			Assert.Equal(time < 2, dancer.position == slot);
		}
	}

	[Fact]
	public void EachArrivalHoldsItsSlotTenSecondsAfresh () {
		Scene.Build();
		// Every figure walks one unit at one speed to each formation, so all hold for the same time.
		for (int i = 0; i < 4; i++) {
			AssignedPositions figure = Scene.dancers[i].GetComponent<AssignedPositions>();
			// Each slot lies one unit from the last, so at speed 1 every hop takes one second.
			figure.minSpeed = figure.maxSpeed = 1;
			figure.transform.position = new Vector3(2 * i, 0, 0);
			for (int g = 0; g < 3; g++)
				Slots(Scene.groups[g])[i].position = new Vector3(2 * i, -1 - g, 0);
		}

		KeyCode[][] formations = { new[] { KeyCode.Z }, new[] { KeyCode.X }, new[] { KeyCode.Z, KeyCode.X } };
		for (int g = 0; g < 3; g++) {
			// A single push frame with the formation keys, then ten seconds, must leave the
			// dancers parked again.
			Run(1, formations[g].Append(KeyCode.LeftArrow).ToArray());
			Run(100);
			AssertAtSlots(Scene.groups[g], 0);
		}
	}
}
