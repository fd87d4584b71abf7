// The example: the host's part that Unity's player and the game's scene files do. It registers the menu scene and the 30
// level scenes, each built from the object names and fields that the scripts look up, with blank placeholder materials
// (named as their fields) and placeholder clips (a length, no samples); it loads scene 0, then plays frames from the
// commands read one a line on standard input. PlayerPrefs go to PlayerPrefs.txt, or to the file PLAYERPREFS_FILE names.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example {

	/// <summary>
	/// Prefab objects made once per Start and shared by every scene build; Host.Prefab takes them
	/// out of Host.objects, so scene loads never remove them and Do and Show never find them by
	/// name.
	/// </summary>
	static GameObject gameManager, musicDirector, oneShot, particles;

	static void Main() {
		// Runs until standard input ends; a blank line does nothing, because Do ignores an empty
		// command.
		Start(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt");
		for (string line; (line = Console.ReadLine()) != null;) {
			Do(line);
		}
	}

	public static void Start(string prefsPath) {
		// Cleared so that a second Start does not append a second set of scenes. Menu becomes
		// index 0 and level n becomes index n, so loading scene 7 builds level 7.
		Host.scenes.Clear();
		Scene("Menu", Menu);
		for (int level = 1; level <= 30; level++) {
			// A for-loop variable is one variable shared by every pass, so a lambda capturing
			// level would see 31 when it runs; the copy gives each lambda its own number.
			int number = level;
			Scene(number.ToString(), () => Level(number));
		}
		// Must run before Host.Start, which loads scene 0 at once, and Menu stores gameManager and
		// musicDirector in MenuLogic.
		MakePrefabs();
		Host.Start(prefsPath);
	}

	// hover [NAME], click, press BUTTON, keys KEY..., wait SECONDS, show NAME
	public static void Do(string line) {
		string command = line.Trim().Split(' ')[0];
		// Everything after the first word, so names with spaces work: "show Blue Hex 2" gives rest
		// "Blue Hex 2".
		string rest = line.Trim().Substring(command.Length).Trim();
		// The first scene object whose name matches exactly.
		GameObject named = Host.objects.Find(o => o.name == rest);
		float seconds;
		// A bare hover sets the pointer to nothing, so the next frame sends OnMouseExit. A hover
		// or show naming no scene object only prints and plays no frame.
		if ((command == "hover" && rest != "" || command == "show") && named == null) {
			Console.WriteLine("no object named " + rest);
		} else if (command == "hover") {
			Host.hover = named;
			Host.Frame();
		} else if (command == "click") {
			Host.click = true;
			Host.Frame();
		} else if (command == "press" && (rest == "Select Blue Hex" || rest == "Destroy Empty Hex")) {
			Host.buttons.Add(rest);
			Host.Frame();
		} else if (command == "keys") {
			// Unknown words are reported but the frame is still played with the keys that did
			// parse. Host.Frame clears click, buttons and keys after the frame, so each lasts one
			// frame, while hover persists.
			foreach (string word in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				KeyCode key;
				if (Enum.TryParse(word, out key)) {
					Host.keys.Add(key);
				} else {
					Console.WriteLine("no key named " + word);
				}
			}
			Host.Frame();
		} else if (command == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// Sixty frames to a second, rounded: wait 0.5 plays 30 frames, while wait 0.001 or a
			// negative time plays none.
			for (int frame = (int)Math.Round(seconds * 60); frame > 0; frame--) {
				Host.Frame();
			}
		} else if (command == "show") {
			Show(named);
		} else if (command != "") {
			Console.WriteLine("unknown command: " + line);
		}
	}

	static void Show(GameObject shown) {
		string said = shown.name + ": position " + shown.transform.position + " scale " + shown.transform.localScale + " active " + shown.activeInHierarchy;
		// Falls back to the first direct child holding a TextMesh, so showing a save-slot hex
		// prints its Percentage text.
		TextMesh mesh = shown.GetComponent<TextMesh>() ?? Host.objects.Where(o => o.transform.parent == shown.transform).Select(o => o.GetComponent<TextMesh>()).FirstOrDefault(t => t != null);
		if (mesh != null) {
			said += " text \"" + mesh.text + "\"";
		}
		if (shown.renderer != null) {
			said += " material " + shown.renderer.material.name + " colour " + shown.renderer.material.color + " renderer " + shown.renderer.enabled;
		}
		if (shown.GetComponent<Collider>() != null) {
			said += " collider " + shown.GetComponent<Collider>().enabled;
		}
		if (shown.GetComponent<AudioSource>() != null) {
			said += " volume " + shown.GetComponent<AudioSource>().volume.ToString("0.00", CultureInfo.InvariantCulture);
		}
		Console.WriteLine(said);
	}

	static void Scene(string name, Action build) {
		// The wrapper prints the scene name each time the scene is built, so the output marks
		// every load.
		Host.scenes.Add((name, () => {
			Console.WriteLine("scene " + name);
			build();
		}));
	}

	static GameObject Make(string name, GameObject parent, params Type[] components) {
		GameObject made = new GameObject(name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		foreach (Type type in components) {
			made.AddComponent(type);
		}
		return made;
	}

	// Gives each Material field of the component a blank material named as the field.
	static T Materials<T>(T component) where T : Component {
		// Uses typeof(T), the static type, so fields declared only on a subclass are skipped, and
		// GetFields returns public fields only.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Material))) {
			field.SetValue(component, new Material(field.Name));
		}
		return component;
	}

	static AudioClip[] Clips(string name, int count, float length) {
		// Clips("Melodia A", 3, 1f) gives "Melodia A 1" to "Melodia A 3", each one second long.
		return Enumerable.Range(1, count).Select(i => new AudioClip(name + " " + i, length)).ToArray();
	}

	static void MakePrefabs() {
		gameManager = Make("Game Manager", null, typeof(GameManagerScript));
		// Index is the level number and index 0 is unused: levels 1–6 give 3, 7–10 give 4, 11–15
		// give 6, 16–20 give 8, 21–25 give 12 and 26–30 give 20. The sum is 18 + 16 + 30 + 40 + 60
		// + 100 = 264, the divisor HexSaveSlot uses.
		gameManager.GetComponent<GameManagerScript>().levelRewardGemAmounts = Enumerable.Range(0, 31).Select(level => level == 0 ? 0 : level <= 6 ? 3 : level <= 10 ? 4 : level <= 15 ? 6 : level <= 20 ? 8 : level <= 25 ? 12 : 20).ToArray();
		oneShot = Make("One Shot", null, typeof(AudioSource), typeof(AudioTrack));
		particles = Make("Block Destroy", null, typeof(ParticleSystem));
		musicDirector = Make("Music Director", null, typeof(MusicDirector));
		// One MusicManagerScript child per Track value, named after it. Only Melodia's Main Mix
		// starts audible, at volume 1; the others start at 0.
		foreach (MusicDirector.Track track in Enum.GetValues(typeof(MusicDirector.Track))) {
			MusicManagerScript music = Make(track.ToString(), musicDirector, typeof(MusicManagerScript)).GetComponent<MusicManagerScript>();
			music.noteA = Clips(track + " A", 3, 1f);
			music.noteB = Clips(track + " B", 3, 1f);
			music.wrongNote = Clips(track + " Wrong", 1, 0.5f)[0];
			music.puzzleComplete = Clips(track + " Complete", 1, 2f)[0];
			music.audioTrack = oneShot;
			Make("Main Mix", music.gameObject, typeof(AudioSource)).GetComponent<AudioSource>().volume = track == MusicDirector.Track.Melodia ? 1 : 0;
		}
		foreach (GameObject prefab in new[] { gameManager, oneShot, particles, musicDirector }) {
			Host.Prefab(prefab);
		}
	}

	static void Menu() {
		GameObject fader = Make("Fader", null, typeof(Renderer), typeof(FaderScript));
		// Inactive when the scene loads, so Host.Load's Wake skips it and its FaderScript gets no
		// Awake then.
		fader.SetActive(false);
		MenuLogic logic = Materials(Make("Menu Logic", null, typeof(MenuLogic)).GetComponent<MenuLogic>());
		logic.fader = fader;
		logic.gameManagerPrefab = gameManager;
		logic.musicManager = musicDirector;
		GameObject title = Make("Title Screen", null);
		// The z of −0.05 matches the target HexSaveSlot moves this object to, so that move changes
		// only y.
		title.transform.position = new Vector3(0, 0, -0.05f);
		for (int slot = 1; slot <= 3; slot++) {
			GameObject hex = Make("Blue Hex " + slot, title, typeof(HexSaveSlot), typeof(MeshCollider), typeof(Renderer));
			hex.GetComponent<HexSaveSlot>().saveSlot = slot;
			hex.GetComponent<HexSaveSlot>().menuLogic = logic;
			Make("Percentage", hex, typeof(TextMesh));
		}
		for (int gate = 2; gate <= 6; gate++) {
			Make("Level Gate" + gate, null, typeof(TextMesh));
		}
		Make("Big Gem Icon", null, typeof(Renderer));
		Make("Gems Number", null, typeof(TextMesh));
		for (int level = 1; level <= 30; level++) {
			GameObject hex = Make("Menu Level Hex " + level, null, typeof(Renderer), typeof(MeshCollider), typeof(MenuHexLevel));
			// Spreads the 30 hexes evenly from x −7.04 to 7.04, about 0.486 apart: level 1 sits at
			// −7.04 and level 30 at −7.04 + 29 × 14.08 / 29 = 7.04.
			hex.transform.position = new Vector3(-7.04f + (level - 1) * 14.08f / 29, 0, 0);
			// Integer division gives track 0 for levels 1–10, 1 for 11–20 and 2 for 21–30; level
			// 10 gives 9 / 10 = 0.
			hex.GetComponent<MenuHexLevel>().levelTrack = (MusicDirector.Track)((level - 1) / 10);
			Make("Locked Level Hex", hex, typeof(Renderer));
			Make("Hex Number", hex, typeof(TextMesh)).GetComponent<TextMesh>().text = level.ToString();
		}
	}

	static void Level(int level) {
		GameObject fader = Make("Fader", null, typeof(Renderer), typeof(FaderScript));
		fader.SetActive(false);
		HexScoring scoring = Make("Score Text", null, typeof(TextMesh), typeof(HexScoring)).GetComponent<HexScoring>();
		// Every level uses the same six-hex board; the even hexes 2, 4 and 6 hold the shape
		// blocks, which makes the three blue tiles counted here.
		scoring.numberOfBlueTiles = 3;
		scoring.totalNumberOfTiles = 6;
		scoring.numberOfBlueHexesRevealedAtStart = 0;
		Make("Mistakes Text", null, typeof(TextMesh)).GetComponent<TextMesh>().text = "0";
		Make("Level Name", null, typeof(TextMesh));
		Make("Hex Grid", null);
		for (int i = 1; i <= 6; i++) {
			GameObject hex = Make("Hex " + i, null, typeof(Renderer), typeof(MeshCollider), typeof(HexBehaviour), typeof(AutoParent));
			// Lays the hexes along x at −5, −3, −1, 1, 3 and 5.
			hex.transform.position = new Vector3(-5 + 2 * (i - 1), 0, 0);
			HexBehaviour behaviour = Materials(hex.GetComponent<HexBehaviour>());
			behaviour.blockDestroy = particles.GetComponent<ParticleSystem>();
			behaviour.containsShapeBlock = i % 2 == 0;
		}
		Make("Quit Button", null, typeof(MenuQuitButton), typeof(Renderer), typeof(MeshCollider));
		GameObject complete = Make("Level Complete Parent", null, typeof(LevelCompleteScript));
		Make("Level Number", Make("Top Panel", complete), typeof(TextMesh));
		GameObject left = Make("Left Panel", complete);
		foreach (string gem in new[] { "Shadow ", "Gem " }) {
			// Builds 20 shadows and 20 gems, all hidden; 20 is also the largest reward, given for
			// levels 26–30.
			for (int i = 1; i <= 20; i++) {
				Make(gem + i, left, typeof(Renderer)).renderer.enabled = false;
			}
		}
		Make("Mistake No.", Make("Right Panel", complete), typeof(TextMesh));
		foreach (LevelCompleteButtons.ButtonType type in Enum.GetValues(typeof(LevelCompleteButtons.ButtonType))) {
			// Level 30 gets no Next button.
			if (type != LevelCompleteButtons.ButtonType.Next || level < 30) {
				Make(type + " Button", complete, typeof(LevelCompleteButtons), typeof(Renderer), typeof(MeshCollider)).GetComponent<LevelCompleteButtons>().buttonType = type;
			}
		}
		GameObject blocker = Make("Click Blocker", complete, typeof(Renderer), typeof(MeshCollider));
		// The blocker's collider starts disabled.
		blocker.GetComponent<MeshCollider>().enabled = false;
		LevelCompleteScript script = Materials(complete.GetComponent<LevelCompleteScript>());
		script.fader = fader;
		script.clickBlocker = blocker;
		GameObject bigGem = Make("Big Gem", null);
		Make("Big Gem Icon", bigGem, typeof(BigGemScript), typeof(Renderer));
		Make("Gems Number", bigGem, typeof(TextMesh));
	}
}
