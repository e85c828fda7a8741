// Stand-in for the Unity engine, which can't be had here: physics bodies, sound, animation and
// blank art (a texture has a name, a clip a name and a length, no data).

using System;
using System.Collections.Generic;

namespace UnityEngine {

	//	AddForce adds force times the step to the velocity; the engine moves the body by it.
	public class Rigidbody : Component {

		public Vector3 velocity;
		public float drag;

		public void AddForce(Vector3 force)
		{
			velocity += force * Time.deltaTime;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Console.WriteLine(name + " plays " + clip.name + (loop ? ", looping" : ""));
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public float speed = 1f;
	}

	public class Animation : Component {

		internal string playing;
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState();
		}

		public void CrossFade(string animation, float fadeLength)
		{
			playing = animation;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class MeshFilter : Component { }

	public class Material : Object {

		internal readonly SortedDictionary<string, Vector2> textures = new SortedDictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) { textures[name + " offset"] = offset; }
		public void SetTextureScale(string name, Vector2 scale) { textures[name + " scale"] = scale; }
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}
}
