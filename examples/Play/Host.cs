// The host's verbs on the engine's stand-in: frames, clicks, taps on the ground and collisions.
using UnityEngine;

public static class Host
{
	public const float Step = 1 / 60f;

	/// <summary>Runs frames of Step for the given seconds, or until a script quits.</summary>
	public static void Run(float seconds)
	{
		for (int frame = 0; frame < Frames(seconds) && !Engine.quit; frame++)
			Engine.Frame(Step);
	}

	/// <summary>Presses at the screen point and runs the frame that sees it.</summary>
	public static void Click(Vector3 point)
	{
		Input.Press(point);
		Engine.Frame(Step);
	}

	public static void Click(string button)
	{
		Click(Scenes.Centre(button));
	}

	/// <summary>Taps the ground point (x, 0, z) of Fase.</summary>
	public static void Tap(float x, float z)
	{
		Click(Scenes.Ground(x, z));
	}

	/// <summary>Delivers a collision to both objects, as physics would.</summary>
	public static void Touch(GameObject a, GameObject b)
	{
		a.SendMessage("OnCollisionEnter", new Collision(b));
		b.SendMessage("OnCollisionEnter", new Collision(a));
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static int Frames(float seconds)
	{
		return (int)System.Math.Round(seconds / Step);
	}
}
