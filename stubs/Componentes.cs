// Stand-in for the Unity engine: components that only keep what was done, for the host to print.
// Art is a blank placeholder: a sprite or a clip is a name.
using System;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Collider : Component { }
	public class BoxCollider : Collider { }
	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }

	public class Rigidbody : Component
	{
		public Vector3 angularVelocity;
	}

	public class Animation : Behaviour
	{
		public string ultimaAnimacion;
		public bool Play(string animation)
		{
			ultimaAnimacion = animation;
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public string ultimoSonido;
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			ultimoSonido = clip.name;
			Debug.Log("Suena " + clip.name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float alfa = 1;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => alfa = alpha;
	}
}

// Namespaces that src/ names in its usings and takes nothing from.
namespace UnityEngine.Advertisements { class SinAnuncios { } }
namespace UnityEngine.AI { class SinNavegacion { } }
