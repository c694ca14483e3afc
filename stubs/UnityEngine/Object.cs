/*
 * Stand-in for the game engine (not the engine itself): the object model the scripts run on.
 * Objects, components, game objects and transforms with the members the scripts call. A destroyed
 * object compares equal to null and converts to false. Messages, activation, destruction and
 * loading are carried out by Engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		private string mName = string.Empty;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		public static implicit operator bool(Object iObject)
		{
			return !isNull(iObject);
		}

		public static bool operator ==(Object iA, Object iB)
		{
			bool tANull = isNull(iA);
			bool tBNull = isNull(iB);
			if (tANull || tBNull)
			{
				return tANull && tBNull;
			}
			return ReferenceEquals(iA, iB);
		}

		public static bool operator !=(Object iA, Object iB)
		{
			return !(iA == iB);
		}

		public override bool Equals(object iOther)
		{
			return iOther is Object || iOther == null ? this == (Object)iOther : false;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object iObject)
		{
			Engine.queueDestroy(iObject);
		}

		public static void DestroyObject(Object iObject)
		{
			Engine.queueDestroy(iObject);
		}

		public static void DontDestroyOnLoad(Object iObject)
		{
			GameObject tObject = iObject as GameObject ?? ((Component)iObject).gameObject;
			tObject.transform.root().gameObject.mKeep = true;
		}

		public static Object FindObjectOfType(Type iType)
		{
			return Engine.findObjectOfType(iType);
		}

		public static Object Instantiate(Object iOriginal)
		{
			return Engine.instantiate(iOriginal);
		}

		internal static bool isNull(Object iObject)
		{
			return ReferenceEquals(iObject, null) || iObject.mDestroyed;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;
		internal bool mStarted;
		internal bool mLive;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public override string name
		{
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		/// <summary>Enabled as a component (Behaviour, Collider and Renderer can be switched off).</summary>
		internal virtual bool isEnabled { get { return true; } }

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent(Type iType)
		{
			return mGameObject.GetComponent(iType);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return mGameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string iMethod, object iValue = null, SendMessageOptions iOptions = SendMessageOptions.RequireReceiver)
		{
			mGameObject.SendMessage(iMethod, iValue, iOptions);
		}

		public void SendMessageUpwards(string iMethod, object iValue = null, SendMessageOptions iOptions = SendMessageOptions.RequireReceiver)
		{
			bool tReceived = false;
			for (Transform tTransform = transform; tTransform != null; tTransform = tTransform.parent)
			{
				tReceived |= Engine.sendMessage(tTransform.gameObject, iMethod, iValue);
			}
			Engine.checkReceiver(tReceived, iMethod, iOptions);
		}
	}

	public class Behaviour : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				mEnabled = value;
				Engine.refresh(this);
			}
		}

		internal override bool isEnabled { get { return mEnabled; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string iMethod, float iTime)
		{
			Engine.invoke(this, iMethod, iTime);
		}

		public Coroutine StartCoroutine(string iMethod)
		{
			return StartCoroutine((IEnumerator)Engine.call(this, iMethod, null, false));
		}

		public Coroutine StartCoroutine(IEnumerator iRoutine)
		{
			return Engine.startCoroutine(this, iRoutine);
		}

		public static void print(object iMessage)
		{
			Debug.Log(iMessage);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal readonly bool mTemplate;
		internal bool mActiveSelf = true;
		internal bool mKeep;
		internal string mResourcePath;
		private readonly Transform mTransform;

		public int layer;

		/// <summary>
		/// The constructor is internal, so scripts cannot call new GameObject(name) as they can in
		/// Unity.
		/// </summary>
		internal GameObject(string iName)
		{
			name = iName;
			mTemplate = Engine.sTemplateMode;
			Engine.addObject(this);
			mTransform = AddComponent<Transform>();
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return mActiveSelf && !mDestroyed && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool iIsActive)
		{
			if (mActiveSelf == iIsActive)
			{
				return;
			}
			mActiveSelf = iIsActive;
			Engine.refreshTree(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component tComponent in mComponents)
			{
				if (!tComponent.mDestroyed && tComponent is T tFound)
				{
					return tFound;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type iType)
		{
			foreach (Component tComponent in mComponents)
			{
				if (!tComponent.mDestroyed && iType.IsInstanceOfType(tComponent))
				{
					return tComponent;
				}
			}
			return null;
		}

		/// <summary>The components on active objects of this tree, this object first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> tList = new List<T>();
			collect(this, tList);
			return tList.ToArray();
		}

		private static void collect<T>(GameObject iObject, List<T> oList)
		{
			if (!iObject.activeInHierarchy)
			{
				return;
			}
			foreach (Component tComponent in iObject.mComponents)
			{
				if (!tComponent.mDestroyed && tComponent is T tFound)
				{
					oList.Add(tFound);
				}
			}
			foreach (Transform tChild in iObject.mTransform.mChildren)
			{
				collect(tChild.gameObject, oList);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Engine.addComponent(this, typeof(T));
		}

		public void SendMessage(string iMethod, object iValue = null, SendMessageOptions iOptions = SendMessageOptions.RequireReceiver)
		{
			Engine.checkReceiver(Engine.sendMessage(this, iMethod, iValue), iMethod, iOptions);
		}

		public static GameObject Find(string iName)
		{
			return Engine.find(iName);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> mChildren = new List<Transform>();
		private Transform mParent;
		private Vector3 mLocalPosition;
		private Vector3 mLocalScale = Vector3.one;

		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 tPosition = position;
				if (mParent != null)
				{
					mParent.mChildren.Remove(this);
				}
				mParent = value;
				if (value != null)
				{
					value.mChildren.Add(this);
				}
				position = tPosition;
				Engine.refreshTree(gameObject);
			}
		}

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		/// <summary>
		/// Internal here, unlike Unity, where lossyScale is public.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		public Vector3 position
		{
			// Parent rotation is ignored: the world position is only the parent position plus the
			// scaled local offset, whereas Unity also rotates the offset by the parent's rotation.
			get { return mParent == null ? mLocalPosition : mParent.position + Vector3.Scale(mParent.lossyScale, mLocalPosition); }
			set
			{
				if (mParent == null)
				{
					mLocalPosition = value;
					return;
				}
				Vector3 tScale = mParent.lossyScale;
				Vector3 tOffset = value - mParent.position;
				mLocalPosition = new Vector3(divide(tOffset.x, tScale.x), divide(tOffset.y, tScale.y), divide(tOffset.z, tScale.z));
			}
		}

		public int childCount { get { return mChildren.Count; } }

		public Transform GetChild(int iIndex)
		{
			return mChildren[iIndex];
		}

		public Transform Find(string iName)
		{
			// This matches direct children by exact name only; Unity's Find also accepts a
			// slash-separated path into deeper descendants.
			return mChildren.Find(t => t.name == iName);
		}

		public Transform FindChild(string iName)
		{
			return Find(iName);
		}

		public void Translate(Vector3 iTranslation)
		{
			position = position + iTranslation;
		}

		public void Translate(float iX, float iY, float iZ)
		{
			Translate(new Vector3(iX, iY, iZ));
		}

		public IEnumerator GetEnumerator()
		{
			return mChildren.ToArray().GetEnumerator();
		}

		internal Transform root()
		{
			return mParent == null ? this : mParent.root();
		}

		private static float divide(float iValue, float iScale)
		{
			return iScale == 0f ? 0f : iValue / iScale;
		}
	}
}
