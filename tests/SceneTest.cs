using UnityEngine;
using Xunit;

// The scripts share statics and the engine's scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with the scripts' statics reset.</summary>
public abstract class SceneTest {

	protected SceneTest () {
		Engine.Clear();
		ChangeWidth.changeInLength = 0;
		AssignedPositions.npcCount = 0;
	}

	/// <summary>Holds the keys for that many frames of a tenth of a second.</summary>
	protected static void Run (int frames, params KeyCode[] keys) {
		Engine.Hold(keys);
		for (int i = 0; i < frames; i++)
			Engine.RunFrame(0.1f);
	}
}
