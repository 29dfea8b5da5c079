/*
 * Builds the objects of the three levels by hand: each set-up, registered under its level name,
 * creates GameObjects straight into the scene being loaded, adds script components and fills their
 * public fields. Objects made with Host.Template stay outside the scene and serve only as prefabs
 * to copy. Register must run before the first Host.Load, which looks the set-up up by that name.
 */
using UnityEngine;

/// <summary>
/// The host's part: makes each scene's objects, with the names, tags, components and field values
/// that the scripts look up or read, as the editor would have saved them. Art and sound are blank
/// placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Register("Main Menu", MainMenu);
		Host.Register("Game", Game);
		Host.Register("GameOver", GameOver);
	}

	static void MainMenu()
	{
		new GameObject("Main Camera").AddComponent<MenuCamera>();
		Interface menu = NewInterface("Menu", Interface.InterfaceType.mainMenu);
		menu.menuImage = new Texture { name = "menuImage" };
		menu.companyLogo = new Texture { name = "companyLogo" };
		menu.creditsText = new GameObject("Credits").AddComponent<GUIText>();
		menu.gameObject.AddComponent<SceneTransition>();
	}

	static void GameOver()
	{
		Interface gameOver = NewInterface("GameOver", Interface.InterfaceType.gameOver);
		gameOver.gameOverImage = new Texture { name = "gameOverImage" };
		gameOver.gameObject.AddComponent<SceneTransition>();
	}

	/// <summary>
	/// All three screens are built with this: an Interface object of the given type with its own
	/// blank skin.
	/// </summary>
	static Interface NewInterface(string name, Interface.InterfaceType type)
	{
		Interface screen = new GameObject(name).AddComponent<Interface>();
		screen.interfaceType = type;
		screen.customSkin = new GUISkin { name = "customSkin" };
		return screen;
	}

	static void Game()
	{
		GameObject player = Place(new GameObject("Player"), 0, -1, 0);
		player.tag = "Player";
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<Rigidbody>();
		Animator animator = player.AddComponent<Animator>();
		// Skate is the default state; Jump, Shoot and Stumble are entered while the bools Jump,
		// Shoot and Hit are set, and left for Skate once those are cleared.
		Host.States(animator, "Base Layer.Skate", "Base Layer.Jump", "Jump", "Base Layer.Shoot", "Shoot", "Base Layer.Stumble", "Hit");
		animator.SetFloat("ColliderHeight", 2);
		player.AddComponent<AudioSource>();
		player.AddComponent<Character_Control>();
		player.AddComponent<AnimTriggers>();
		GameLogic logic = player.AddComponent<GameLogic>();
		logic.sftPrefab = Host.Template("FloatingText");
		logic.sftPrefab.AddComponent<TextMesh>();
		logic.sftPrefab.AddComponent<ScoreBehaviour>();
		logic.puckPrefab = Host.Template("PuckProjectile");
		logic.puckPrefab.AddComponent<BulletBehaviour>();
		logic.puckPrefab.AddComponent<BoxCollider>();
		logic.puckPrefab.AddComponent<Rigidbody>();
		// Registered under this path so that a Resources.Load of it gives the same template as
		// puckPrefab.
		Host.Resource("Prefabs/Projectiles/PuckProjectile", logic.puckPrefab);
		logic.hitClip = new AudioClip { name = "hitClip" };
		logic.pickupClip = new AudioClip { name = "pickupClip" };
		logic.splat = new AudioClip { name = "splat" };
		logic.puckHit = new AudioClip { name = "puckHit" };
		logic.puckPickup = new AudioClip { name = "puckPickup" };
		// Parented to the player so it follows the player's moves at its offset; the spawner sits
		// one unit ahead along z.
		Place(new GameObject("PuckSpawner"), 0, -1, 1).transform.parent = player.transform;
		GameObject stick = Place(new GameObject("HockeyStick"), 0.5f, -0.5f, 0.5f);
		stick.transform.parent = player.transform;
		stick.AddComponent<SpawnBullet>();
		Place(new GameObject("CamPos"), 0, 2, -5);
		Place(new GameObject("Main Camera"), 0, 4, -8).AddComponent<Camera_Control>();
		// Two units to the player's left, so it does not touch the player at the start, since the
		// host counts colliders as touching only within 1 on every axis.
		Place(new GameObject("JumpTrigger"), -2, -1, 0).AddComponent<BoxCollider>();

		Scroll track = new GameObject("Track").AddComponent<Scroll>();
		track.stadiumPrefab = Host.Template("Stadium");
		track.gantryPrefab = Host.Template("Gantry");
		track.gatePrefab = Host.Template("Gate");
		track.puckPrefab = TrackPiece("Puck", "Puck");
		track.stickPrefab = TrackPiece("Stick", "Stick");
		track.stickPrefab.AddComponent<StickRotate>();
		track.conePrefab = TrackPiece("Cone", "Obstacle");
		track.enemyPrefab = TrackPiece("Enemy", "Obstacle");
		track.kidPrefab = TrackPiece("Kid", "Obstacle");

		Interface hud = NewInterface("HUD", Interface.InterfaceType.game);
		hud.logic = logic;
		hud.scoreTex = new Texture { name = "scoreTex" };
		hud.pucksTex = new Texture { name = "pucksTex" };
		hud.livesTex = new Texture { name = "livesTex" };

		// Odd spawners stand at x -6 and even ones at x 6, ten apart along z: CrowdSpawner1 at
		// (-6, 0, 10), CrowdSpawner2 at (6, 0, 20), up to CrowdSpawner5 at (-6, 0, 50).
		for (int i = 1; i <= 5; i++)
			Place(new GameObject("CrowdSpawner" + i), i % 2 == 0 ? 6 : -6, 0, 10 * i).AddComponent<CheckIfSpawned>();
		GameObject crowd = Place(new GameObject("Crowd"), -6, 0, 60);
		crowd.AddComponent<Renderer>().material.SetTexture("_MainTex", new Texture { name = "crowdStrip" });
		crowd.AddComponent<Crowd>();
		crowd.AddComponent<CrowdBehaviour>();

		GameObject screen = Place(new GameObject("MovieScreen"), 0, 8, 40);
		// Program's show command reads this _MainTex as a MovieTexture to report whether the movie
		// plays.
		screen.AddComponent<Renderer>().material.SetTexture("_MainTex", new MovieTexture { name = "movie" });
		screen.AddComponent<ScreenMoviePlayer>();
	}

	static GameObject Place(GameObject placed, float x, float y, float z)
	{
		placed.transform.position = new Vector3(x, y, z);
		return placed;
	}

	/// <summary>
	/// Each track piece is a tagged template with a box collider, so its copies can raise triggers
	/// once placed in the scene.
	/// </summary>
	static GameObject TrackPiece(string name, string tag)
	{
		GameObject template = Host.Template(name);
		template.tag = tag;
		template.AddComponent<BoxCollider>();
		return template;
	}
}
