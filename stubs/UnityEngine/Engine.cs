/*
 * Stand-in for the game engine (not the engine itself): the one class the host talks to. It keeps
 * the world (scene objects in creation order), runs frames at a fixed game-time step, sends the
 * lifecycle messages by reflection on the most derived class, runs Invoke and coroutines, destroys
 * at the end of the frame, and loads scenes and resources through builders the host registers.
 * A scene load and an Instantiate build the whole hierarchy first and call Awake after.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Invocation
		{
			public MonoBehaviour mTarget;
			public string mMethod;
			public double mDue;
			public long mSequence;
		}

		private class Routine
		{
			public MonoBehaviour mOwner;
			public IEnumerator mBody;
			public object mWait;
			public double mUntil;
			public long mFrame;
			public Coroutine mHandle;
		}

		/// <summary>Game time of one frame.</summary>
		public const float TimeStep = 1f / 30f;

		/// <summary>Every line written through Debug since the last Reset.</summary>
		public static readonly List<string> Log = new List<string>();

		internal static long sFrame;
		internal static string sNextLevel;
		internal static bool sTemplateMode;

		private static readonly List<GameObject> sObjects = new List<GameObject>();
		private static readonly List<Component> sComponents = new List<Component>();
		private static readonly Stack<List<Component>> sBuilds = new Stack<List<Component>>();
		private static readonly List<Object> sDestroyQueue = new List<Object>();
		private static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, Func<Object>> sResources = new Dictionary<string, Func<Object>>();
		private static readonly Dictionary<string, Object> sTemplates = new Dictionary<string, Object>();
		private static readonly List<Invocation> sInvokes = new List<Invocation>();
		private static readonly List<Routine> sRoutines = new List<Routine>();
		private static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		private static long sSequence;
		private static bool sNextDown;
		private static Vector3 sNextPosition;

		/// <summary>
		/// Game time moves a fixed 1/30 s each frame here, unlike Unity, where frame time varies
		/// with the frame rate.
		/// </summary>
		private static double now { get { return sFrame * (double)TimeStep; } }

		#region host

		/// <summary>Registers the builder that fills the scene of this name.</summary>
		public static void AddScene(string iName, Action iBuild)
		{
			sScenes[iName] = iBuild;
		}

		/// <summary>Registers the builder of a resource path; a prefab builder returns its root object.</summary>
		public static void AddResource(string iPath, Func<Object> iBuild)
		{
			sResources[iPath] = iBuild;
		}

		public static GameObject Make(string iName, Transform iParent = null, float iX = 0f, float iY = 0f, float iZ = 0f)
		{
			GameObject tObject = new GameObject(iName);
			tObject.transform.parent = iParent;
			tObject.transform.localPosition = new Vector3(iX, iY, iZ);
			return tObject;
		}

		public static BoxCollider Box(GameObject iObject, float iWidth, float iHeight)
		{
			BoxCollider tBox = iObject.GetComponent<BoxCollider>() ?? iObject.AddComponent<BoxCollider>();
			tBox.size = new Vector3(iWidth, iHeight, 1f);
			return tBox;
		}

		public static void Clip(Animation iAnimation, string iName, float iLength, WrapMode iWrapMode)
		{
			iAnimation.mStates.Add(new AnimationState { mName = iName, mLength = iLength, mWrapMode = iWrapMode });
		}

		public static Sprite Sprite(string iName)
		{
			return new Sprite { name = iName };
		}

		public static AudioClip Sound(string iName, float iLength)
		{
			return new AudioClip { name = iName, mLength = iLength };
		}

		public static TextAsset Text(string iText)
		{
			return new TextAsset { mText = iText };
		}

		public static void TextSize(TextMesh iText, float iCharacterSize)
		{
			iText.characterSize = iCharacterSize;
		}

		/// <summary>Active scene objects, in creation order.</summary>
		public static IEnumerable<GameObject> Objects
		{
			get { return sObjects.Where(o => !o.mDestroyed && o.activeInHierarchy).ToArray(); }
		}

		/// <summary>Loads a scene at once, as at start.</summary>
		public static void Load(string iName)
		{
			Application.LoadLevel(iName);
			endFrame();
		}

		/// <summary>The mouse (bottom-left origin) for the next frame.</summary>
		public static void Mouse(float iX, float iY, bool iIsDown)
		{
			sNextPosition = new Vector3(iX, iY, 0f);
			sNextDown = iIsDown;
		}

		/// <summary>Runs one frame: Start, Update, animations, Invoke, coroutines, OnGUI, then destroys and loads.</summary>
		public static void Frame()
		{
			sFrame++;
			Input.sWasDown = Input.sDown;
			Input.sDown = sNextDown;
			Input.sPosition = sNextPosition;

			Component[] tAll = sComponents.ToArray();
			foreach (Component tComponent in tAll)
			{
				if (tComponent is MonoBehaviour && tComponent.mLive && !tComponent.mStarted && !tComponent.mDestroyed)
				{
					tComponent.mStarted = true;
					message(tComponent, "Start");
				}
			}
			foreach (Component tComponent in tAll)
			{
				if (tComponent is MonoBehaviour && tComponent.mLive && tComponent.mStarted && !tComponent.mDestroyed)
				{
					message(tComponent, "Update");
				}
			}
			// No LateUpdate or FixedUpdate is sent, unlike Unity, which calls both as part of its
			// frame.
			foreach (Animation tAnimation in live<Animation>())
			{
				tAnimation.advance(TimeStep);
			}
			runInvokes();
			runRoutines();
			foreach (Component tComponent in sComponents.ToArray())
			{
				if (tComponent is MonoBehaviour && tComponent.mLive && !tComponent.mDestroyed)
				{
					// OnGUI is sent once a frame with no event behind it, unlike Unity, which
					// calls it several times a frame, for layout, repaint and each input event.
					message(tComponent, "OnGUI");
				}
			}
			endFrame();
		}

		/// <summary>Runs frames for this much game time.</summary>
		public static void Run(float iSeconds)
		{
			int tFrames = (int)Math.Ceiling(iSeconds / TimeStep - 0.0001);
			for (int i = 0; i < tFrames; i++)
			{
				Frame();
			}
		}

		/// <summary>Sends OnApplicationQuit and saves PlayerPrefs.</summary>
		public static void Quit()
		{
			// Quitting sends only OnApplicationQuit, whereas Unity then also tears the scene down
			// with OnDisable and OnDestroy.
			foreach (Component tComponent in sComponents.ToArray())
			{
				if (tComponent is MonoBehaviour && tComponent.mLive && !tComponent.mDestroyed)
				{
					message(tComponent, "OnApplicationQuit");
				}
			}
			PlayerPrefs.Save();
		}

		/// <summary>Drops the whole world without messages: objects, builders, time, input, the log; PlayerPrefs are read again.</summary>
		public static void Reset()
		{
			foreach (GameObject tObject in sObjects)
			{
				tObject.mDestroyed = true;
				tObject.mComponents.ForEach(c => c.mDestroyed = true);
			}
			sObjects.Clear();
			sComponents.Clear();
			sBuilds.Clear();
			sDestroyQueue.Clear();
			sScenes.Clear();
			sResources.Clear();
			sTemplates.Clear();
			sInvokes.Clear();
			sRoutines.Clear();
			sFrame = 0;
			sNextLevel = null;
			sTemplateMode = false;
			sNextDown = Input.sDown = Input.sWasDown = false;
			sNextPosition = Input.sPosition = Vector3.zero;
			Screen.sleepTimeout = 0;
			// Random restarts from seed 0 on each reset, so runs repeat, unlike Unity, which does
			// not start from the same seed every launch.
			Random.sRandom = new System.Random(0);
			PlayerPrefs.forget();
			Log.Clear();
		}

		#endregion

		#region world

		internal static void write(string iLine)
		{
			Log.Add(iLine);
			Console.WriteLine(iLine);
		}

		internal static void addObject(GameObject iObject)
		{
			if (!iObject.mTemplate)
			{
				sObjects.Add(iObject);
			}
		}

		internal static Component addComponent(GameObject iObject, Type iType)
		{
			foreach (RequireComponent tRequire in iType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (iObject.GetComponent(tRequire.mType) == null)
				{
					addComponent(iObject, tRequire.mType);
				}
			}
			Component tComponent = (Component)Activator.CreateInstance(iType, true);
			tComponent.mGameObject = iObject;
			iObject.mComponents.Add(tComponent);
			if (iObject.mTemplate)
			{
				return tComponent;
			}
			sComponents.Add(tComponent);
			if (sBuilds.Count > 0)
			{
				sBuilds.Peek().Add(tComponent);
			}
			else
			{
				activate(tComponent);
			}
			return tComponent;
		}

		internal static IEnumerable<T> live<T>() where T : Component
		{
			return sComponents.OfType<T>().Where(c => !c.mDestroyed && c.isEnabled && c.gameObject.activeInHierarchy).ToArray();
		}

		internal static Object findObjectOfType(Type iType)
		{
			return sComponents.FirstOrDefault(c => !c.mDestroyed && iType.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
		}

		internal static GameObject find(string iName)
		{
			return sObjects.FirstOrDefault(o => !o.mDestroyed && o.activeInHierarchy && o.name == iName);
		}

		/// <summary>Builds, then sends Awake and OnEnable to what was built, in creation order.</summary>
		private static void build(Action iBuild)
		{
			sBuilds.Push(new List<Component>());
			List<Component> tBuilt;
			try
			{
				iBuild();
			}
			finally
			{
				tBuilt = sBuilds.Pop();
			}
			if (sBuilds.Count > 0)
			{
				sBuilds.Peek().AddRange(tBuilt);
				return;
			}
			foreach (Component tComponent in tBuilt)
			{
				activate(tComponent);
			}
		}

		internal static Object loadTemplate(string iPath)
		{
			Object tAsset;
			if (sTemplates.TryGetValue(iPath, out tAsset))
			{
				return tAsset;
			}
			Func<Object> tBuild;
			if (!sResources.TryGetValue(iPath, out tBuild))
			{
				return null;
			}
			bool tWasTemplate = sTemplateMode;
			sTemplateMode = true;
			try
			{
				tAsset = tBuild();
			}
			finally
			{
				sTemplateMode = tWasTemplate;
			}
			if (tAsset is GameObject tObject)
			{
				tObject.mResourcePath = iPath;
			}
			sTemplates[iPath] = tAsset;
			return tAsset;
		}

		/// <summary>Runs the template's builder again; the root is named "name(Clone)".</summary>
		internal static Object instantiate(Object iOriginal)
		{
			// Only an object loaded through Resources can be copied, and the copy is built afresh
			// by its builder. Unity can clone any object and copies its current state, including
			// changes made after loading.
			if (Object.isNull(iOriginal))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject tSource = iOriginal as GameObject ?? ((Component)iOriginal).gameObject;
			Transform tRoot = tSource.transform.root();
			string tPath = tRoot.gameObject.mResourcePath;
			if (tPath == null)
			{
				throw new NotSupportedException("Only a loaded resource can be instantiated: " + iOriginal);
			}
			List<int> tRoute = new List<int>();
			for (Transform tTransform = tSource.transform; tTransform != tRoot; tTransform = tTransform.parent)
			{
				tRoute.Insert(0, tTransform.parent.mChildren.IndexOf(tTransform));
			}
			GameObject tClone = null;
			build(() =>
			{
				tClone = (GameObject)sResources[tPath]();
				tClone.name += "(Clone)";
			});
			Transform tTarget = tClone.transform;
			foreach (int tIndex in tRoute)
			{
				tTarget = tTarget.mChildren[tIndex];
			}
			return iOriginal is Component tComponent
				? (Object)tTarget.gameObject.mComponents[tSource.mComponents.IndexOf(tComponent)]
				: tTarget.gameObject;
		}

		internal static void refreshTree(GameObject iObject)
		{
			if (iObject.mTemplate || sBuilds.Count > 0)
			{
				return;
			}
			foreach (Component tComponent in iObject.mComponents.ToArray())
			{
				activate(tComponent);
			}
			foreach (Transform tChild in iObject.transform.mChildren.ToArray())
			{
				refreshTree(tChild.gameObject);
			}
		}

		internal static void refresh(Component iComponent)
		{
			if (iComponent.mAwoken && sBuilds.Count == 0)
			{
				activate(iComponent);
			}
		}

		/// <summary>Awake once when first active, then OnEnable or OnDisable as it becomes live or not.</summary>
		private static void activate(Component iComponent)
		{
			if (iComponent.mDestroyed || !(iComponent is MonoBehaviour))
			{
				return;
			}
			if (!iComponent.mAwoken && iComponent.gameObject.activeInHierarchy)
			{
				iComponent.mAwoken = true;
				message(iComponent, "Awake");
			}
			bool tLive = iComponent.mAwoken && !iComponent.mDestroyed && iComponent.isEnabled && iComponent.gameObject.activeInHierarchy;
			if (tLive != iComponent.mLive)
			{
				iComponent.mLive = tLive;
				message(iComponent, tLive ? "OnEnable" : "OnDisable");
			}
		}

		internal static void queueDestroy(Object iObject)
		{
			if (Object.isNull(iObject) || sDestroyQueue.Contains(iObject))
			{
				return;
			}
			GameObject tObject = iObject as GameObject ?? ((Component)iObject).gameObject;
			if (!tObject.mTemplate)
			{
				sDestroyQueue.Add(iObject);
			}
		}

		private static void destroyNow(Object iObject)
		{
			if (Object.isNull(iObject))
			{
				return;
			}
			if (iObject is GameObject tObject)
			{
				Transform tParent = tObject.transform.parent;
				if (tParent != null)
				{
					tParent.mChildren.Remove(tObject.transform);
				}
				destroyTree(tObject);
			}
			else if (!(iObject is Transform))
			{
				Component tComponent = (Component)iObject;
				end(tComponent);
				tComponent.gameObject.mComponents.Remove(tComponent);
			}
		}

		private static void destroyTree(GameObject iObject)
		{
			foreach (Component tComponent in iObject.mComponents.ToArray())
			{
				end(tComponent);
			}
			foreach (Transform tChild in iObject.transform.mChildren.ToArray())
			{
				destroyTree(tChild.gameObject);
			}
			iObject.mDestroyed = true;
		}

		private static void end(Component iComponent)
		{
			if (iComponent.mLive)
			{
				iComponent.mLive = false;
				message(iComponent, "OnDisable");
			}
			if (iComponent.mAwoken)
			{
				message(iComponent, "OnDestroy");
			}
			iComponent.mDestroyed = true;
		}

		private static void endFrame()
		{
			while (sDestroyQueue.Count > 0)
			{
				Object[] tQueue = sDestroyQueue.ToArray();
				sDestroyQueue.Clear();
				foreach (Object tObject in tQueue)
				{
					destroyNow(tObject);
				}
			}
			if (sNextLevel != null)
			{
				string tLevel = sNextLevel;
				sNextLevel = null;
				foreach (GameObject tObject in sObjects.ToArray())
				{
					if (!tObject.mDestroyed && tObject.transform.parent == null && !tObject.mKeep)
					{
						destroyNow(tObject);
					}
				}
				Action tBuild;
				if (sScenes.TryGetValue(tLevel, out tBuild))
				{
					build(tBuild);
				}
				else
				{
					Debug.LogError("Level '" + tLevel + "' couldn't be loaded");
				}
			}
			sObjects.RemoveAll(o => o.mDestroyed);
			sComponents.RemoveAll(c => c.mDestroyed);
		}

		#endregion

		#region messages

		private static MethodInfo method(Type iType, string iName, int iCount)
		{
			string tKey = iType.FullName + ":" + iName + ":" + iCount;
			MethodInfo tMethod;
			if (sMethods.TryGetValue(tKey, out tMethod))
			{
				return tMethod;
			}
			for (Type tType = iType; tMethod == null && tType != null && tType != typeof(MonoBehaviour); tType = tType.BaseType)
			{
				tMethod = tType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == iName && m.GetParameters().Length == iCount);
			}
			sMethods[tKey] = tMethod;
			return tMethod;
		}

		/// <summary>Calls the named method (one taking the value, else one taking nothing); false when there is none.</summary>
		private static bool tryCall(Component iComponent, string iName, object iValue, bool iHasValue, out object oResult)
		{
			oResult = null;
			MethodInfo tMethod = iHasValue ? method(iComponent.GetType(), iName, 1) : null;
			if (tMethod != null && iValue != null && !tMethod.GetParameters()[0].ParameterType.IsInstanceOfType(iValue))
			{
				tMethod = null;
			}
			object[] tArgs = tMethod != null ? new[] { iValue } : null;
			tMethod = tMethod ?? method(iComponent.GetType(), iName, 0);
			if (tMethod == null)
			{
				return false;
			}
			try
			{
				oResult = tMethod.Invoke(iComponent, tArgs);
			}
			catch (TargetInvocationException e)
			{
				write("Exception: " + e.InnerException);
			}
			return true;
		}

		internal static object call(Component iComponent, string iName, object iValue, bool iHasValue)
		{
			object tResult;
			tryCall(iComponent, iName, iValue, iHasValue, out tResult);
			return tResult;
		}

		private static void message(Component iComponent, string iName)
		{
			call(iComponent, iName, null, false);
		}

		internal static bool sendMessage(GameObject iObject, string iName, object iValue)
		{
			if (!iObject.activeInHierarchy)
			{
				return false;
			}
			bool tReceived = false;
			foreach (Component tComponent in iObject.mComponents.ToArray())
			{
				object tResult;
				if (tComponent is MonoBehaviour && !tComponent.mDestroyed && tryCall(tComponent, iName, iValue, true, out tResult))
				{
					tReceived = true;
				}
			}
			return tReceived;
		}

		internal static void checkReceiver(bool iReceived, string iName, SendMessageOptions iOptions)
		{
			if (!iReceived && iOptions == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + iName + " has no receiver!");
			}
		}

		internal static void invoke(MonoBehaviour iTarget, string iName, float iTime)
		{
			sInvokes.Add(new Invocation { mTarget = iTarget, mMethod = iName, mDue = now + iTime, mSequence = sSequence++ });
		}

		private static void runInvokes()
		{
			List<Invocation> tDue = sInvokes.Where(i => i.mDue <= now + 0.000001).OrderBy(i => i.mDue).ThenBy(i => i.mSequence).ToList();
			foreach (Invocation tInvocation in tDue)
			{
				sInvokes.Remove(tInvocation);
				if (!tInvocation.mTarget.mDestroyed)
				{
					message(tInvocation.mTarget, tInvocation.mMethod);
				}
			}
		}

		internal static Coroutine startCoroutine(MonoBehaviour iOwner, IEnumerator iBody)
		{
			Routine tRoutine = new Routine { mOwner = iOwner, mBody = iBody, mHandle = new Coroutine() };
			if (iBody != null && step(tRoutine))
			{
				sRoutines.Add(tRoutine);
			}
			else
			{
				tRoutine.mHandle.mDone = true;
			}
			return tRoutine.mHandle;
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		private static bool step(Routine iRoutine)
		{
			try
			{
				if (!iRoutine.mBody.MoveNext())
				{
					iRoutine.mHandle.mDone = true;
					return false;
				}
			}
			catch (Exception e)
			{
				write("Exception: " + e);
				iRoutine.mHandle.mDone = true;
				return false;
			}
			iRoutine.mWait = iRoutine.mBody.Current;
			iRoutine.mFrame = sFrame;
			WaitForSeconds tWait = iRoutine.mWait as WaitForSeconds;
			if (tWait != null)
			{
				iRoutine.mUntil = now + tWait.mSeconds;
			}
			return true;
		}

		private static void runRoutines()
		{
			foreach (Routine tRoutine in sRoutines.ToArray())
			{
				if (tRoutine.mOwner.mDestroyed || !tRoutine.mOwner.gameObject.activeInHierarchy)
				{
					sRoutines.Remove(tRoutine);
					continue;
				}
				bool tIsReady;
				if (tRoutine.mWait is WaitForSeconds)
				{
					tIsReady = now + 0.000001 >= tRoutine.mUntil;
				}
				else if (tRoutine.mWait is Coroutine tCoroutine)
				{
					tIsReady = tCoroutine.mDone;
				}
				else
				{
					// Any other yielded value, such as a WWW or an AsyncOperation, resumes on the
					// next frame here, while Unity waits until it is done.
					tIsReady = sFrame > tRoutine.mFrame;
				}
				if (tIsReady && !step(tRoutine))
				{
					sRoutines.Remove(tRoutine);
				}
			}
		}

		#endregion
	}
}
