// The "game" scene: the match's objects (controller, cameras, ball, crowd, the player prefab with its model, blank head prefabs) and its screens.
using UnityEngine;

public static class GameSceneBuilder
{
	/// <summary>
	/// A "game" window holds the screens, and the controller, cameras, ball, crowd sounds and
	/// prefabs are separate root objects.
	/// </summary>
	public static void Build()
	{
		BitControl root = MenuSceneBuilder.Add<BitWindow>("game", null);

		GameController gc = new GameObject("GameController").AddComponent<GameController>();
		gc.menuCamera = new GameObject("MenuCamera").AddComponent<Camera>();
		// Only the game camera is active when the scene starts.
		gc.menuCamera.enabled = false;
		gc.gameCamera = new GameObject("GameCamera").AddComponent<Camera>();
		gc.gameCamera.gameObject.AddComponent<CameraController>();
		gc.ball = new GameObject("Ball").AddComponent<BaseBall>();

		GameObject viewer = new GameObject("Viewer");
		viewer.AddComponent<AudioSource>();
		gc.viewer = viewer.AddComponent<ViewerController>();
		// Each loaded clip is given a fixed length in seconds, for example 30 for the background
		// loop.
		gc.viewer.background = Clip("background", 30);
		gc.viewer.cheer = Clip("cheer", 4);
		gc.viewer.homeGoal = Clip("homeGoal", 6);
		gc.viewer.awayGoal = Clip("awayGoal", 6);
		gc.viewer.effectiveAttack = Clip("effectiveAttack", 3);
		gc.viewer.effectiveShot = Clip("effectiveShot", 3);
		gc.viewer.reaction = Clip("reaction", 3);
		gc.viewer.winner = Clip("winner", 8);

		GameObject player = new GameObject("player");
		BasePlayer bp = player.AddComponent<BasePlayer>();
		GameObject model = new GameObject("model");
		model.transform.parent = player.transform;
		bp.model = model.AddComponent<ModelPlayer>();
		bp.model.mAnimation = model.AddComponent<Animation>();
		// These material names are what BaseObject's SetMatColor and SetMatTexture look for when
		// they paint the player.
		model.AddComponent<Renderer>().materials = new Material[] { Mat("uniform"), Mat("skin"), Mat("hand"), Mat("socks") };
		bp.model.headBone = Child("headBone", model).transform;
		bp.model.footL = Child("footL", model).AddComponent<Renderer>().transform;
		bp.model.footR = Child("footR", model).AddComponent<Renderer>().transform;
		bp.model.shoe = Resources.Load<Texture>("textures/shoe");
		bp.model.faces = new Texture[] { Resources.Load<Texture>("textures/face_0"), Resources.Load<Texture>("textures/face_1"), Resources.Load<Texture>("textures/face_2") };
		// The player object stays inactive and acts only as the prefab handed to the controller.
		player.SetActive(false);
		gc.playerPrefab = player;
		// Six inactive head prefabs with face and hair materials are stored under the keys
		// "heads/h1" to "heads/h6".
		for (int i = 1; i <= 6; i++)
		{
			GameObject head = new GameObject("h" + i);
			head.SetActive(false);
			head.AddComponent<Renderer>().materials = new Material[] { Mat("face"), Mat("hair") };
			Resources.assets["heads/h" + i] = head;
		}

		// MatchScreensBuilder.Build sets Stage.game, so the mobile_controls group can only be
		// created after it. The tactics stage it returns receives the formation editor.
		TacticsBuilder.BuildGame(MatchScreensBuilder.Build(root));
		new GameObject("UIController").AddComponent<UIController>().mobileControls = MenuSceneBuilder.Add<BitGroup>("mobile_controls", Stage.game);
	}

	static AudioClip Clip(string name, float length)
	{
		AudioClip c = Resources.Load<AudioClip>("sounds/" + name);
		c.length = length;
		return c;
	}

	static Material Mat(string name)
	{
		Material m = new Material();
		m.name = name;
		return m;
	}

	/// <summary>
	/// Creates an empty object under the given parent, used for the model's bones and feet.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}
}
