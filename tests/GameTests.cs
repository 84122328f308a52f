// The game as played through the start (example/): its scenes, built and fed typed input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scenes minimalism, flying and 2d through a Host, one text line at a time, and checks
/// what was printed, which objects are live in Engine.Objects, and the values of lights, renderers,
/// ambient light and transforms. One host and one output writer are shared across the calls in a
/// test. Play with a scene name starts a new host, and Play with null carries on with the current
/// one, so each test's first call must name a scene.
/// </summary>
public class GameTests {
	Host host;
	readonly StringWriter output = new StringWriter();

	// plays the lines on a new host of the scene, or on the last one when scene is null; returns what they printed
	string Play(string scene, params string[] lines) {
		if (scene != null) host = new Host(scene, output);
		// Clearing the shared writer makes each call return only what its own lines printed, and
		// it also drops the earlier output for any later reads of output.
		output.GetStringBuilder().Clear();
		foreach (string line in lines) host.Play(line);
		return output.ToString();
	}

	static GameObject Live(string name) {
		// Single throws when no live object, or more than one, has the name, so this helper also
		// checks that the name is unique.
		return Engine.Objects.Single(o => o.name == name);
	}

	/// <summary>
	/// The three title labels, each printed in quotes on its own line, as they are expected after
	/// the intro ends and before TitleCamera(Clone) appears.
	/// </summary>
	const string Title = "\"MINIMALISM : FIND THE RED CUBE \"\n\"by J.Sample, 2013\"\n\"Press [LMB] to START!\"\n";

	[Fact]
	public void StartEndsTheIntroAndShowsTheTitle() {
		string shown = Play("minimalism", "*3");
		Assert.Contains(Title + "+ TitleCamera(Clone)\n", shown);
		Assert.False(Screen.showCursor);
	}

	[Fact]
	public void EscapeOnTheIntroOrTitleQuits() {
		Assert.EndsWith("quit\n", Play("minimalism", "Escape"));
		Assert.EndsWith(Title + "+ TitleCamera(Clone)\nquit\n", Play("minimalism", "*3", "Escape"));
	}

	[Fact]
	public void Fire1OnTheTitleStartsAGame() {
		string shown = Play("minimalism", "*3", "Fire1");
		Assert.EndsWith("+ Level01(Clone)\n+ Goal\n+ Player\n+ Flashlight\n+ Paper\n+ Screen\n- TitleCamera(Clone)\n\"Level  : 1 \"\n\"Deaths : 0 \"\n", shown);
	}

	[Fact]
	public void ReachingTheGoalGoesToTheNextLevelAndAfterTheLastToTheFirst() {
		Play("minimalism", "*3", "Fire1");
		for (int level = 2; level <= 11; level++) {
			// The tenth goal wraps around: when level is 11, next is "01", so the pattern expects
			// Level10(Clone) removed, Level01(Clone) added and "Level  : 1" shown.
			string next = (level > 10 ? 1 : level).ToString("00");
			Assert.Matches("- Level" + (level - 1).ToString("00") + @"\(Clone\)(.|\n)*\+ Level" + next + @"\(Clone\)(.|\n)*Level  : " + int.Parse(next) + " ", Play(null, "move Player 0 0 10", "*2"));
		}
		// After the wrap, only one level object is live, which shows that each earlier level was
		// removed and not just hidden.
		Assert.Equal(new[] { "Level01(Clone)" }, Engine.Objects.Where(o => o.name.StartsWith("Level")).Select(o => o.name));
	}

	[Fact]
	public void FallingCountsADeathAndGoesBackToTheTitleUntilFire1IsPressedAgain() {
		Play("minimalism", "*3", "Fire1");
		string shown = Play(null, "move Player 0 -41 -5", "Fire1 *10");
		Assert.Contains("- Level01(Clone)", shown);
		Assert.EndsWith(Title + "+ TitleCamera(Clone)\n", shown);
		Assert.Contains("+ Level01(Clone)", Play(null, "", "Fire1"));
		// Play cleared output at its start, so this reads only the last call's output. The death
		// count shown there is the one from the new game.
		Assert.EndsWith("\"Deaths : 1 \"\n", output.ToString());
	}

	[Fact]
	public void EscapeInAGameGoesBackToTheTitle() {
		Play("minimalism", "*3", "Fire1");
		string shown = Play(null, "Escape", "");
		Assert.Contains("- Level01(Clone)\n- Goal\n- Player\n- Flashlight\n- Paper\n- Screen\n", shown);
		Assert.EndsWith(Title, shown);
	}

