// The start: does the engine's part for the scripts in src/, on the stand-in in stubs/UnityEngine.
// It lays out the scene in code, then reads lines "[frames] KeyCode ..." from standard input, runs
// that many frames with those keys held and prints the scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>The scene, as a Unity scene would lay it out.</summary>
public static class Scene {

	/// <summary>
	/// Each frame that Main runs lasts a tenth of a second, and Engine.RunFrame hands this value on
	/// as Time.deltaTime.
	/// </summary>
	public const float deltaTime = 0.1f;
	/// <summary>
	/// Build keeps these so that Print can read the bellows width and the note player's sound
	/// afterwards.
	/// </summary>
	public static GameObject bellows, notes;
	/// <summary>
	/// Build fills each array in index order, so groups[0] is largeSquare, groups[1] smallDiamond
	/// and groups[2] horizontalLine.
	/// </summary>
	public static readonly GameObject[] groups = new GameObject[3], dancers = new GameObject[4], walkers = new GameObject[2];

	/// <summary>
	/// The GameObject constructor registers the object with the engine, so it takes part in trigger
	/// checks and tag searches; z is always 0.
	/// </summary>
	static GameObject Make (string name, float x, float y) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// Engine fires OnTriggerEnter2D when at least one collider of a pair is a trigger and the
	/// centres are closer than the summed radii; a 0.3 walker meets a 0.5 attraction at under 0.8.
	/// </summary>
	static void AddCollider (GameObject owner, float radius, bool isTrigger) {
		Collider2D collider = owner.AddComponent<Collider2D>();
		collider.radius = radius;
		collider.isTrigger = isTrigger;
	}

	/// <summary>
	/// Build is meant for an empty scene; AddComponent sends Awake at once, before the fields below
	/// are set, while Start waits for the first RunFrame, after all of them are assigned.
	/// </summary>
	public static void Build () {
		// First, so that every script reads this frame's change.
		bellows = Make("Bellows", 0, 3);
		bellows.AddComponent<ChangeWidth>();

		notes = Make("Notes", 0, 4);
		// Print's Sound reads this source through GetComponent and would fail on a null result, so
		// it has to exist.
		notes.AddComponent<AudioSource>();
		PlayNote player = notes.AddComponent<PlayNote>();
		// These clips hold only a name, which Print shows.
		player.blowClip = new AudioClip { name = "blow" };
		player.noteClip = new AudioClip { name = "note" };
		// Expected pitches are blow 1 on pull and 0.8 on push, and note 1.5 × 1.2 = 1.8 on pull
		// and 1.25 × 1.2 = 1.5 on push.
		player.pullDefaultNote = 1f;
		player.pushDefaultNote = 0.8f;
		player.pullNote = 1.5f;
		player.pushNote = 1.25f;
		player.pitchMultiplierTemp = 1.2f;

		string[] groupNames = { "largeSquare", "smallDiamond", "horizontalLine" };
		// Each row holds four flattened (x, y) pairs, so child i sits at slots[g][2i], slots[g][2i
		// + 1]; smallDiamond child 1 is at (1.5, -2), and with the group at the origin these are
		// world positions.
		float[][] slots = {
			new float[] { -1, -1, 1, -1, 1, -3, -1, -3 },
			new float[] { 0, -0.5f, 1.5f, -2, 0, -3.5f, -1.5f, -2 },
			new float[] { -3, -4.5f, -1, -4.5f, 1, -4.5f, 3, -4.5f } };
		for (int g = 0; g < 3; g++) {
			groups[g] = Make(groupNames[g], 0, 0);
			// Children are parented in index order, so enumerating a group's transform lists them
			// as slots 0 to 3.
			for (int i = 0; i < 4; i++)
				Make(groupNames[g] + " " + i, slots[g][2 * i], slots[g][2 * i + 1]).transform.parent = groups[g].transform;
		}

		// All four dancers share these two clips.
		AudioClip shoutLeft = new AudioClip { name = "shout left" }, shoutRight = new AudioClip { name = "shout right" };
		for (int i = 0; i < 4; i++) {
			// Dancers start at x = 2i − 3, that is -3, -1, 1 and 3 on y = 0.
			GameObject dancer = dancers[i] = Make("Dancer " + i, 2 * i - 3, 0);
			dancer.AddComponent<Animator>();
			dancer.AddComponent<AudioSource>();
			dancer.AddComponent<Rigidbody2D>();
			AssignedPositions positions = dancer.AddComponent<AssignedPositions>();
			positions.largeSquare = groups[0];
			positions.smallDiamond = groups[1];
			positions.horizontalLine = groups[2];
			positions.largeSquareKey = KeyCode.Z;
			positions.smallDiamondKey = KeyCode.X;
			positions.horizontalLineKey = KeyCode.H;
			TriggerAnimation arms = dancer.AddComponent<TriggerAnimation>();
			arms.rightArmLift_Key = KeyCode.P;
			arms.leftArmLift_Key = KeyCode.Q;
			AnimateHead head = dancer.AddComponent<AnimateHead>();
			head.shout_Key = KeyCode.Space;
			head.audioClipLeft = shoutLeft;
			head.audioClipRight = shoutRight;
		}

		// tags and places line up pair by pair; entry 2, centerPack, sits at (0, -2), and the
		// index in the name keeps the two relaxed objects apart.
		string[] tags = { "relaxed", "relaxed", "centerPack", "largeSquare", "centerHorizontal" };
		float[] places = { -6, 2, 6, 2, 0, -2, -5, -4, 5, -4 };
		for (int i = 0; i < tags.Length; i++) {
			GameObject attraction = Make(tags[i] + " " + i, places[2 * i], places[2 * i + 1]);
			attraction.tag = tags[i];
			AddCollider(attraction, 0.5f, true);
		}

		for (int i = 0; i < 2; i++) {
			// Walkers start at (-6, -6) and (6, -6); their colliders are not triggers, so the two
			// never raise an event with each other.
			GameObject walker = walkers[i] = Make("Walker " + i, 12 * i - 6, -6);
			walker.AddComponent<Rigidbody2D>();
			AddCollider(walker, 0.3f, false);
			WalkBy walk = walker.AddComponent<WalkBy>();
			walk.centerPack = KeyCode.C;
			walk.largeSquare = KeyCode.V;
			walk.centerHorizontal = KeyCode.B;
		}
	}
}

