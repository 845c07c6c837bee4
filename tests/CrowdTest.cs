/*
 * Runs the full example scene and checks where the walkers come to rest for the chosen key, across
 * a passing trigger, a tag that is gone, and a target that is not a trigger.
 */
using UnityEngine;
using Xunit;

/// <summary>The walkers, in the example's scene.</summary>
public class CrowdTest : SceneTest {

	/// <summary>The walker stays put within reach of the trigger of an object with the tag.</summary>
	static void AssertStoppedAt (GameObject walker, string tag) {
		// The walker must not move over ten idle frames, and MoveTowards lands on a tagged object
		// only when it lies within 0.8 of it.
		Vector3 stop = walker.transform.position;
		Run(10);
		Assert.Equal(stop, walker.transform.position);
		Assert.Contains(GameObject.FindGameObjectsWithTag(tag), target => Vector3.MoveTowards(stop, target.transform.position, 0.8f) == target.transform.position);
	}

	[Fact]
	public void WalkersStopOnTheTriggerOfTheChosenAttraction () {
		Scene.Build();
		Run(150, KeyCode.C);
		foreach (GameObject walker in Scene.walkers)
			AssertStoppedAt(walker, "centerPack");
	}

	[Fact]
	public void AnotherTriggerOnTheWayIsPassedAndATagNoObjectCarriesKeepsTheTarget () {
		Scene.Build();
		// No object carries centerHorizontal any more, so B picks a tag that nothing has.
		GameObject.FindGameObjectsWithTag("centerHorizontal")[0].tag = "Untagged";
		GameObject onTheWay = new GameObject("on the way");
		onTheWay.transform.position = new Vector3(-3, -4, 0);
		onTheWay.AddComponent<Collider2D>().isTrigger = true;

		// After one frame of C, 150 frames of B must still leave walker 0 at centerPack.
		Run(1, KeyCode.C);
		Run(150, KeyCode.B);
		AssertStoppedAt(Scene.walkers[0], "centerPack");
	}

	[Fact]
	public void ReachingATargetWithoutATriggerPicksARelaxedOne () {
		Scene.Build();
		// As a non-trigger, this collider never fires an enter event with a walker.
		GameObject.FindGameObjectsWithTag("centerPack")[0].GetComponent<Collider2D>().isTrigger = false;

		Run(300, KeyCode.C);
		AssertStoppedAt(Scene.walkers[0], "relaxed");
	}
}
