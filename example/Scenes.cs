// The start, host's part: builds in code the scenes that Unity would load, with blank placeholders for art.
using System;
using UnityEngine;

/// <summary>
/// Each Build resets the engine, adds GameConstants, then adds the scene's objects and ends with
/// Engine.Load, which sends Awake only if the scene is not yet loaded.
/// </summary>
public static class Scenes {

	public static void Build(string scene) {
		Engine.Reset();
		GameConstants constants = Add<GameConstants>("GameConstants");
		if (scene == "minimalism") {
			Add<GameController>("GameController");
			Add<IntroController>("IntroController");
			TitleController title = Add<TitleController>("TitleController");
			GameRulesController rules = Add<GameRulesController>("GameRulesController");
			// Loading here gives the four controllers their Awake before the camera and levels
			// exist; the Load at the end then returns at once, since the scene is already loaded.
			Engine.Load();
			title.TitleCamera = new GameObject("TitleCamera", true).AddComponent<TitleCameraController>().transform;
			// The array is shared, so every level's screen gets the same three textures.
			Texture[] textures = { new Texture { name = "texture01" }, new Texture { name = "texture02" }, new Texture { name = "texture03" } };
			// Each level goes by reflection into the matching public field, so level 3 fills
			// LevelPrefab03 with "Level03"; a missing field makes GetField return null and
			// SetValue throw.
			for (int i = 1; i <= constants.MaxLevel; i++) {
				typeof(GameRulesController).GetField("LevelPrefab" + i.ToString("00")).SetValue(rules, Level("Level" + i.ToString("00"), constants, textures));
			}
		} else if (scene == "flying") {
			Add<GameRulesController>("GameRulesController");
			Add<FlyingPerformer>("Player").FireballBullet = new GameObject("Fireball", true).transform;
			Add<FlyingController>("FlyingController");
		} else if (scene == "2d") {
			Add<GameRulesController>("GameRulesController");
			Add<My2DPlayerPerformer>("Player");
			Add<My2DController>("My2DController");
		} else {
			// By the time this throws, Reset has already run and GameConstants has been added.
			throw new ArgumentException("no scene " + scene + ": minimalism, flying or 2d");
		}
		Engine.Load();
	}

	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	// a level: the Goal away from the Player, who stands for Unity's standard First Person Controller
	static Transform Level(string name, GameConstants constants, Texture[] textures) {
		GameObject level = new GameObject(name, true);
		level.AddComponent<LevelAdditional>();
		// The Goal sits 10 along z from the level and has a collider, so the engine's trigger
		// check can report its overlap with the Player's collider.
		Child(level, "Goal", 0, 0, 10).AddComponent<Collider>();
		GameObject player = Child(level, "Player", constants.PlayerStartX, constants.PlayerStartY, constants.PlayerStartZ);
		player.AddComponent<Collider>();
		player.AddComponent<FPCAdditional>();
		GameObject flashlight = Child(player, "Flashlight", 0, 0, 0);
		flashlight.AddComponent<Light>();
		flashlight.AddComponent<FlashlightController>();
		Child(level, "Paper", 2, 0, 0).AddComponent<DroppedPaperController>();
		GameObject screen = Child(level, "Screen", 0, 3, 10);
		screen.AddComponent<Renderer>();
		MovieController movie = screen.AddComponent<MovieController>();
		movie.texture01 = textures[0];
		movie.texture02 = textures[1];
		movie.texture03 = textures[2];
		movie.AnimationMax = 3;
		movie.AnimationRate = 0.5f;
		return level.transform;
	}

	static GameObject Child(GameObject parent, string name, float x, float y, float z) {
		// The parent is set before localPosition, so x, y and z are offsets from the parent, as
		// with the Flashlight placed at the Player's own position.
		GameObject child = new GameObject(name, true);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}
}