	[Fact]
	public void FlashlightFlashesFor02SecondsAtMostOnceASecondAndNotInTheLevelsFirstSecond() {
		Play("minimalism", "*3", "Fire1");
		Light light = Live("Flashlight").GetComponent<Light>();
		// Intensity is read after each line, so the array records it at six points while Fire1
		// keeps being held.
		float[] seen = new[] { "Fire1 *5", "Fire1 *40", "Fire1 *10", "Fire1 *10", "Fire1 *30", "Fire1 *10" }.Select(line => {
			Play(null, line);
			return light.intensity;
		}).ToArray();
		Assert.Equal(new[] { 0f, 0f, 6f, 0f, 0f, 6f }, seen);
	}

	[Fact]
	public void ScreenTexturesGoRoundAtTheAnimationRate() {
		Play("minimalism", "*3", "Fire1");
		Renderer screen = Live("Screen").GetComponent<Renderer>();
		string[] seen = new[] { "*12", "*25", "*25", "*25" }.Select(line => {
			Play(null, line);
			// Until the screen's first texture change, mainTexture stays null, and that null is
			// the first expected entry.
			return screen.material.mainTexture == null ? null : screen.material.mainTexture.name;
		}).ToArray();
		Assert.Equal(new[] { null, "texture02", "texture03", "texture01" }, seen);
	}

	[Fact]
	public void PaperLandsWithin04OfItsPlace() {
		Play("minimalism", "*3", "Fire1");
		for (int level = 1; level <= 10; level++) {
			// The paper is checked once per level for all ten levels, and each pass then sends the
			// player to the goal to load the next level.
			Vector3 offset = Live("Paper").transform.position - new Vector3(2, 0, 0);	// its place in the level prefab (Scenes)
			Assert.True(Math.Abs(offset.x) <= 0.4f && Math.Abs(offset.y) <= 0.4f && Math.Abs(offset.z) <= 0.4f, offset.x + " " + offset.y + " " + offset.z);
			Play(null, "move Player 0 0 10", "*2");
		}
	}

	[Fact]
	public void AmbientLightRisesFromBlackWhileThePlayerIsBelow55() {
		Play("minimalism", "*3", "Fire1", "move Player 0 6 -5", "*10");
		Assert.Equal(0f, RenderSettings.ambientLight.r);
		Play(null, "move Player 0 0 -5", "");
		// The fourth argument rounds both values to four decimal places, which allows for float
		// error.
		Assert.Equal(0.02f, RenderSettings.ambientLight.r, 4);
		Play(null, "*10");
		Assert.InRange(RenderSettings.ambientLight.r, 0.1f, 0.12f);
		Assert.Equal(RenderSettings.ambientLight.r, RenderSettings.ambientLight.b);
	}

	[Fact]
	public void FlyingAxesMoveThePlayerDampedAndSquaredAndFire1ShootsOnceIn0125Seconds() {
		Play("flying", "Horizontal=1 *10", "Horizontal=0.5 Vertical=-0.5");
		Vector3 position = Live("Player").transform.position;
		// Rounding to four places before the sequence comparison stops float error from failing
		// the exact match.
		Assert.Equal(new[] { 6.2121f, 0f, -0.2121f }, new[] { position.x, position.y, position.z }.Select(v => (float)Math.Round(v, 4)));
		string shown = Play(null, "Fire1 *7", "*10", "Fire1 *14");
		// Only lines that equal "+ Fireball(Clone)" exactly are counted, so other objects' lines
		// do not add to the count of three shots.
		Assert.Equal(3, shown.Split('\n').Count(line => line == "+ Fireball(Clone)"));
	}

	[Fact]
	public void TwoDAxesMoveThePlayerUpsideDownAndAStepOutOfBoundsIsTakenBack() {
		Play("2d", "Vertical=1 *5", "Horizontal=1 *5");
		Assert.Equal(3f, Live("Player").transform.position.x, 4);
		Assert.Equal(-3f, Live("Player").transform.position.y, 4);
		Play(null, "Vertical=1 *40");
		// The expected -19.8 is where the player stops after 40 frames of Vertical=1, so a further
		// step past that point does not count.
		Assert.Equal(-19.8f, Live("Player").transform.position.y, 4);
	}
}
