// The host's scenes: "Loading", "Menu" and "Fase", built in code from the real scripts with the values
// an Inspector would hold. There are no scene files; blank textures stand for the art.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the three scene builders that Program's LoadScene handler calls once Engine.Frame has
/// emptied the scene; Ground and Centre turn Fase ground points and button names into screen points
/// for Input.Press.
/// </summary>
public static class Scenes
{
	/// <summary>The orthographicSize of the camera that looks straight down on Fase.</summary>
	const float View = 10;

	/// <summary>
	/// The objects that Obj made during the current Build. Prefabs and objects made directly with
	/// new GameObject are not listed here.
	/// </summary>
	static readonly List<GameObject> built = new List<GameObject>();

	/// <summary>Builds the named scene. Its objects wake together, once all their fields are set.</summary>
	public static void Build(string scene)
	{
		// Cleared first, so the activation loop below never touches objects from an earlier scene
		// that Engine.Frame has already removed.
		built.Clear();
		// A name that matches none of the three branches builds nothing and leaves the scene
		// empty.
		if (scene == "Loading")
			Obj("Loading").AddComponent<Loading>().time = 2;
		if (scene == "Menu")
			BuildMenu();
		if (scene == "Fase")
			BuildFase();
		// The active setter calls Wake, which sends Awake. Because Obj made each object inactive,
		// AddComponent's own Wake did nothing, so every Awake here sees the fields set above.
		foreach (GameObject gameObject in built)
			gameObject.active = true;
	}

	/// <summary>The screen point over the ground point (x, 0, z) of Fase.</summary>
	public static Vector3 Ground(float x, float z)
	{
		// Pixels per world unit: 720 / (2 x 10) = 36. For example, Ground(6, 3) gives (640 + 216,
		// 360 + 108) = (856, 468). Camera.ScreenPointToRay maps that point back to x 6 and z 3
		// under the downward camera built in BuildFase.
		float pixels = Screen.height / (2 * View);
		return new Vector3(Screen.width / 2f + x * pixels, Screen.height / 2f + z * pixels, 0);
	}

	/// <summary>The screen point at the centre of the named button.</summary>
	public static Vector3 Centre(string button)
	{
		// Find returns only the first active object with this name; if there is none, it returns
		// null and this line throws.
		Rect inset = GameObject.Find(button).guiTexture.pixelInset;
		// For example, Menu's Play inset (540, 320, 200, 80) gives (640, 360), the centre of a
		// 1280 x 720 screen.
		return new Vector3(inset.x + inset.width / 2, inset.y + inset.height / 2, 0);
	}

	static void BuildMenu()
	{
		Button("socialY", 20, 20);
		Button("socialF", 100, 20);
		Button("socialT", 180, 20);
		Obj("Social").AddComponent<Social>();
		// Program clicks Menu's Play and Close buttons by name through Centre.
		Menu menu = Obj("Menu").AddComponent<Menu>();
		menu.Play = Button("Play", 540, 320, 200);
		menu.Close = Button("Close", 1180, 620);
		Score score = Obj("Score").AddComponent<Score>();
		// The GUIText sits on the Score object itself, and Program reads its text as the best
		// score.
		score.Highinimigosmortoscontador = score.gameObject.AddComponent<GUIText>();
	}

