/*
 * Each builder only creates objects and fills their fields; Engine.Load runs the one for the level
 * asked for, then wakes what it made in creation order, and Start follows on the next frame. Menu
 * and Level both call Persistent, so every scene has its own Score and Tutorial. Level adds a
 * controller, two players made alike by Player, a goal, the HUD, two touchpads and a sprite on the
 * goal.
 */
using UnityEngine;

//	The engine's part of the game: the scenes, built in code with the values that their inspectors
//	would set. Scene 0 is the menu, scenes 1 and 2 the levels. Art and sound are blank placeholders.

public static class Scenes {

	/// <summary>
	/// The index is the level number that Application.LoadLevel takes. Level 1 puts the goal at
	/// (10, 0, 0) and the cat at (0, 0, -10), and level 2 puts them at (0, 0, 10) and (-10, 0, 0):
	/// in both levels each is 10 units from the mouse at the origin.
	/// </summary>
	public static readonly System.Action[] all = { Menu, () => Level(new Vector3(10f, 0f, 0f), new Vector3(0f, 0f, -10f)), () => Level(new Vector3(0f, 0f, 10f), new Vector3(-10f, 0f, 0f)) };

	static void Menu()
	{
		Persistent();

		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.menuXpos = -100f;
		menu.menuYpos = 60f;
		menu.buttonDistance = 10f;
		menu.buttonPosition = new Rect(0f, 0f, 200f, 40f);								// The level grid: 400 x 80 at (280, 410).
		menu.xboxTogglePositionRect = new Rect(20f, 540f, 160f, 40f);
		menu.startHelpLabelRect = new Rect(0f, 0f, 120f, 30f);
		menu.adjustHelpLabelRect = new Rect(-60f, -40f, 0f, 0f);
		menu.bgImage = new Texture { name = "menu background" };
		menu.menu = new GUISkin();
		menu.contents = new[] { new GUIContent("Level 1"), new GUIContent("Level 2") };

		new GameObject("Settings").AddComponent<Settings>().timeOutInLevel = 30f;
	}

	//	The mouse starts at the origin; the goal and the cat are placed per level.
	static void Level(Vector3 goalPosition, Vector3 catPosition)
	{
		// Load wakes objects in the order they were made, so the controller and its Timer get
		// Awake before this scene's Score and Tutorial.
		GameObject controller = new GameObject("GameController");
		controller.tag = "GameController";
		controller.AddComponent<GameController>();
		controller.AddComponent<Timer>();

		Persistent();															// The level's own copies, which destroy themselves.

		GameObject mouse = Player("playerMouse", Controls.PlayerType.Mouse, Vector3.zero);
		mouse.AddComponent<Mouse>();
		// Step raises OnTriggerEnter only for pairs with at least one trigger, and the cat's
		// collider is not one, so this flag is what lets cat and mouse meet; with both radii 0.5
		// they touch once their centres are less than 1 apart.
		mouse.GetComponent<SphereCollider>().isTrigger = true;

		GameObject cat = Player("playerCat", Controls.PlayerType.Cat, catPosition);
		cat.AddComponent<AudioSource>();
		Cat catScript = cat.AddComponent<Cat>();
		catScript.burstClips = new[] { new AudioClip { name = "burst", length = 0.6f } };
		catScript.scoreClips = new[] { new AudioClip { name = "caught", length = 1.2f } };
		catScript.deathParticle = new GameObject("deathParticle");
		catScript.deathParticle.transform.position = new Vector3(0f, -50f, 0f);		// Out of sight, only to be copied.

		GameObject goal = new GameObject("Goal");
		goal.transform.position = goalPosition;
		goal.AddComponent<Goal>();
		goal.AddComponent<SphereCollider>().isTrigger = true;

		HUD hud = new GameObject("HUD").AddComponent<HUD>();
		hud.speedTex = new Texture { name = "speed" };
		hud.catWin = new Texture { name = "cat wins" };
		hud.mouseWin = new Texture { name = "mouse wins" };
		// The tests see katScore 1 drawn after one mouse goal and maousScore 1 after one cat goal.
		for (int i = 0; i < 4; i++) {
			hud.katScore[i] = new Texture { name = "katScore " + i };
			hud.maousScore[i] = new Texture { name = "maousScore " + i };
		}

		Touchpad("Touchpad left", true);
		Touchpad("Touchpad right", false);

		GameObject sprite = new GameObject("Sprite");
		sprite.transform.position = goalPosition;
		sprite.AddComponent<Renderer>().sharedMaterial = new Material { name = "sprite sheet" };
		sprite.AddComponent<AnimateTiledTexture>();
	}

	//	The Score with its music, and the tutorial: both are kept across scenes.
	static void Persistent()
	{
		GameObject score = new GameObject("Score");
		score.tag = "Score";
		score.AddComponent<AudioSource>();
		score.AddComponent<Score>();
		Music music = score.AddComponent<Music>();
		music.intro = new AudioClip { name = "intro", length = 8f };
		music.loop = new AudioClip { name = "loop", length = 32f };
		music.outro = new AudioClip { name = "outro", length = 6f };

		TutorialMenu tutorial = new GameObject("Tutorial").AddComponent<TutorialMenu>();
		tutorial.tutorialTexture = new Texture2D { name = "tutorial" };
		tutorial.tutorialButtonRect = new Rect(0f, 0f, 160f, 60f);				// Centred: (400, 270).
		tutorial.skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "tutorial" } } };
	}

	/// <summary>
	/// Drag 5 makes Step multiply the velocity by 1 - 5 × 0.02 = 0.9 each frame. The model is a
	/// child, so it follows the player's position and is dead once the player is.
	/// </summary>
	static GameObject Player(string name, Controls.PlayerType type, Vector3 position)
	{
		GameObject player = new GameObject(name);
		player.transform.position = position;
		player.AddComponent<Rigidbody>().drag = 5f;
		player.AddComponent<SphereCollider>();

		GameObject model = new GameObject(name + " model");
		model.AddComponent<MeshFilter>();
		model.transform.parent = player.transform;
		Controls controls = player.AddComponent<Controls>();
		controls.playerType = type;
		controls.model = model;
		controls.modelAnimation = model.AddComponent<Animation>();
		controls.idle = new AnimationClip { name = "idle" };
		controls.run = new AnimationClip { name = "run" };
		// The clips are registered under the names that the animation indexer looks up; an
		// unregistered name throws there.
		controls.modelAnimation.AddClip(controls.idle, "idle");
		controls.modelAnimation.AddClip(controls.run, "run");
		return player;
	}

	static void Touchpad(string name, bool isMouse)
	{
		GameObject pad = new GameObject(name);
		pad.AddComponent<GUITexture>();
		pad.AddComponent<ResizeTouchpad>().isMouse = isMouse;
	}
}
