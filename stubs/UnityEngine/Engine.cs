// Stand-in for the Unity engine, which can't be had here: the part that the engine itself runs.
// The start program registers the scenes as builders, feeds input and runs frames of 0.02 s.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();	// Down on the next frame.
		public static readonly HashSet<string> keys = new HashSet<string>();		// Released on the next frame.
		public static Vector2? click;												// Taken by the next frame's GUI.

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(string what, Rect rect)> draws = new List<(string, Rect)>();
		internal static int nextLevel = -1;

		private static Action[] scenes;
		private static int frame;
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float time;
			public int frame;
		}

		//	Registers the scene builders and loads scene 0, from a fresh engine.
		public static void Start(params Action[] builders)
		{
			scenes = builders;
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			axes.Clear();
			frame = 0;
			Time.time = 0f;
			Time.timeScale = 1f;
			Load(0);
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;

			StartAll();
			if (Time.timeScale > 0f) {
				Send("FixedUpdate");
				Step();
				StartAll();
			}
			Send("Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.time && routines.Remove(r) && r.owner)
					Resume(r);
			draws.Clear();
			Send("OnGUI");
			click = null;
			buttons.Clear();
			keys.Clear();

			Flush();
			if (nextLevel >= 0)
				Load(nextLevel);
		}

		//	Prints the screen: the last frame's draws, then each live object.
		public static void Show()
		{
			foreach (var draw in draws)
				Console.WriteLine("  " + draw.what + " " + draw.rect);
			foreach (GameObject o in objects) {
				string line = o.name + " " + o.transform.position;
				Renderer sprite = o.GetComponent<Renderer>();
				if (sprite)
					foreach (var texture in sprite.sharedMaterial.textures)
						line += ", " + texture.Key + " " + texture.Value;
				if (o.GetComponent<GUITexture>())
					line += ", pixel inset " + o.GetComponent<GUITexture>().pixelInset;
				Animation animation = o.animation;
				if (animation && animation.playing != null)
					line += ", facing " + o.transform.forward + ", plays " + animation.playing + " at speed " + animation[animation.playing].speed.ToString("0.00");
				Console.WriteLine(line);
			}
		}

		//	Everything not kept is destroyed, scene n is built and woken, then OnLevelWasLoaded; the
		//	first scene gets none.
		private static void Load(int level)
		{
			nextLevel = -1;
			doomed.AddRange(objects.Where(o => !o.kept));
			Flush();
			int first = objects.Count;
			scenes[level]();
			foreach (GameObject o in objects.Skip(first).ToArray())
				foreach (Component c in o.components.ToArray())
					Call(c, "Awake");
			Flush();
			Application.loadedLevel = level;
			if (frame > 0)
				Send("OnLevelWasLoaded");
		}

		private static void Flush()
		{
			foreach (Object o in doomed)
				o.destroyed = true;
			doomed.Clear();
			objects.RemoveAll(o => o.Dead);
			routines.RemoveAll(r => !r.owner);
		}

		private static void StartAll()
		{
			foreach (MonoBehaviour b in objects.ToArray().SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
		}

		//	Moves each body by its velocity, drag slowing it, then sends OnTriggerEnter to both objects
		//	when two colliders, one of them a trigger, begin to overlap.
		private static void Step()
		{
			float step = Time.deltaTime;
			foreach (GameObject o in objects) {
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (body) {
					o.transform.position += body.velocity * step;
					body.velocity = body.velocity * Math.Max(0f, 1f - body.drag * step);
				}
			}
			SphereCollider[] colliders = objects.Select(o => o.GetComponent<SphereCollider>()).Where(c => c).ToArray();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					SphereCollider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger)
						continue;
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b))) {
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
				}
		}

		internal static void Resume(Routine r)
		{
			if (!r.steps.MoveNext())
				return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.time = Time.time + (wait != null ? wait.seconds : 0f);
			r.frame = frame;
			routines.Add(r);
		}

		private static void Send(string message)
		{
			foreach (GameObject o in objects.ToArray())
				Send(o, message);
		}

		private static void Send(GameObject o, string message, params object[] args)
		{
			foreach (Component c in o.components.ToArray())
				Call(c, message, args);
		}

		//	Messages are called by name, private methods included, as the engine does.
		internal static void Call(Component c, string message, params object[] args)
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