	static void BuildFase()
	{
		GameObject camera = Obj("Main Camera", "MainCamera");
		camera.transform.position = new Vector3(0, 20, 0);
		// A 90 degree turn about x: forward (0, 0, 1) becomes (0, -1, 0), so the camera looks
		// straight down, and screen y maps to world z.
		camera.transform.rotation = new Quaternion(0.7071068f, 0, 0, 0.7071068f);
		camera.AddComponent<Camera>().orthographicSize = View;

		GameObject hero = Obj("Player", "Player", 11);
		hero.AddComponent<Animation>();
		hero.AddComponent<Rigidbody>();
		hero.AddComponent<Collider>();
		Shining1 shining = hero.AddComponent<Shining1>();
		shining.myTransform = hero.transform;
		shining.MaxMoveSpeed = 10;
		shining.grouded = true;
		shining.controlar = true;
		shining.vida = 5;
		shining.cooldown = 1;
		shining.a = 2;
		// The same bit as layer 8, which the Enemy prefab gets below.
		shining.layer = 1 << 8;
		shining.xlimitp = shining.zlimitp = 8;
		shining.xlimitn = shining.zlimitn = -8;
		shining.tempefeito = new float[] { 0, 3, 3, 3, 3, 3 };
		shining.oudiosword = hero.AddComponent<AudioSource>();
		shining.audioparalisado = hero.AddComponent<AudioSource>();
		shining.SwordTrail = Obj("SwordTrail");
		shining.aura = Prefab("Aura", "Untagged", 0, 3);
		shining.aura.AddComponent<ParentiadorSemY>();
		shining.slashspecial = Prefab("SlashSpecial", "Special", 0, 1);
		shining.slashspecial.AddComponent<Collider>();
		shining.slashspecial.AddComponent<Special>();
		// Made with new GameObject rather than Obj, so Build does not switch it on, and it stays
		// inactive until a script sets it active. GameOver and NewRecord below are made the same
		// way.
		shining.SwordObj = new GameObject("Sword") { tag = "PlayerAttack", layer = 12, active = false };
		shining.SwordObj.AddComponent<Collider>();
		Sword sword = shining.SwordObj.AddComponent<Sword>();
		sword.playr = hero;
		sword.moveSpeed = 15;

		Boneca doll = Obj("Atena", "Atena", 13).AddComponent<Boneca>();
		doll.transform.position = new Vector3(0, 0, -4);
		doll.gameObject.AddComponent<Animation>();
		doll.gameObject.AddComponent<Collider>();
		doll.audio1 = doll.gameObject.AddComponent<AudioSource>();
		doll.vida = 3;
		doll.gameOver = new GameObject("GameOver") { active = false };
		doll.gameOver.AddComponent<GameOver>();
		GameOverResult result = doll.gameOver.AddComponent<GameOverResult>();
		result.resulttext = doll.gameOver.AddComponent<GUIText>();
		result.NewRecord = new GameObject("NewRecord") { active = false }.AddComponent<GUITexture>();
		GameOverButtons buttons = doll.gameOver.AddComponent<GameOverButtons>();
		buttons.Play = Button("Play", 440, 200, 160);
		buttons.Menu = Button("Menu", 680, 200, 160);

		Contador counter = Obj("Contador").AddComponent<Contador>();
		counter.continimigosmortos = counter.gameObject.AddComponent<GUIText>();
		ComboHit combo = Obj("ComboHit").AddComponent<ComboHit>();
		combo.ShowComboHit = new bool[8];
		combo.ComboHitObj = new GameObject[8];
		// The loop starts at 1, so ComboHitObj[0] stays null.
		for (int i = 1; i < 8; i++)
		{
			combo.ComboHitObj[i] = Obj("Combo" + i);
			combo.ComboHitObj[i].transform.position = new Vector3(-2, 0, 0);
		}
		combo.showCombo = 1;
		combo.Speed = 10;
		combo.tb = 3;
		Barraenergia bar = Obj("Barraenergia").AddComponent<Barraenergia>();
		bar.ps = 1;
		bar.mat = new Material();
		bar.texture = new Texture2D();
		bar.x = bar.y = 20;
		bar.w = 0.3f;
		bar.h = 0.05f;

		// Layer 15 matches the 1 << 15 mask that Program passes to Physics.OverlapSphere when it
		// collects pickups.
		GameObject pickup = Prefab("Energia", "Untagged", 15, 0);
		pickup.AddComponent<Rigidbody>();
		pickup.AddComponent<Collider>();
		energia energy = pickup.AddComponent<energia>();
		energy.minT = 1;
		energy.maxT = 3;
		GameObject foe = Prefab("Enemy", "Enemy", 8, 0);
		foe.AddComponent<Rigidbody>();
		foe.AddComponent<Collider>();
		enemy enemy = foe.AddComponent<enemy>();
		enemy.myTransform = foe.transform;
		enemy.inimigovida = 3;
		enemy.moveSpeed = 2;
		enemy.MaxSpeed = 10;
		enemy.x = -10;
		enemy.xx = 10;
		enemy.minenergi = 3;
		enemy.maxenergi = 6;
		enemy.energiobj = pickup;
		enemy.EspCoinPrefabs = new[] { Prefab("Moeda", "Untagged", 0, 2) };
		enemy.explosao = Prefab("Explosao", "Untagged", 0, 1);
		// Instantiate wakes the clones at once, before the Obj objects wake. Clones join
		// Engine.objects in this order, so FindGameObjectsWithTag("Enemy") lists the one at (6, 0,
		// 3) first.
		Object.Instantiate(foe, new Vector3(6, 0, 3), foe.transform.rotation);
		Object.Instantiate(foe, new Vector3(-6, 0, 3), foe.transform.rotation);

		SpawnMasterEnemyBig spawner = Obj("SpawnMaster").AddComponent<SpawnMasterEnemyBig>();
		spawner.spawnPoints = new[] { Obj("Spawn1").transform, Obj("Spawn2").transform };
		spawner.spawnPoints[0].position = new Vector3(7, 0, 7);
		spawner.spawnPoints[1].position = new Vector3(-7, 0, 7);
		spawner.enemyPrefabs = new[] { foe };
		// An empty array, not null.
		spawner.enemyPrefabs2 = new GameObject[0];
		spawner.amountEnemies = 3;
		spawner.yieldTimeMin = 0.5f;
		spawner.yieldTimeMax = 1.5f;
		spawner.Mira = spawner.transform;

		GameObject ground = Obj("Ground");
		ground.AddComponent<Renderer>();
		TexturaChao floor = ground.AddComponent<TexturaChao>();
		floor.TexturasChao = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
		floor.chuva = Obj("Chuva");
		Tutorial tutorial = Obj("Tutorial").AddComponent<Tutorial>();
		tutorial.MoverGui = Obj("MoverGui");
		tutorial.MoverGui1 = Obj("MoverGui1");
		tutorial.Speed = 2;
	}

	/// <summary>A scene object, kept asleep until the whole scene is built.</summary>
	static GameObject Obj(string name, string tag = "Untagged", int layer = 0)
	{
		// The public constructor adds the object to Engine.objects at once, but as an inactive
		// object it stays hidden from Find and Running until Build activates it.
		GameObject gameObject = new GameObject(name) { tag = tag, layer = layer, active = false };
		built.Add(gameObject);
		return gameObject;
	}

	/// <summary>A prefab for Instantiate; its clones remove themselves after lasting seconds, if above 0.</summary>
	static GameObject Prefab(string name, string tag, int layer, float lasting)
	{
		// Kept out of the scene, so it never runs and is never found. Instantiate copies its tag,
		// layer and components, including the timer added below.
		GameObject prefab = Engine.Prefab(name);
		prefab.tag = tag;
		prefab.layer = layer;
		if (lasting > 0)
			prefab.AddComponent<DESTROYobjectsTime>().tempopradestruir = lasting;
		return prefab;
	}

	static GUITexture Button(string name, float x, float y, float width = 80)
	{
		GUITexture button = Obj(name).AddComponent<GUITexture>();
		// Every button is 80 pixels high, and HitTest counts a point on the rect's edge as a hit.
		button.pixelInset = new Rect(x, y, width, 80);
		return button;
	}
}
