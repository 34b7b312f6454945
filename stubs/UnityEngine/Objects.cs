// Stand-in for the Unity engine, not the engine itself: objects, components and scripts, with only the
// members that the scripts in src/ and their host call. No renderer, physics simulation or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Clones a GameObject with its components and their field values into the running scene as
		/// "name(Clone)". Fields that point at the original's own object or components point at the clone's.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)", false) { tag = source.tag, layer = source.layer };
			clone.components.Clear();
			foreach (Component c in source.components)
				clone.components.Add(c.Copy(clone));
			foreach (Component copy in clone.components)
				for (Type t = copy.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(copy);
						if (value == source)
							f.SetValue(copy, clone);
						else if (value is Component own && own.gameObject == source)
							f.SetValue(copy, clone.components[source.components.IndexOf(own)]);
					}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.activeSelf = source.activeSelf;
			clone.inScene = true;
			Engine.objects.Add(clone);
			clone.Wake();
			return clone;
		}

		/// <summary>Removes a GameObject from the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				Engine.destroyed.Add(gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene;
		public string tag = "Untagged";
		public int layer;

		/// <summary>Puts a new object with a Transform into the running scene.</summary>
		public GameObject(string name) : this(name, true)
		{
			Engine.objects.Add(this);
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			components.Add(new Transform { gameObject = this });
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		/// <summary>
		/// Turning an object off stops its coroutines; turning it on wakes the scripts that have not
		/// woken yet. Start follows before their first Update.
		/// </summary>
		public bool active
		{
			get { return activeSelf; }
			set
			{
				activeSelf = value;
				if (value)
					Wake();
				else
					foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
						script.StopAllCoroutines();
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Wake();
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>Calls the named method on each script; a handler returning IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				script.Send(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}

		internal void Wake()
		{
			if (inScene && activeSelf)
				foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
					if (!script.awoken)
					{
						script.awoken = true;
						script.Send("Awake");
					}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}

		public Collider collider
		{
			get { return gameObject.GetComponent<Collider>(); }
		}

		internal virtual Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	/// <summary>
	/// A script. The engine finds its messages (Awake, Start, FixedUpdate, Update, OnGUI and those
	/// sent with SendMessage) by name among its public methods.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal List<Coroutine> routines = new List<Coroutine>();
		internal bool awoken;
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield; the frame resumes it when its wait is over.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			routines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		internal void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in routines)
				coroutine.stopped = true;
			routines.Clear();
		}

		internal void Send(string message, params object[] args)
		{
			Type type = GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
				messages[(type, message)] = method = type.GetMethods().FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
			if (method != null && (args.Length == 0 || method.GetParameters()[0].ParameterType.IsInstanceOfType(args[0])))
				if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
					StartCoroutine(routine);
		}

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
			copy.routines = new List<Coroutine>();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>The rotation applied to (0, 0, 1); setting it turns the transform to face that way.</summary>
		public Vector3 forward
		{
			get { return rotation.Rotate(new Vector3(0, 0, 1)); }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 up
		{
			get { return rotation.Rotate(Vector3.up); }
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		}
	}
}
