/*
 * Drives the game's scenes and behaviours through the engine's host helpers and checks each job
 * they do, from the loading screen to the game-over screen. Every test class derives from Fresh,
 * whose constructor resets the engine and routes scene loads to Scenes.Build while recording the
 * requested name in loaded, so a button press is checked by reading that field. Tests build a
 * scene, advance time with Engine.Frame and Run, feed input with taps, clicks and touches, and
 * read state back from components and PlayerPrefs. Because later frames read PlayerPrefs and
 * Time.timeScale, values are often saved before a scene is built or between frames on purpose.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

// The engine's stand-in keeps one running scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine whose scene loads are built by the example's scenes.</summary>
public abstract class Fresh
{
	/// <summary>
	/// Null until some scene asks to load another; afterwards it holds the last requested scene
	/// name.
	/// </summary>
	protected string loaded;

	/// <summary>
	/// xUnit builds a new instance for every test, so the reset and the load hook below are in
	/// place before each test body runs.
	/// </summary>
	protected Fresh()
	{
		Engine.Reset();
		// Loading becomes an immediate build, so a load requested by a button is finished by the
		// time the click returns and the new scene's objects can be found at once.
		Engine.LoadScene = scene =>
		{
			loaded = scene;
			Scenes.Build(scene);
		};
	}

	/// <summary>
	/// Builds Fase without running a frame, so whatever the scene does on its first frame has not
	/// happened yet; the hero is found through the object named Player.
	/// </summary>
	protected static Shining1 Fase()
	{
		Scenes.Build("Fase");
		return Get<Shining1>("Player");
	}

	/// <summary>Fase, past its first frame, with the best and the kills saved and the game-over screen on.</summary>
	protected static GameOverResult GameOver(int best, int kills)
	{
		// The best is saved before the scene is built so the scene can read it from its first
		// frame.
		PlayerPrefs.SetInt("High", best);
		Fase();
		Engine.Frame(Step);
		// The first Fase frame sets enemiesmortos back to 0, as the kill counter test shows, so
		// the kill count is saved only after that frame.
		PlayerPrefs.SetInt("enemiesmortos", kills);
		GameObject over = Get<Boneca>("Atena").gameOver;
		over.active = true;
		// This second frame lets the newly shown screen's GameOverResult act on both saved values.
		Engine.Frame(Step);
		return over.GetComponent<GameOverResult>();
	}

	protected static enemy Enemy(int index)
	{
		// The index follows the order FindGameObjectsWithTag returns; once an enemy is destroyed,
		// the same index names a different one.
		return GameObject.FindGameObjectsWithTag("Enemy")[index].GetComponent<enemy>();
	}

	/// <summary>A clone of a spell prefab "Magia{number}".</summary>
	protected static GameObject Spell(int number)
	{
		GameObject prefab = Engine.Prefab("Magia" + number);
		// Tagging the prefab makes each clone carry the Magia tag, which the spell tests search
		// for.
		prefab.tag = "Magia";
		return (GameObject)UnityEngine.Object.Instantiate(prefab, Vector3.zero, prefab.transform.rotation);
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		// Allows 0.01 of distance in each comparison and prints the actual vector when it fails.
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"({actual.x}, {actual.y}, {actual.z})");
	}

	protected static StringWriter CaptureConsole()
	{
		// Output written through Console after this call, such as an OpenURL line, lands in the
		// returned writer for the test to read.
		StringWriter console = new StringWriter();
		System.Console.SetOut(console);
		return console;
	}

	protected static void Touches(TouchPhase phase, Vector3 at)
	{
		// Only x and y of the point go into the touch; this single touch replaces any earlier
		// ones, and one frame is then run so it is handled.
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(at.x, at.y) } };
		Engine.Frame(Step);
	}
}

public class Jobs : Fresh
{
	[Fact]
	public void Loading_keeps_the_screen_awake_and_loads_the_menu_after_its_time()
	{
		Scenes.Build("Loading");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// The menu load comes between 1.95 and 2.05 seconds, so the wait is about two seconds.
		Run(1.95f);
		Assert.Null(loaded);
		Run(0.1f);
		Assert.Equal("Menu", loaded);
	}

	[Fact]
	public void Menu_quits_on_Close_loads_Fase_on_Play_and_ignores_other_clicks()
	{
		Scenes.Build("Menu");
		// A click far from any button must neither load a scene nor quit.
		Click(new Vector3(900, 100, 0));
		Assert.Null(loaded);
		Assert.False(Engine.quit);
		Click("Close");
		Assert.True(Engine.quit);
		Click("Play");
		Assert.Equal("Fase", loaded);
	}

	[Fact]
	public void Score_shows_the_saved_best_and_saves_a_higher_kill_count()
	{
		PlayerPrefs.SetInt("High", 4);
		PlayerPrefs.SetInt("enemiesmortos", 7);
		Scenes.Build("Menu");
		Engine.Frame(Step);
		Assert.Equal("4", Get<Score>("Score").Highinimigosmortoscontador.text);
		// 7 kills beat the best of 4, so the frame saved 7 as the new best while the text still
		// shows the old 4.
		Assert.Equal(7, PlayerPrefs.GetInt("High"));
	}

	[Fact]
	public void Social_opens_the_touched_icons_page_and_pausing_stops_time()
	{
		Scenes.Build("Menu");
		StringWriter console = CaptureConsole();
		// A touch that begins on the socialF icon opens that icon's page, which is written to the
		// console as an OpenURL line.
		Touches(TouchPhase.Began, Scenes.Centre("socialF"));
		Assert.Equal("OpenURL http://social.example/pages/studio", console.ToString().Trim());
		GameObject social = GameObject.Find("Social");
		// Pausing sets timeScale to 0 and resuming sets it back to 1.
		social.SendMessage("OnApplicationPause", true);
		Assert.Equal(0, Time.timeScale);
		social.SendMessage("OnApplicationPause", false);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Hero_dashes_to_the_tapped_point_then_idles()
	{
		Shining1 hero = Fase();
		// From a start at the origin the tap at (4, -3) is 5 away, so the expected facing is (4/5,
		// 0, -3/5) = (0.8, 0, -0.6).
		Tap(4, -3);
		Engine.Frame(Step);
		Assert.Equal(hero.MaxMoveSpeed, hero.moveSpeed);
		Near(new Vector3(0.8f, 0, -0.6f), hero.transform.forward);
		Assert.True(hero.SwordTrail.active);
		Assert.True(hero.animation.IsPlaying("Enfiada"));
		Run(1);
		// After one second the dash has ended within 1 of the target with the trail off, and the
		// idle animation starts only in the following second.
		Assert.Equal(0, hero.moveSpeed);
		Assert.True(Vector3.Distance(new Vector3(4, 0, -3), hero.transform.position) < 1);
		Assert.False(hero.SwordTrail.active);
		Assert.False(hero.animation.IsPlaying("Parado"));
		Run(1);
		Assert.True(hero.animation.IsPlaying("Parado"));
	}

	[Fact]
	public void Hero_stays_inside_its_limits_with_capped_life_and_goes_at_none()
	{
		Shining1 hero = Fase();
		// Limits and the life cap apply in one frame: x and z clamp to 8 and -8, y drops to 0 and
		// life 9 drops to 5.
		hero.transform.position = new Vector3(20, 3, -20);
		hero.vida = 9;
		Engine.Frame(Step);
		Near(new Vector3(8, 0, -8), hero.transform.position);
		Assert.Equal(5, hero.vida);
		// At zero life the hero's object is gone after one frame.
		hero.vida = 0;
		Engine.Frame(Step);
		Assert.Null(GameObject.FindWithTag("Player"));
	}

	[Fact]
	public void Dashing_into_an_enemy_raises_the_combo_and_knocks_it_back()
	{
		Shining1 hero = Fase();
		enemy foe = Enemy(0);
		Tap(6, 3);
		Engine.Frame(Step);
		// The knockback direction runs from the hero to the enemy just before contact; the enemy
		// is pushed along it at 10 while its life drops from 3 to 2, its speed to 3, and the dash
		// stops.
		Vector3 away = (foe.transform.position - hero.transform.position).normalized;
		Touch(hero.gameObject, foe.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("ComboHit"));
		Assert.Equal(2, foe.inimigovida);
		Assert.Equal(3, foe.moveSpeed);
		Near(away * 10, foe.rigidbody.velocity);
		Assert.Equal(0, hero.moveSpeed);
	}

	[Fact]
	public void Sword_mode_swings_on_arrival_for_its_cooldown_and_hits_enemies()
	{
		Shining1 hero = Fase();
		hero.SwordMode = true;
		// The swing starts only on arrival at the point 2 away, within half a second, and the
		// sword is put away again within the next second.
		Tap(2, 0);
		Assert.False(hero.SwordObj.active);
		Run(0.5f);
		Assert.True(hero.SwordObj.active);
		Assert.True(hero.oudiosword.isPlaying);
		Run(1);
		Assert.False(hero.SwordObj.active);

		enemy foe = Enemy(0);
		Vector3 away = (foe.transform.position - hero.SwordObj.transform.position).normalized;
		// A sword hit arrives through the sword's trigger and pushes at 15, measured from the
		// sword rather than the hero.
		hero.SwordObj.SendMessage("OnTriggerEnter", foe.collider);
		Assert.Equal(1, PlayerPrefs.GetInt("ComboHit"));
		Assert.Equal(2, foe.inimigovida);
		Assert.Equal(3, foe.moveSpeed);
		Near(away * 15, foe.rigidbody.velocity);
	}

	[Fact]
	public void Spells_confuse_paralyse_and_poison_the_hero_until_they_wear_off()
	{
		Shining1 hero = Fase();
		Engine.Frame(Step);
		Touch(hero.gameObject, Spell(1));
		// While confused the destination is the tap mirrored through the origin: (4, 3) becomes
		// (-4, 0, -3).
		Tap(4, 3);
		Near(new Vector3(-4, 0, -3), hero.destinationPosition);
		Run(3.1f);
		Assert.False(hero.efeitoconfuso);
		// Confusion lasts between 2.9 and 3.1 seconds from the hit.
		Touch(hero.gameObject, Spell(1));
		Run(2.9f);
		Assert.True(hero.efeitoconfuso);
		Run(0.2f);
		Assert.False(hero.efeitoconfuso);

		Touch(hero.gameObject, Spell(2));
		// Paralysis sets in between 0.3 and 0.6 seconds after the hit, stopping a dash already
		// under way and starting its sound, and has worn off 3.1 seconds after the hit.
		Tap(6, 6);
		Run(0.3f);
		Assert.Equal(hero.MaxMoveSpeed, hero.moveSpeed);
		Assert.False(hero.audioparalisado.isPlaying);
		Run(0.3f);
		Assert.Equal(0, hero.moveSpeed);
		Assert.True(hero.audioparalisado.isPlaying);
		Run(2.5f);
		Assert.False(hero.efeitoparalisado);

		// Poison stops the hero at once, and a new tap moves it at half its top speed until it
		// wears off.
		Touch(hero.gameObject, Spell(5));
		Engine.Frame(Step);
		Assert.Equal(0, hero.moveSpeed);
		Tap(-6, -6);
		Engine.Frame(Step);
		Assert.Equal(hero.MaxMoveSpeed / 2, hero.moveSpeed);
		Run(3.2f);
		Assert.False(hero.efeitoenvenenado);
	}

	[Fact]
	public void Energy_pickups_fill_the_hero_who_fires_Special_which_removes_spells()
	{
		Shining1 hero = Fase();
		Engine.Frame(Step);
		// The pickup is a clone of the enemy's energy drop; its size falls in minT..maxT and
		// becomes its height scale, and it flies forward at 6.
		GameObject pickup = (GameObject)UnityEngine.Object.Instantiate(Enemy(0).energiobj, Vector3.zero, hero.transform.rotation);
		Engine.Frame(Step);
		energia energy = pickup.GetComponent<energia>();
		Assert.InRange(energy.tamanho, energy.minT, energy.maxT);
		Assert.Equal(energy.tamanho, pickup.transform.localScale.y);
		Near(pickup.transform.forward * 6, pickup.GetComponent<Rigidbody>().velocity);
		Touch(pickup, hero.gameObject);
		// Picking it up adds ten times its size to the hero's energy, and the pickup is destroyed
		// one frame later.
		Assert.Equal(energy.tamanho * 10, hero.energia, 3);
		Engine.Frame(Step);
		Assert.Null(GameObject.Find("Energia(Clone)"));

		// Energy of 100 starts the special, putting an aura and a slash at the hero's place.
		hero.energia = 100;
		Engine.Frame(Step);
		Assert.NotNull(GameObject.Find("Aura(Clone)"));
		GameObject slash = GameObject.Find("SlashSpecial(Clone)");
		Near(hero.transform.position, slash.transform.position);
		// The slash removes a spell it touches.
		Touch(slash, Spell(3));
		Engine.Frame(Step);
		Assert.Null(GameObject.Find("Magia3(Clone)"));
		Run(1);
		// Energy drains by about 10 a second, reaches 0 and then stops draining.
		Assert.InRange(hero.energia, 89, 90);
		Run(10);
		Assert.Equal(0, hero.energia);
		Assert.False(hero.energiaDiminuir);
	}

	[Fact]
	public void Energy_bars_follow_the_heros_energy_and_the_screen()
	{
		Shining1 hero = Fase();
		Screen.width = 1920;
		// With energy 25 the cutoff on both bars is 1 - 25/100 = 0.75.
		hero.energia = 25;
		hero.transform.position = new Vector3(2, -1, 4);
		GameObject world = new GameObject("bar");
		world.AddComponent<Renderer>();
		world.AddComponent<bar>().ps = 1;
		barra2 screen = new GameObject("barra2").AddComponent<barra2>();
		screen.ps = 1;
		Engine.Frame(Step);
		Barraenergia bar = Get<Barraenergia>("Barraenergia");
		Assert.Equal(0.75f, bar.mat.GetFloat("_Cutoff"), 3);
		Assert.Equal(1.5f, bar.dif, 3);
		Assert.Equal(1.5f, screen.dif, 3);
		Assert.Equal(25, screen.energia);
		Assert.Equal(0.75f, world.renderer.material.GetFloat("_Cutoff"), 3);
		// 2 * 10 * 1920 / 720 is about 53.3, so on a 1920-wide screen the world bar's scale is
		// expected near (26.7, -53.3, 13.3).
		float width = 2 * 10 * 1920 / 720f;
		Near(new Vector3(width / 2, -width, width / 4), world.transform.localScale);
	}

	[Fact]
	public void Enemy_faces_the_doll_bounces_takes_hits_and_dies_leaving_drops()
	{
		Fase();
		enemy foe = Enemy(0);
		Engine.Frame(Step);
		// On its first frame the enemy turns toward the point (0, 0, -4).
		Near((new Vector3(0, 0, -4) - foe.transform.position).normalized, foe.transform.forward);
		Touch(foe.gameObject, new GameObject("GroundedUp"));
		// Touching GroundedUp bounces it at -30 along z; touching Ground then freezes its
		// rotation.
		Assert.Equal(-30, foe.rigidbody.velocity.z);
		Touch(foe.gameObject, new GameObject("Ground"));
		Assert.Equal(RigidbodyConstraints.FreezeRotation, foe.rigidbody.constraints);
		Touch(foe.gameObject, new GameObject("Sword") { tag = "PlayerAttack" });
		// The PlayerAttack hit lands between 0.25 and 0.35 seconds later, taking life from 3 to 2.
		Run(0.25f);
		Assert.Equal(3, foe.inimigovida);
		Run(0.1f);
		Assert.Equal(2, foe.inimigovida);
		// A speed of 50 is cut to 10 within two frames, and the body's velocity ends with length
		// 30.
		foe.moveSpeed = 50;
		Run(2 * Step);
		Assert.Equal(10, foe.moveSpeed);
		Assert.Equal(30, Vector3.Distance(Vector3.zero, foe.rigidbody.velocity), 3);

		// Drops appear where the enemy died, so its place is kept before the death.
		Vector3 place = foe.transform.position;
		foe.inimigovida = 0;
		Run(0.6f);
		Assert.DoesNotContain(foe.gameObject, GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.Equal(1, PlayerPrefs.GetInt("enemiesmortos"));
		// The mask 1 << 15 selects layer 15, where exactly quantenergi drops lie within 0.1 of
		// that place, beside one coin and one explosion.
		Assert.Equal(foe.quantenergi, Physics.OverlapSphere(place, 0.1f, 1 << 15).Length);
		Assert.NotNull(GameObject.Find("Moeda(Clone)"));
		Assert.NotNull(GameObject.Find("Explosao(Clone)"));
		// With the first enemy gone, index 0 names the second, and the fall zone removes it within
		// a frame, leaving no enemy.
		Touch(Enemy(0).gameObject, new GameObject("Fall") { tag = "DeadZone" });
		Engine.Frame(Step);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void Kill_counter_starts_at_zero_with_time_running_and_shows_the_kills()
	{
		// Both values are set before the scene so that its first frame must reset them: kills to 0
		// and time scale to 1.
		PlayerPrefs.SetInt("enemiesmortos", 5);
		Time.timeScale = 0;
		Fase();
		Engine.Frame(Step);
		Assert.Equal(0, PlayerPrefs.GetInt("enemiesmortos"));
		Assert.Equal(1, Time.timeScale);
		// The counter text follows the saved kill count on the next frame.
		PlayerPrefs.SetInt("enemiesmortos", 2);
		Engine.Frame(Step);
		Assert.Equal("2", Get<Contador>("Contador").continimigosmortos.text);
	}

	[Fact]
	public void Combo_pop_ups_slide_in_and_a_held_count_breaks_the_combo()
	{
		Fase();
		ComboHit combo = Get<ComboHit>("ComboHit");
		Engine.Frame(Step);
		// A count of 7 slides the fourth pop-up, index 3, to just left of x 0 within half a
		// second, while index 2 stays at -2.
		PlayerPrefs.SetInt("ComboHit", 7);
		Run(0.5f);
		Assert.True(combo.ShowComboHit[3]);
		Assert.InRange(combo.ComboHitObj[3].transform.position.x, -0.05f, 0);
		Assert.Equal(-2, combo.ComboHitObj[2].transform.position.x, 3);
		// A count of six or more held unchanged breaks between 2.9 and 3.1 seconds after it was
		// set: it goes to 0 with the break message, and both are hidden 1.1 seconds later.
		Run(2.4f);
		Assert.Equal(7, PlayerPrefs.GetInt("ComboHit"));
		Run(0.2f);
		Assert.Equal(0, PlayerPrefs.GetInt("ComboHit"));
		Assert.True(combo.ShowComboBreak);
		Run(1.1f);
		Assert.False(combo.ShowComboHit[3]);
		Assert.False(combo.ShowComboBreak);
		// Changing the count from 6 to 7 within two seconds starts the wait over, so 7 still
		// stands after four seconds.
		PlayerPrefs.SetInt("ComboHit", 6);
		Run(2);
		PlayerPrefs.SetInt("ComboHit", 7);
		Run(2);
		Assert.Equal(7, PlayerPrefs.GetInt("ComboHit"));
	}

	[Fact]
	public void Doll_loses_a_life_a_hit_and_its_death_brings_the_paused_game_over()
	{
		Fase();
		Boneca doll = Get<Boneca>("Atena");
		doll.vida = 4;
		Engine.Frame(Step);
		// Each hit from an enemy, the hero or an AttackPlayer object costs one life, 4 down to 1,
		// and the first plays the hurt sound.
		Touch(Enemy(0).gameObject, doll.gameObject);
		Assert.True(doll.audio1.isPlaying);
		Touch(Get<Shining1>("Player").gameObject, doll.gameObject);
		Touch(new GameObject("Shot") { tag = "AttackPlayer" }, doll.gameObject);
		Assert.Equal(1, doll.vida);
		// At one life the idle animation plays at half speed.
		Engine.Frame(Step);
		Assert.True(doll.animation.IsPlaying("Parado"));
		Assert.Equal(0.5f, doll.animation["Parado"].speed);
		// A Special hit kills the doll; the death animation plays, and the game-over screen with a
		// time scale of 0 follows between 1.9 and 2.1 seconds later.
		Touch(new GameObject("Slash") { tag = "Special" }, doll.gameObject);
		Run(1.9f);
		Assert.True(doll.animation.IsPlaying("Morte"));
		Assert.False(doll.gameOver.active);
		Run(0.2f);
		Assert.True(doll.gameOver.active);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Game_over_shows_the_kills_marks_a_new_record_and_its_buttons_load_scenes()
	{
		// 3 kills beat the best of 1, so the record badge shows and 3 is saved as the best.
		GameOverResult result = GameOver(1, 3);
		Assert.Equal("3", result.resulttext.text);
		Assert.True(result.NewRecord.active);
		Assert.Equal(3, PlayerPrefs.GetInt("High"));
		Click("Play");
		Assert.Equal("Fase", loaded);
		// The Play click built Fase again through the load hook, so the screen is switched on
		// again to reach its Menu button.
		Get<Boneca>("Atena").gameOver.active = true;
		Click("Menu");
		Assert.Equal("Menu", loaded);
	}

	[Fact]
	public void Enemy_waves_wait_for_an_empty_field_count_the_kills_and_spawn()
	{
		Fase();
		SpawnMasterEnemyBig spawner = Get<SpawnMasterEnemyBig>("SpawnMaster");
		Engine.Frame(Step);
		// The spawner stays off while Fase's two enemies remain, each removed 0.6 seconds after
		// its life reaches 0.
		Assert.False(spawner.gameObject.active);
		Enemy(0).inimigovida = 0;
		Run(0.6f);
		Enemy(0).inimigovida = 0;
		Run(0.6f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		// Fixing both yield times at 1 puts the first spawn between 0.9 and 1.1 seconds.
		spawner.yieldTimeMin = spawner.yieldTimeMax = 1;
		spawner.gameObject.active = true;
		Engine.Frame(Step);
		// On activation the spawner counts the 2 kills and saves amountEnemies as QuantEnemies.
		Assert.Equal(2, spawner.inimigosmortos);
		Assert.Equal(spawner.amountEnemies, PlayerPrefs.GetInt("QuantEnemies"));
		Run(0.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.True(spawner.gameObject.active);
		Run(0.2f);
		Vector3 place = Enemy(0).transform.position;
		// The spawned enemy stands exactly on one of the spawn points.
		Assert.Contains(spawner.spawnPoints, point => point.position.Equals(place));
		Touch(Enemy(0).gameObject, new GameObject("Fall") { tag = "DeadZone" });
		Run(3);
		// After three seconds every spawned enemy but the one sent into the fall zone is on the
		// field, and the spawner has switched itself off.
		Assert.Equal(spawner.amountEnemies - 1, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.False(spawner.gameObject.active);
	}

	[Fact]
	public void Spell_waves_come_once_the_spells_on_the_field_are_gone()
	{
		// This spell is on the field before the spawner exists, which holds back its first wave.
		GameObject spell = Spell(1);
		SapwnMagias waves = new GameObject("SapwnMagias").AddComponent<SapwnMagias>();
		waves.spawnPoints = new[] { new GameObject("Point").transform };
		waves.enemyPrefabs = new[] { Engine.Prefab("Magia4"), Engine.Prefab("Magia5") };
		foreach (GameObject prefab in waves.enemyPrefabs)
			prefab.tag = "Magia";
		waves.amountEnemies = 2;
		waves.yieldTimeMin = 0.1f;
		waves.yieldTimeMax = 0.2f;
		waves.Mira = waves.transform;
		Run(1);
		Assert.Single(GameObject.FindGameObjectsWithTag("Magia"));
		UnityEngine.Object.Destroy(spell);
		// Once the spell is destroyed, two clones of the two prefabs appear within 0.6 seconds.
		Run(0.6f);
		string[] names = GameObject.FindGameObjectsWithTag("Magia").Select(o => o.name).ToArray();
		Assert.Equal(2, names.Length);
		Assert.All(names, name => Assert.Matches("^Magia[45]\\(Clone\\)$", name));
		// yieldTimeMax is already 0.2, so each wait is now exactly 0.2; destroying one spell of
		// the new wave still leaves a single one in the end.
		waves.yieldTimeMin = 0.2f;
		foreach (GameObject magia in GameObject.FindGameObjectsWithTag("Magia"))
			UnityEngine.Object.Destroy(magia);
		Run(0.3f);
		UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("Magia")[0]);
		Run(0.6f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Magia"));
	}

	[Fact]
	public void Enemy_projectile_flies_at_the_player_and_spells_restore_collisions()
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		GameObject shot = new GameObject("Gelo");
		// The shot at (6, 0, 8) is 10 from the player at the origin, so at speed 5 it flies at
		// (-3, 0, -4).
		shot.transform.position = new Vector3(6, 0, 8);
		shot.AddComponent<Rigidbody>();
		AtaquesEspeciais attack = shot.AddComponent<AtaquesEspeciais>();
		attack.moveSpeed = 5;
		attack.effect = Engine.Prefab("Efeito");
		new GameObject("Magia1").AddComponent<Magia>();
		// The Magia object restores collision between layers 8 and 9 between 0.4 and 0.5 seconds;
		// the swapped order at the end still finds the same pair, because pairs are stored smaller
		// layer first.
		Physics.IgnoreLayerCollision(8, 9, true);
		Engine.Frame(Step);
		Near(new Vector3(-3, 0, -4), shot.GetComponent<Rigidbody>().velocity);
		// Hitting the player destroys the shot within a frame and leaves an effect clone.
		Touch(shot, player);
		Engine.Frame(Step);
		Assert.Null(GameObject.Find("Gelo"));
		Assert.NotNull(GameObject.Find("Efeito(Clone)"));
		Run(0.4f);
		Assert.True(Physics.GetIgnoreLayerCollision(8, 9));
		Run(0.1f);
		Assert.False(Physics.GetIgnoreLayerCollision(9, 8));
	}

	[Fact]
	public void Followers_copy_their_target_and_timed_objects_go()
	{
		GameObject target = new GameObject("Player") { tag = "Player" };
		target.transform.position = new Vector3(1, 2, 3);
		target.transform.forward = new Vector3(1, 0, 0);
		FollowTransform follower = new GameObject("Follower").AddComponent<FollowTransform>();
		follower.targetTransform = target.transform;
		// The follower copies the target's place and facing; with rot11 the aura copies the place
		// and the y rotation while its x rotation stays 0.
		follower.faceForward = true;
		ParentiadorSemY parented = new GameObject("Aura").AddComponent<ParentiadorSemY>();
		parented.rot11 = true;
		// The timed object is destroyed between 0.9 and 1.05 seconds.
		new GameObject("Timed").AddComponent<DESTROYobjectsTime>().tempopradestruir = 1;
		Engine.Frame(Step);
		Near(target.transform.position, follower.transform.position);
		Near(new Vector3(1, 0, 0), follower.transform.forward);
		Near(target.transform.position, parented.transform.position);
		Assert.Equal(target.transform.rotation.y, parented.transform.rotation.y);
		Assert.Equal(0, parented.transform.rotation.x);
		Run(0.9f);
		Assert.NotNull(GameObject.Find("Timed"));
		Run(0.15f);
		Assert.Null(GameObject.Find("Timed"));
	}

	[Fact]
	public void Ground_takes_a_random_texture_and_tutorial_hints_slide_out_after_3_seconds()
	{
		Fase();
		Engine.Frame(Step);
		TexturaChao floor = Get<TexturaChao>("Ground");
		// The texture shown is the entry at the random index, and rain is on only for index 2.
		Assert.Same(floor.TexturasChao[floor.random], floor.gameObject.renderer.material.mainTexture);
		Assert.Equal(floor.random == 2, floor.chuva.active);
		Tutorial tutorial = Get<Tutorial>("Tutorial");
		// Both hints stay put for about 3 seconds, then slide apart, the first to the right and
		// the second to the left.
		Run(2.9f);
		Assert.Equal(0, tutorial.MoverGui.transform.position.x);
		Run(0.5f);
		Assert.InRange(tutorial.MoverGui.transform.position.x, 0.5f, 3);
		Assert.InRange(tutorial.MoverGui1.transform.position.x, -3, -0.5f);
	}
}
