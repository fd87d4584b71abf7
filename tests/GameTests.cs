/*
 * Drives the whole game through scripted commands and checks the resulting scene objects, texts,
 * materials and saved PlayerPrefs. The helpers write a prefs file, start the game and send
 * commands one at a time. Enter picks a save slot and opens a level from the map, and Finish
 * clears a level after a chosen number of wrong selections. Lookups go straight through
 * Host.objects, so they also see inactive objects.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game as the example does, with PlayerPrefs in a file of the tests' own, then plays it by commands.
// The stand-in's state is global: the tests of this one class run one at a time.
public class GameTests {

	/// <summary>
	/// One fixed path, rewritten by every Start, so a later Example.Start within a test reads back
	/// whatever the game saved in between.
	/// </summary>
	static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "program-tests-playerprefs.txt");

	static void Start(string prefs = "") {
		// Prefs are given as space-separated key=value pairs and stored one per line, so
		// "1-NumberOfGems=30 2-Level1=3" becomes two lines, and the default empty string leaves an
		// empty file.
		File.WriteAllText(prefsFile, prefs.Replace(' ', '\n'));
		Example.Start(prefsFile);
	}

	static void Do(params string[] commands) {
		foreach (string command in commands) {
			Example.Do(command);
		}
	}

	static GameObject Find(string name) {
		// Unlike GameObject.Find, this also matches inactive objects; a removed object has left
		// Host.objects, so null here means destroyed.
		return Host.objects.Find(o => o.name == name);
	}

	static string Text(string name) {
		GameObject named = Find(name);
		// Objects without their own TextMesh are read from a child named Percentage; an object
		// with neither throws.
		return (named.GetComponent<TextMesh>() ?? named.transform.FindChild("Percentage").GetComponent<TextMesh>()).text;
	}

	static void Enter(int slot, int level) {
		Do("hover Blue Hex " + slot, "click", "wait 1.5", "hover Menu Level Hex " + level, "click", "wait 1");
	}

	static void Finish(int mistakes) {
		// Each mistake is a Select on the still-present empty Hex 1, which
		// HexesAreRemovedOrSelectedAndWrongMovesCountAMistake shows counts one; then the three
		// empty hexes are destroyed, the three blue ones are selected, and the last wait gives the
		// panel time.
		Do("hover Hex 1");
		for (int i = 0; i < mistakes; i++) {
			Do("press Select Blue Hex");
		}
		Do("press Destroy Empty Hex", "hover Hex 3", "press Destroy Empty Hex", "hover Hex 5", "press Destroy Empty Hex");
		Do("hover Hex 2", "press Select Blue Hex", "hover Hex 4", "press Select Blue Hex", "hover Hex 6", "press Select Blue Hex", "wait 3");
	}

	[Fact]
	public void StartOpensTheMenuWithOneMusicDirectorAndFadesIn() {
		Start();
		Do("wait 1");
		Assert.Equal(0f, Find("Fader").renderer.material.color.a);
		Assert.Equal(0f, Find("Title Screen").transform.position.y);
		Enter(1, 1);
		Do("hover Quit Button", "click", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(-13f, Find("Title Screen").transform.position.y);
		// Scene 0 is built again on the return, yet only one music director clone may exist.
		Assert.Single(Host.objects, o => o.name == "Music Director(Clone)");
	}

	[Fact]
	public void SaveSlotShowsItsShareAndIsChosenByAClick() {
		Start("1-NumberOfGems=30");
		// 30 gems of the 264 that the big gem needs below is 11.4%, shown as 11%; slot 2 has no
		// gems.
		Assert.Equal("11%", Text("Blue Hex 1"));
		Assert.Equal("0%", Text("Blue Hex 2"));
		Do("hover Blue Hex 2", "click", "wait 1");
		Assert.Equal(2, Find("Game Manager(Clone)").GetComponent<GameManagerScript>().currentSaveSlot);
		Assert.Equal(-13f, Find("Title Screen").transform.position.y);
		Assert.Equal("X 0", Text("Gems Number"));
	}

	[Fact]
	public void ControlAndANumberClearOnlyThatSlot() {
		Start("1-NumberOfGems=30 2-NumberOfGems=30 2-Level1=3");
		Do("keys Alpha2");
		Assert.Equal("11%", Text("Blue Hex 2"));
		// A number key alone clears nothing; with LeftControl held, it clears slot 2 and slot 1
		// keeps its 11%.
		Do("keys LeftControl Alpha2");
		Assert.Equal("0%", Text("Blue Hex 2"));
		Assert.Equal("11%", Text("Blue Hex 1"));
		// Restarting reads the file again, so the cleared key must also be gone from what was
		// saved.
		Example.Start(prefsFile);
		Assert.Equal(-1, PlayerPrefs.GetInt("2-Level1", -1));
		Assert.Equal("11%", Text("Blue Hex 1"));
	}

	[Fact]
	public void MapShowsGatesMaterialsGemsAndUnlocksAWorldWithAnAnimation() {
		Start("1-NumberOfGems=12 1-Level1=3 1-Level2=1");
		Do("hover Blue Hex 1", "click", "wait 2");
		// Both map tests fit Gate3 showing 30 less the gems held: 12 gems give 18 here, and 29
		// give 1 below.
		Assert.Equal("0", Text("Level Gate2"));
		Assert.Equal("18", Text("Level Gate3"));
		Assert.Equal("X 12", Text("Gems Number"));
		// Level1=3 expects perfectHex, Level2=1 expects completeHex, and the unplayed level 3
		// expects defaultHex.
		Assert.Equal(new[] { "perfectHex", "completeHex", "defaultHex" }, new[] { 1, 2, 3 }.Select(i => Find("Menu Level Hex " + i).renderer.material.name));
		Assert.True(Find("Menu Level Hex 10").GetComponent<MeshCollider>().enabled);
		// Scale 0 means the unlock animation has shrunk the lock away, and the saved Animation2
		// flag marks it as shown.
		Assert.Equal(0f, Find("Menu Level Hex 10").transform.FindChild("Locked Level Hex").localScale.x);
		Assert.False(Find("Menu Level Hex 11").GetComponent<MeshCollider>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("1-Animation2"));
		Assert.NotEqual("bigHexPerfect", Find("Big Gem Icon").renderer.material.name);
	}

	[Fact]
	public void WorldOpensAtItsThresholdWithoutASecondAnimationAndTheBigGemAtAllGems() {
		Start("1-NumberOfGems=29 1-Animation2=1");
		Do("hover Blue Hex 1", "click", "wait 2");
		GameObject hex = Find("Menu Level Hex 7");
		Assert.True(hex.GetComponent<MeshCollider>().enabled);
		// With Animation2 already saved, the lock is only hidden and keeps scale 1, so no second
		// animation runs.
		Assert.False(hex.transform.FindChild("Locked Level Hex").renderer.enabled);
		Assert.Equal(1f, hex.transform.FindChild("Locked Level Hex").localScale.x);
		Assert.False(Find("Menu Level Hex 11").GetComponent<MeshCollider>().enabled);
		Assert.Equal("1", Text("Level Gate3"));
		Start("1-NumberOfGems=264");
		Do("hover Blue Hex 1", "click");
		Assert.Equal("0", Text("Level Gate6"));
		Assert.Equal("bigHexPerfect", Find("Big Gem Icon").renderer.material.name);
	}

	[Fact]
	public void LevelHexHighlightsShakesAndLoadsItsLevelButALockedOneTakesNoClick() {
		Start("1-NumberOfGems=30 1-Animation2=1 1-Animation3=1");
		// Hex 16 is still locked at 30 gems, so the click leaves the menu loaded.
		Do("hover Blue Hex 1", "click", "wait 1", "hover Menu Level Hex 16", "click", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Do("hover Menu Level Hex 11");
		Assert.Equal("defaultHexHighlighted", Find("Menu Level Hex 11").renderer.material.name);
		Assert.NotEqual(0f, Find("Menu Level Hex 11").transform.localEulerAngles.x);
		Do("click", "wait 1");
		Assert.Equal("11", Application.loadedLevelName);
		Assert.Equal(MusicDirector.Track.Aeolian, Find("Music Director(Clone)").GetComponent<MusicDirector>().currentTrack);
	}

	[Fact]
	public void HexesAreRemovedOrSelectedAndWrongMovesCountAMistake() {
		Start();
		Enter(1, 1);
		Assert.Equal("Level 01", Text("Level Name"));
		Assert.Equal("Hex Grid", Find("Hex 1").transform.parent.gameObject.name);
		// Select on an empty hex is a mistake and leaves the hex in place; Destroy then removes it
		// and leaves a Block Destroy clone.
		Do("hover Hex 1", "press Select Blue Hex");
		Assert.Equal("1", Text("Mistakes Text"));
		Assert.NotNull(Find("Hex 1"));
		Do("press Destroy Empty Hex");
		Assert.Null(Find("Hex 1"));
		Assert.NotNull(Find("Block Destroy(Clone)"));
		Do("hover Hex 2", "press Destroy Empty Hex", "wait 0.5");
		Assert.Equal("2", Text("Mistakes Text"));
		// Destroy on a blue hex is a second mistake, and half a second later the hex is back in
		// its place; positions are compared as strings.
		Assert.Equal(new Vector3(-3, 0, 0).ToString(), Find("Hex 2").transform.position.ToString());
		Do("press Select Blue Hex", "press Select Blue Hex");
		Assert.Equal("2", Text("Score Text"));
		Do("wait 0.5");
		Assert.Null(Find("Hex 2"));
	}

	[Fact]
	public void CompletedLevelSlidesInThePanelAndAwardsAndSavesGems() {
		Start();
		Enter(1, 1);
		Finish(1);
		Assert.Equal("1", Text("Mistake No."));
		// One mistake still earns all 3 gems, with Gem 3 lit and Gem 4 not, and the panel comes to
		// rest at y = 2.72.
		Assert.Equal("X 3", Text("Gems Number"));
		Assert.Equal(2.72f, Find("Top Panel").transform.localPosition.y);
		Assert.True(Find("Gem 3").renderer.enabled);
		Assert.False(Find("Gem 4").renderer.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("1-Level1"));
		Assert.Equal(3, PlayerPrefs.GetInt("1-NumberOfGems"));
	}

	[Fact]
	public void GemsFallWithMistakesToOneAndAReplayKeepsTheBest() {
		Start();
		Enter(1, 1);
		Finish(2);
		Assert.Equal(2, PlayerPrefs.GetInt("1-Level1"));
		Assert.Equal("notUnlockedShadow", Find("Shadow 3").renderer.material.name);
		Do("hover Retry Button", "click", "wait 1");
		Finish(10);
		Assert.True(Find("Gem 1").renderer.enabled);
		Assert.False(Find("Gem 2").renderer.enabled);
		Assert.Equal("X 2", Text("Gems Number"));
		// Ten mistakes show 1 gem, but the saved best for the level and the total both stay at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("1-Level1"));
		Assert.Equal(2, PlayerPrefs.GetInt("1-NumberOfGems"));
		Do("hover Retry Button", "click", "wait 1");
		Finish(0);
		// A perfect replay raises the total only by the improvement, from 2 to 3, not by the 3
		// gems it earned.
		Assert.Equal(3, PlayerPrefs.GetInt("1-Level1"));
		Assert.Equal(3, PlayerPrefs.GetInt("1-NumberOfGems"));
	}

	[Fact]
	public void PanelButtonsTintAndLoadThisTheNextLevelOrTheMenuButTheLastHasNoNext() {
		Start("1-NumberOfGems=264 1-Animation2=1 1-Animation3=1 1-Animation4=1 1-Animation5=1 1-Animation6=1");
		Enter(1, 1);
		Do("hover Next Button");
		Assert.Equal(0.95f, Find("Next Button").renderer.material.color.r);
		Do("click", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		Do("hover Hex 1", "press Select Blue Hex", "hover Retry Button", "click", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		// Retry reloads the same level with the mistake count back at 0.
		Assert.Equal("0", Text("Mistakes Text"));
		Do("hover Menu Button", "click", "wait 1", "hover Menu Level Hex 30", "click", "wait 1");
		Assert.Equal(30, Application.loadedLevel);
		// Level 30 is the last level, so it has no Next Button, and after finishing it the Menu
		// Button sits lower, at y = -3.25.
		Assert.Null(Find("Next Button"));
		Finish(0);
		Assert.Equal(-3.25f, Find("Menu Button").transform.localPosition.y);
	}

	[Fact]
	public void TracksCrossfadeAndEachNotePlaysOnceOnTheCurrentTrackThenGoes() {
		Start("1-NumberOfGems=30 1-Animation2=1 1-Animation3=1");
		Enter(1, 11);
		Do("wait 2");
		Assert.Equal(0f, Find("Melodia").transform.FindChild("Main Mix").GetComponent<AudioSource>().volume);
		// After two seconds, the crossfade has moved the whole volume from Melodia to Aeolian.
		Assert.Equal(1f, Find("Aeolian").transform.FindChild("Main Mix").GetComponent<AudioSource>().volume);
		Do("hover Hex 2", "press Select Blue Hex", "hover Hex 4", "press Select Blue Hex", "hover Hex 1", "press Select Blue Hex");
		AudioSource[] played = Host.objects.Where(o => o.name == "One Shot(Clone)").Select(o => o.GetComponent<AudioSource>()).ToArray();
		// The two right selects play the track's A notes in order, and the select on empty Hex 1
		// plays a wrong note.
		Assert.Equal(new[] { "Aeolian A 1", "Aeolian A 2", "Aeolian Wrong 1" }, played.Select(s => s.clip.name));
		// The first note's pan is -3/7.04, about -0.43.
		Assert.Equal(-3 / 7.04f, played[0].pan);
		Do("wait 1.1");
		Assert.DoesNotContain(Host.objects, o => o.name == "One Shot(Clone)");
	}

	[Fact]
	public void SaveSlotAndGemsLastAcrossScenesAndStarts() {
		Start();
		Enter(2, 1);
		GameObject manager = Find("Game Manager(Clone)");
		Finish(0);
		Do("hover Menu Button", "click", "wait 1");
		// The manager is the same instance after the menu load, so it is kept across scenes rather
		// than rebuilt.
		Assert.Same(manager, Find("Game Manager(Clone)"));
		Assert.Equal("perfectHex", Find("Menu Level Hex 1").renderer.material.name);
		Example.Start(prefsFile);
		// 3 gems of 264 is 1.1%, shown as 1% for slot 2 after a fresh start.
		Assert.Equal("1%", Text("Blue Hex 2"));
	}
}