public static class Program {

	/// <summary>
	/// Print lists the bools in this order whenever they are true; a bool never set reads false.
	/// </summary>
	static readonly string[] animatorBools = { "walking", "shout", "rightArmLift", "rightArmLower", "leftArmLift", "leftArmLower" };

	/// <summary>
	/// At most three decimals with a dot whatever the locale: 1.15 prints "1.15", 4 prints "4" and
	/// 0.1234 prints "0.123".
	/// </summary>
	static string Number (float value) {
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}

	static string Sound (GameObject owner) {
		AudioSource source = owner.GetComponent<AudioSource>();
		return (source.clip == null ? "no clip" : source.clip.name) + " at " + Number(source.pitch) + (source.isPlaying ? " playing" : " silent");
	}

	static void Print () {
		Console.WriteLine("bellows length " + Number(Scene.bellows.transform.localScale.x) + " change " + Number(ChangeWidth.changeInLength) + "; notes: " + Sound(Scene.notes));
		foreach (GameObject dancer in Scene.dancers) {
			Animator animator = dancer.GetComponent<Animator>();
			// Where keeps only the names whose Animator bool is true.
			Console.WriteLine(dancer.name + " " + dancer.transform.position + " " + Sound(dancer) + " [" + string.Join(" ", animatorBools.Where(animator.GetBool)) + "]");
		}
		foreach (GameObject walker in Scene.walkers)
			Console.WriteLine(walker.name + " " + walker.transform.position);
	}

	public static void Main () {
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// A null separator splits on any whitespace, and empty entries are dropped, so a blank
			// line gives no words.
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			int frames;
			// A leading integer is the frame count, so "5 RightArrow Z" runs five frames;
			// otherwise one frame runs, and a blank line runs one frame with no keys.
			if (words.Length > 0 && int.TryParse(words[0], out frames))
				words = words.Skip(1).ToArray();
			else
				frames = 1;
			// Enum.IsDefined matches names exactly, so "space" or a second number rejects the
			// whole line before any frame runs.
			string wrong = words.FirstOrDefault(word => !Enum.IsDefined(typeof(KeyCode), word));
			if (wrong != null) {
				Console.WriteLine(wrong + " is not a KeyCode; line skipped");
				continue;
			}
			// Hold replaces the held set, and it takes effect when the next frame begins, so the
			// keys stay held through every frame of this line.
			Engine.Hold(words.Select(word => Enum.Parse<KeyCode>(word)).ToArray());
			for (int i = 0; i < frames; i++)
				Engine.RunFrame(Scene.deltaTime);
			// The scene is printed once per accepted line, after all its frames have run.
			Print();
		}
	}
}
