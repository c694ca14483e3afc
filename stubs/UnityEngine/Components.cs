/*
 * Stand-in for the game engine (not the engine itself): the built-in components the scripts use.
 * Nothing is drawn or heard; renderers, text, animation and audio keep the state the scripts read.
 * The camera is orthographic, one world unit a pixel, world (0,0) at the screen centre, looking
 * along +z from z = -1000; a ray hits enabled box colliders by their world box, nearest first.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}

		internal override bool isEnabled { get { return mEnabled; } }

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Beside a TextMesh, its bounds are the text: characterSize a character, left edge at the position.</summary>
	public class MeshRenderer : Renderer
	{
		public override Bounds bounds
		{
			get
			{
				TextMesh tText = GetComponent<TextMesh>();
				if (tText == null)
				{
					return base.bounds;
				}
				string[] tLines = (tText.text ?? string.Empty).Split('\n');
				int tLongest = 0;
				foreach (string tLine in tLines)
				{
					tLongest = System.Math.Max(tLongest, tLine.Length);
				}
				Vector3 tSize = new Vector3(tLongest * tText.characterSize, tLines.Length * tText.characterSize, 0f);
				Vector3 tPosition = transform.position;
				return new Bounds(new Vector3(tPosition.x + tSize.x * 0.5f, tPosition.y, tPosition.z), tSize);
			}
		}
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		internal float characterSize = 1f;

		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return (Camera)Engine.findObjectOfType(typeof(Camera)); }
		}

		public Ray ScreenPointToRay(Vector3 iPosition)
		{
			return new Ray(new Vector3(iPosition.x - Screen.width / 2f, iPosition.y - Screen.height / 2f, -1000f), Vector3.forward);
		}
	}

	public class Collider : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}

		internal override bool isEnabled { get { return mEnabled; } }
	}

	public class BoxCollider : Collider
	{
		internal Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		public static bool Raycast(Ray iRay, out RaycastHit oHit)
		{
			return Raycast(iRay, out oHit, float.PositiveInfinity);
		}

		public static bool Raycast(Ray iRay, out RaycastHit oHit, float iDistance)
		{
			oHit = new RaycastHit();
			bool tIsHit = false;
			foreach (BoxCollider tBox in Engine.live<BoxCollider>())
			{
				Vector3 tCenter = tBox.transform.position;
				Vector3 tHalf = Vector3.Scale(tBox.transform.lossyScale, tBox.size) * 0.5f;
				if (System.Math.Abs(iRay.origin.x - tCenter.x) > System.Math.Abs(tHalf.x)
					|| System.Math.Abs(iRay.origin.y - tCenter.y) > System.Math.Abs(tHalf.y))
				{
					continue;
				}
				float tDistance = tCenter.z - System.Math.Abs(tHalf.z) - iRay.origin.z;
				if (tDistance < 0f || tDistance > iDistance || (tIsHit && tDistance >= oHit.distance))
				{
					continue;
				}
				oHit.collider = tBox;
				oHit.distance = tDistance;
				tIsHit = true;
			}
			return tIsHit;
		}
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		ClampForever = 8,
	}

	public class AnimationState
	{
		internal string mName;
		internal WrapMode mWrapMode;
		internal float mLength;
		internal bool mPlaying;

		public float time;
		public float speed = 1f;

		public float length { get { return mLength; } }
	}

	public class Animation : Behaviour
	{
		internal readonly List<AnimationState> mStates = new List<AnimationState>();

		public AnimationState this[string iName]
		{
			get { return mStates.Find(s => s.mName == iName); }
		}

		public bool isPlaying
		{
			get { return mStates.Exists(s => s.mPlaying); }
		}

		public bool Play()
		{
			return mStates.Count > 0 && Play(mStates[0].mName);
		}

		public bool Play(string iName)
		{
			AnimationState tState = this[iName];
			if (tState == null)
			{
				return false;
			}
			foreach (AnimationState tOther in mStates)
			{
				tOther.mPlaying = false;
			}
			tState.mPlaying = true;
			return true;
		}

		/// <summary>Moves each playing state by its speed; a Once clip stops and rewinds at its end.</summary>
		internal void advance(float iDeltaTime)
		{
			foreach (AnimationState tState in mStates)
			{
				if (!tState.mPlaying)
				{
					continue;
				}
				tState.time += iDeltaTime * tState.speed;
				if (tState.mWrapMode == WrapMode.Loop && tState.mLength > 0f)
				{
					tState.time = ((tState.time % tState.mLength) + tState.mLength) % tState.mLength;
				}
				else if (tState.mWrapMode == WrapMode.Once && (tState.time >= tState.mLength || tState.time < 0f))
				{
					tState.mPlaying = false;
					tState.time = 0f;
				}
			}
		}
	}

	public class AudioClip : Object
	{
		internal float mLength;

		public float length { get { return mLength; } }
	}

	/// <summary>Keeps what is playing and at what volume; there is no sound device.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip iClip)
		{
		}
	}
}
