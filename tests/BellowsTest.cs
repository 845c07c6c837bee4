/*
 * Drives a lone ChangeWidth by arrow and letter keys and checks the shared change and the width.
 */
using UnityEngine;
using Xunit;

public class BellowsTest : SceneTest {

	[Fact]
	public void PullStretchesToTheMaximumPushShrinksReleaseStops () {
		ChangeWidth bellows = new GameObject("Bellows").AddComponent<ChangeWidth>();
		bellows.baseAddPull = 0.5f;

		// One pull frame gives a change of 1.5 and a width of 1 + 1.5 × 0.1 = 1.15.
		Run(1, KeyCode.RightArrow);
		Assert.Equal(1.5f, ChangeWidth.changeInLength);
		Assert.Equal(1.15f, bellows.transform.localScale.x, 4);

		Run(30, KeyCode.D);
		Assert.Equal(0f, ChangeWidth.changeInLength);
		Assert.InRange(bellows.transform.localScale.x, 4f, 4.15f);

		Run(1, KeyCode.LeftArrow);
		float length = bellows.transform.localScale.x;
		Assert.Equal(-0.7f, ChangeWidth.changeInLength, 4);
		Run(1, KeyCode.A);
		// A push changes the width by -0.7 × 0.1 = -0.07 per frame.
		Assert.Equal(length - 0.07f, bellows.transform.localScale.x, 4);

		Run(1);
		Assert.Equal(0f, ChangeWidth.changeInLength);
		Assert.Equal(length - 0.07f, bellows.transform.localScale.x, 4);
	}
}
