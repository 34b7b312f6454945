// The host's part, played as one short scripted session: it starts in the loading scene, builds each
// scene that a script asks for, runs frames and feeds clicks, taps and collisions. Every figure that it
// prints is read from the scripts' own state.
using System;
using UnityEngine;
using static Host;

public static class Program
{
	public static void Main()
	{
		Engine.LoadScene = scene =>
		{
			Console.WriteLine("== " + scene);
			Scenes.Build(scene);
		};
		Engine.LoadScene("Loading");
		Run(2.5f);
		Console.WriteLine("Menu: best " + Get<Score>("Score").Highinimigosmortoscontador.text);
		Click("Play");
		Run(Step);

		Shining1 hero = Get<Shining1>("Player");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		enemy target = enemies[0].GetComponent<enemy>();
		while (target.inimigovida > 0)
		{
			Dash(hero, target.gameObject);
			Console.WriteLine("Hit: combo " + hero.ComboHit + ", enemy life " + target.inimigovida);
			Run(0.5f);
		}
		Run(0.6f);
		Console.WriteLine("Kill: kills " + Get<Contador>("Contador").continimigosmortos.text + ", enemy gone " + (GameObject.Find(target.name) != target.gameObject));
		foreach (Collider pickup in Physics.OverlapSphere(hero.transform.position, 3, 1 << 15))
			Touch(pickup.gameObject, hero.gameObject);
		Console.WriteLine("Energy: " + hero.energia.ToString("0.0"));
		Run(Step);
		Console.WriteLine("Special: " + (GameObject.Find("SlashSpecial(Clone)") != null) + ", energy " + hero.energia.ToString("0.0"));

		Boneca doll = Get<Boneca>("Atena");
		while (doll.vida > 0)
		{
			Touch(enemies[1], doll.gameObject);
			Console.WriteLine("Enemy hits the doll: life " + doll.vida);
			Run(0.5f);
		}
		Run(2.5f);
		GameOverResult result = Get<GameOverResult>("GameOver");
		Console.WriteLine("Game over: time scale " + Time.timeScale + ", kills " + result.resulttext.text + ", new record " + result.NewRecord.active);
		Click("Menu");
		Run(Step);
		Console.WriteLine("Menu: best " + Get<Score>("Score").Highinimigosmortoscontador.text);
		Click("Close");
		Console.WriteLine("Quit: " + Engine.quit);
	}

	/// <summary>Taps the ground at the target and runs frames until the hero touches it or stops.</summary>
	static void Dash(Shining1 hero, GameObject target)
	{
		Vector3 point = target.transform.position;
		Tap(point.x, point.z);
		for (int frame = 0; frame < 300 && hero.moveSpeed > 0; frame++)
		{
			bool contact = Vector3.Distance(hero.transform.position, point) < 2;
			if (contact && !Physics.GetIgnoreLayerCollision(hero.gameObject.layer, target.layer))
			{
				Touch(hero.gameObject, target);
				return;
			}
			Engine.Frame(Step);
		}
	}
}
