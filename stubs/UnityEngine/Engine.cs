// This project is a plain stand-in for the Unity engine, not the engine itself: it declares only the
// members the game's scripts call, and it runs the scenes a host registers (see Host) with a simple
// frame loop. This file holds that loop and the object bookkeeping behind GameObject, Component,
// MonoBehaviour and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		const float Epsilon = 0.0001f;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static List<MonoBehaviour> s_Pending = new List<MonoBehaviour>();
		static int s_Deferring;

		static readonly List<string> s_SceneNames = new List<string>();
		static readonly List<Action> s_SceneBuilds = new List<Action>();
		static int s_PendingLoad = -1;
		internal static int LoadedIndex = -1;
		internal static float LevelLoadTime;

		static int s_Frame;
		static double s_BaseTime;
		static int s_Steps;

		// ---- objects ----

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		/// <summary>Walks the live list itself: callers must not create or destroy objects while enumerating.</summary>
		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (var go in s_Objects)
				if (!go.m_Destroyed)
					yield return go;
		}

		/// <summary>GameObjects and components of that type on active objects, in creation order.</summary>
		internal static IEnumerable<Object> FindObjects(Type type)
		{
			foreach (var go in LiveObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					yield return go;
				foreach (var c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
						yield return c;
			}
		}

		/// <summary>Adds the components it requires, then the component; scripts get their fields filled, Awake and OnEnable.</summary>
		internal static Component AddComponent(GameObject go, Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if ((object)go.GetComponent(req.m_Type0) == null)
					AddComponent(go, req.m_Type0);
			Component c = CreateComponent(go, type);
			var mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				FillSerializedFields(mb, 0);
				Activate(mb);
			}
			return c;
		}

		static Component CreateComponent(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			var mb = c as MonoBehaviour;
			if ((object)mb != null)
				s_Behaviours.Add(mb);
			return c;
		}

		/// <summary>While a scene is being built, Awake waits until the whole scene exists.</summary>
		static void Activate(MonoBehaviour mb)
		{
			if (s_Deferring > 0)
			{
				mb.m_Deferred = true;
				s_Pending.Add(mb);
			}
			else
				Refresh(mb);
		}

		/// <summary>Calls Awake, OnEnable or OnDisable as the script's enabled and active state asks.</summary>
		internal static void Refresh(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || mb.m_Deferred)
				return;
			bool active = mb.m_GameObject.activeInHierarchy;
			if (active && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, MethodsOf(mb).Awake);
				if (mb.m_Destroyed)
					return;
				active = mb.m_GameObject.activeInHierarchy;
			}
			bool want = active && mb.m_Enabled;
			if (want && !mb.m_OnEnableCalled)
			{
				mb.m_OnEnableCalled = true;
				Call(mb, MethodsOf(mb).OnEnable);
			}
			else if (!want && mb.m_OnEnableCalled)
			{
				mb.m_OnEnableCalled = false;
				if (!active)
					StopCoroutines(mb, null);
				Call(mb, MethodsOf(mb).OnDisable);
			}
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			foreach (var c in go.m_Components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if ((object)mb != null)
					Refresh(mb);
			}
			foreach (var child in go.transform.m_Children.ToArray())
				RefreshHierarchy(child.m_GameObject);
		}

		static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_OnEnableCalled; }

		static void EnsureStarted(MonoBehaviour mb)
		{
			if (mb.m_Started || !Live(mb))
				return;
			mb.m_Started = true;
			Call(mb, MethodsOf(mb).Start);
		}

		// ---- destroying ----

		internal static void DestroyLater(Object obj)
		{
			if (!s_DestroyQueue.Contains(obj))
				s_DestroyQueue.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
				return;
			var go = obj as GameObject;
			var c = obj as Component;
			if ((object)go != null)
				DestroyGameObject(go);
			else if (c is Transform)
				Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
			else if ((object)c != null)
			{
				EndScript(c as MonoBehaviour);
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
			}
			else
				obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			foreach (var child in go.transform.m_Children.ToArray())
				DestroyGameObject(child.m_GameObject);
			foreach (var c in go.m_Components.ToArray())
				EndScript(c as MonoBehaviour);
			foreach (var c in go.m_Components)
				c.m_Destroyed = true;
			go.m_Destroyed = true;
			Transform parent = go.transform.m_Parent;
			if ((object)parent != null)
				parent.m_Children.Remove(go.transform);
			s_Objects.Remove(go);
		}

		static void EndScript(MonoBehaviour mb)
		{
			if ((object)mb == null || mb.m_Destroyed)
				return;
			if (mb.m_OnEnableCalled)
			{
				mb.m_OnEnableCalled = false;
				Call(mb, MethodsOf(mb).OnDisable);
			}
			if (mb.m_Awoken)
				Call(mb, MethodsOf(mb).OnDestroy);
			mb.m_Destroyed = true;
			s_Behaviours.Remove(mb);
			CancelInvoke(mb, null);
			StopCoroutines(mb, null);
		}

		static void FlushDestroyQueue()
		{
			while (s_DestroyQueue.Count > 0)
			{
				var batch = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (var obj in batch)
					DestroyNow(obj);
			}
		}

		// ---- scripts' methods ----

		sealed class Methods
		{
			public MethodInfo Awake, Start, Update, FixedUpdate, LateUpdate, OnGUI, OnEnable, OnDisable, OnDestroy;
		}

		static readonly Dictionary<Type, Methods> s_Methods = new Dictionary<Type, Methods>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo[]> s_Messages = new Dictionary<Tuple<Type, string>, MethodInfo[]>();

		static Methods MethodsOf(MonoBehaviour mb)
		{
			Type t = mb.GetType();
			Methods m;
			if (!s_Methods.TryGetValue(t, out m))
			{
				m = new Methods
				{
					Awake = Parameterless(t, "Awake"),
					Start = Parameterless(t, "Start"),
					Update = Parameterless(t, "Update"),
					FixedUpdate = Parameterless(t, "FixedUpdate"),
					LateUpdate = Parameterless(t, "LateUpdate"),
					OnGUI = Parameterless(t, "OnGUI"),
					OnEnable = Parameterless(t, "OnEnable"),
					OnDisable = Parameterless(t, "OnDisable"),
					OnDestroy = Parameterless(t, "OnDestroy"),
				};
				s_Methods[t] = m;
			}
			return m;
		}

		/// <summary>The named method (public or not, 0 or 1 parameter) of the script's classes, most derived first.</summary>
		static MethodInfo[] Candidates(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			MethodInfo[] found;
			if (!s_Messages.TryGetValue(key, out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
					foreach (var m in t.GetMethods(Declared))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
							list.Add(m);
				found = list.ToArray();
				s_Messages[key] = found;
			}
			return found;
		}

		static MethodInfo Parameterless(Type type, string name)
		{
			foreach (var m in Candidates(type, name))
				if (m.GetParameters().Length == 0)
					return m;
			return null;
		}

		/// <summary>Runs a script method; an exception is logged, as the engine does, and the frame goes on.</summary>
		static object Call(object target, MethodInfo method, params object[] args)
		{
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException, target as Object);
				return null;
			}
		}

		/// <summary>SendMessage on one object: every script with a fitting method gets the call.</summary>
		internal static bool Send(GameObject go, string methodName, object value)
		{
			if (go.m_Destroyed || !go.activeInHierarchy)
				return false;
			bool received = false;
			foreach (var c in go.m_Components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if ((object)mb == null || mb.m_Destroyed)
					continue;
				MethodInfo one = null, none = null;
				foreach (var m in Candidates(mb.GetType(), methodName))
				{
					var ps = m.GetParameters();
					if (ps.Length == 0)
					{
						if (none == null)
							none = m;
					}
					else if (one == null && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						one = m;
				}
				if (one != null && (value != null || none == null))
				{
					received = true;
					Call(mb, one, value);
				}
				else if (none != null)
				{
					received = true;
					Call(mb, none);
				}
			}
			return received;
		}

		// ---- invokes ----

		sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Name;
			public float Due;
			public float Rate;
		}

		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			s_Invokes.Add(new InvokeEntry { Owner = owner, Name = name, Due = Time.time + time, Rate = rate });
		}

		/// <summary>Cancels the owner's invokes of that name (all of them for null).</summary>
		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			s_Invokes.RemoveAll(i => ReferenceEquals(i.Owner, owner) && (name == null || i.Name == name));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			return s_Invokes.Exists(i => ReferenceEquals(i.Owner, owner) && i.Name == name);
		}

		static void RunInvokes()
		{
			foreach (var entry in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(entry) || Time.time + Epsilon < entry.Due)
					continue;
				if (entry.Rate < 0f)
					s_Invokes.Remove(entry);
				else
					entry.Due += entry.Rate;
				MethodInfo m = Parameterless(entry.Owner.GetType(), entry.Name);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + entry.Owner.GetType().Name + "." + entry.Name + " couldn't be called.");
				else
					Call(entry.Owner, m);
			}
		}

		// ---- coroutines ----

		sealed class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public string Name;
			public object Wait;
			public int Frame;
			public float ResumeAt;
			public bool Done;
		}

		static readonly List<Routine> s_Routines = new List<Routine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			var r = new Routine { Owner = owner, Body = body, Name = name };
			Step(r);
			if (!r.Done)
				s_Routines.Add(r);
			// The returned Coroutine is not linked to the routine, so holding or yielding it has
			// no effect on that routine.
			return new Coroutine();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName)
		{
			var body = Call(owner, Parameterless(owner.GetType(), methodName)) as IEnumerator;
			if (body == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine(owner, body, methodName);
		}

		/// <summary>Stops the owner's coroutines started by that name (all of them for null).</summary>
		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (var r in s_Routines)
				if (ReferenceEquals(r.Owner, owner) && (name == null || r.Name == name))
					r.Done = true;
		}

		static void Step(Routine r)
		{
			try
			{
				if (!r.Body.MoveNext())
				{
					r.Done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e, r.Owner);
				r.Done = true;
				return;
			}
			r.Wait = r.Body.Current;
			r.Frame = s_Frame;
			var wait = r.Wait as WaitForSeconds;
			if (wait != null)
				r.ResumeAt = Time.time + wait.m_Seconds;
		}

		/// <summary>Resumes the coroutines whose wait is over: WaitForFixedUpdate ones after physics, the rest after Update.</summary>
		static void RunCoroutines(bool afterPhysics)
		{
			foreach (var r in s_Routines.ToArray())
			{
				// Only WaitForSeconds and WaitForFixedUpdate really wait here; any other yielded
				// value, including the Coroutine a nested StartCoroutine returns, resumes on the
				// next frame after Update, whereas Unity makes a coroutine that yields another
				// Coroutine wait until that one finishes.
				if (r.Done || r.Frame >= s_Frame || (r.Wait is WaitForFixedUpdate) != afterPhysics)
					continue;
				if (r.Wait is WaitForSeconds && Time.time + Epsilon < r.ResumeAt)
					continue;
				Step(r);
			}
			s_Routines.RemoveAll(r => r.Done);
		}

		// ---- serializer-like field filling and copying ----

		/// <summary>Null serialized fields of strings, arrays, lists and [Serializable] classes get empty values.</summary>
		internal static void FillSerializedFields(object obj, int depth)
		{
			if (depth > 7)
				return;
			foreach (var f in SerializedFields(obj.GetType()))
			{
				Type t = f.FieldType;
				if (typeof(Object).IsAssignableFrom(t) || t.IsValueType)
					continue;
				object value = f.GetValue(obj);
				if (value == null)
				{
					value = EmptyValue(t);
					f.SetValue(obj, value);
				}
				if (value != null && IsSerializableClass(t))
					FillSerializedFields(value, depth + 1);
			}
		}

		static object EmptyValue(Type t)
		{
			if (t == typeof(string))
				return string.Empty;
			if (t.IsArray)
				return Array.CreateInstance(t.GetElementType(), 0);
			return Activator.CreateInstance(t, true);
		}

		/// <summary>Public or [SerializeField] fields of serializable types, of the script's own classes.</summary>
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(Declared))
					if (!f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType))
						yield return f;
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsElementType(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsValueType)
				return t.Namespace == "UnityEngine" || (t.IsSerializable && !t.IsGenericType);
			return IsSerializableClass(t);
		}

		static bool IsElementType(Type t)
		{
			return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(t);
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && t.IsSerializable && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t)
				&& !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System", StringComparison.Ordinal))
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>Instantiate: GameObjects are copied with their children and components; references into the copy point at the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = Object.GameObjectOf(original);
			if ((object)source == null)
			{
				// Objects that aren't GameObjects or components, such as a ScriptableObject, get a
				// shallow MemberwiseClone, so their arrays, lists and class fields stay shared
				// with the original; Unity's Instantiate copies their serialized data instead.
				var copy = (Object)s_MemberwiseClone.Invoke(original, null);
				copy.m_Destroyed = false;
				copy.m_Name = original.m_Name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CloneTree(source, null, map, pairs);
			clone.m_Name = source.m_Name + "(Clone)";
			clone.transform.localScale = source.transform.lossyScale;
			clone.transform.position = position ?? source.transform.position;
			clone.transform.rotation = rotation ?? source.transform.rotation;
			foreach (var pair in pairs)
				CopyFields(pair.Key, pair.Value, map);
			foreach (var pair in pairs)
			{
				var mb = pair.Value as MonoBehaviour;
				if ((object)mb != null)
					Activate(mb);
			}
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(source.m_Name) { tag = source.tag, layer = source.layer };
			go.m_ActiveSelf = source.m_ActiveSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if ((object)parent != null)
			{
				go.transform.m_Parent = parent;
				parent.m_Children.Add(go.transform);
			}
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (var c in source.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component copy = CreateComponent(go, c.GetType());
				var b = c as Behaviour;
				if ((object)b != null)
					((Behaviour)copy).m_Enabled = b.m_Enabled;
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (var child in source.transform.m_Children.ToArray())
				CloneTree(child.m_GameObject, go.transform, map, pairs);
			return go;
		}

		/// <summary>Scripts get their serialized fields deep-copied; the engine's own components all their fields.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from.GetType().Assembly == typeof(Engine).Assembly)
			{
				for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour); t = t.BaseType)
					foreach (var f in t.GetFields(Declared))
					{
						object value = f.GetValue(from);
						f.SetValue(to, value is Array ? DeepCopy(value, map, 7) : Remap(value, map));
					}
			}
			else
				CopySerialized(from, to, map, 0);
		}

		static void CopySerialized(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (var f in SerializedFields(from.GetType()))
				f.SetValue(to, DeepCopy(f.GetValue(from), map, depth));
		}

		static object DeepCopy(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (value is Object)
				return Remap(value, map);
			var array = value as Array;
			if (array != null)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(DeepCopy(array.GetValue(i), map, depth), i);
				return copy;
			}
			var list = value as IList;
			if (list != null)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list)
					copy.Add(DeepCopy(item, map, depth));
				return copy;
			}
			object clone = s_MemberwiseClone.Invoke(value, null);
			if (depth < 7 && value.GetType().Assembly != typeof(Engine).Assembly)
				CopySerialized(value, clone, map, depth + 1);
			return clone;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			var o = value as Object;
			Object copy;
			return (object)o != null && map.TryGetValue(o, out copy) ? copy : value;
		}

		// ---- scenes ----

		internal static void RegisterScene(string name, Action build)
		{
			s_SceneNames.Add(name);
			s_SceneBuilds.Add(build);
		}

		internal static void ClearScenes()
		{
			s_SceneNames.Clear();
			s_SceneBuilds.Clear();
		}

		internal static int SceneIndex(string name) { return s_SceneNames.IndexOf(name); }

		internal static string LoadedName
		{
			get { return LoadedIndex >= 0 && LoadedIndex < s_SceneNames.Count ? s_SceneNames[LoadedIndex] : null; }
		}

		static bool CheckScene(int index, string name)
		{
			if (index >= 0 && index < s_SceneBuilds.Count)
				return true;
			Debug.LogError("Level '" + (name ?? index.ToString()) + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
			return false;
		}

		/// <summary>Application.LoadLevel: the load happens at the end of the frame.</summary>
		internal static void RequestLoad(int index, string name)
		{
			if (CheckScene(index, name))
				s_PendingLoad = index;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene; Awake runs once it is built.</summary>
		internal static void LoadScene(int index, string name)
		{
			if (!CheckScene(index, name))
				return;
			s_PendingLoad = -1;
			DestroyRoots(true);
			LoadedIndex = index;
			LevelLoadTime = Time.time;
			s_Deferring++;
			try
			{
				s_SceneBuilds[index]();
			}
			finally
			{
				s_Deferring--;
				var pending = s_Pending;
				s_Pending = new List<MonoBehaviour>();
				foreach (var mb in pending)
					mb.m_Deferred = false;
				foreach (var mb in pending)
					Refresh(mb);
			}
		}

		/// <summary>Destroys every root GameObject (with its children), but those kept by DontDestroyOnLoad if asked.</summary>
		static void DestroyRoots(bool keepDontDestroyOnLoad)
		{
			foreach (var go in s_Objects.ToArray())
				if ((object)go.transform.m_Parent == null && !(keepDontDestroyOnLoad && go.m_DontDestroyOnLoad))
					DestroyNow(go);
		}

		/// <summary>Destroys everything and sets time, frames and pending work back to the start.</summary>
		internal static void Reset()
		{
			DestroyRoots(false);
			s_DestroyQueue.Clear();
			s_Invokes.Clear();
			s_Routines.Clear();
			s_PendingLoad = -1;
			LoadedIndex = -1;
			LevelLoadTime = 0f;
			Time.time = 0f;
			s_BaseTime = 0;
			s_Steps = 0;
			s_Frame = 0;
		}

		// ---- the frame ----

		/// <summary>One frame: time step, Start, FixedUpdate, physics, mouse events, Update, invokes and coroutines, LateUpdate, OnGUI, destroys, level load.</summary>
		internal static void RunFrame()
		{
			// Each frame moves Time.time on by a fixed 0.02 seconds and runs exactly one
			// FixedUpdate and physics step, however much real time has passed; Unity advances by
			// the real frame time and runs as many fixed steps as that time covers, which may be
			// none or several.
			s_Frame++;
			if (Time.time != StepTime())
			{
				s_BaseTime = Time.time;
				s_Steps = 0;
			}
			s_Steps++;
			Time.time = StepTime();

			foreach (var mb in s_Behaviours.ToArray())
				EnsureStarted(mb);
			RunPhase(m => m.FixedUpdate);
			Physics.Step(Time.fixedDeltaTime);
			RunCoroutines(true);
			SendMouseEvents();
			RunPhase(m => m.Update);
			RunInvokes();
			RunCoroutines(false);
			RunPhase(m => m.LateUpdate);

			var onGUI = new List<Action>();
			foreach (var mb in s_Behaviours.ToArray())
			{
				EnsureStarted(mb);
				MethodInfo m = MethodsOf(mb).OnGUI;
				if (m != null && Live(mb))
				{
					var target = mb;
					onGUI.Add(() => { if (Live(target)) Call(target, m); });
				}
			}
			GUIHost.RunOnGUI(onGUI);

			FlushDestroyQueue();
			if (s_PendingLoad >= 0)
				LoadScene(s_PendingLoad, null);
		}

		/// <summary>The time after s_Steps steps from s_BaseTime; Time.time differs from it only if a test set Time.time.</summary>
		static float StepTime() { return (float)(s_BaseTime + s_Steps * 0.02); }

		/// <summary>OnMouseDown and OnMouseOver go to the object whose collider is under the mouse in the main camera (its rigidbody's object, if it has one).</summary>
		static void SendMouseEvents()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			// Only OnMouseDown and OnMouseOver are sent here; Unity also sends OnMouseEnter,
			// OnMouseExit, OnMouseUp, OnMouseDrag and OnMouseUpAsButton.
			if (cam == null || !cam.pixelRect.Contains(Input.mousePosition) || !Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
				return;
			GameObject target = hit.transform.gameObject;
			if (Input.GetMouseButtonDown(0))
				target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
		}

		static void RunPhase(Func<Methods, MethodInfo> pick)
		{
			foreach (var mb in s_Behaviours.ToArray())
			{
				EnsureStarted(mb);
				MethodInfo m = pick(MethodsOf(mb));
				if (m != null && Live(mb))
					Call(mb, m);
			}
		}
	}
}
