// A stand-in for the Unity engine, which can't be had here: the components and assets that the
// scripts of src/ use. There is no physics, drawing or sound device: colliders only raise
// triggers (see Host), and sounds are written to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
		public float height = 2;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { name = material.name, mainTextureOffset = material.mainTextureOffset, textures = new Dictionary<string, Texture>(material.textures) };
			return copy;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		internal Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Texture GetTexture(string propertyName)
		{
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public static readonly Texture2D whiteTexture = new Texture2D { name = "white" };
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUISkin : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool ignoreListenerVolume;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound " + clip.name + " at " + position);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	// Bool and float parameters and one base-layer state: a state is entered from the default one
	// when the bool that leads into it is set, and left for the default once that bool is
	// cleared. Never in transition.
	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		internal Dictionary<string, string> boolOfState = new Dictionary<string, string>();
		internal string defaultState, state;

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = unchecked(hash * 31 + c);
			return hash;
		}

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			floats.TryGetValue(name, out value);
			return value;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { nameHash = StringToHash(state) };
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}

		internal void Advance()
		{
			if (state != defaultState)
			{
				if (!GetBool(boolOfState[state]))
					state = defaultState;
				return;
			}
			foreach (KeyValuePair<string, string> next in boolOfState)
				if (GetBool(next.Value))
				{
					state = next.Key;
					return;
				}
		}
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}
}
