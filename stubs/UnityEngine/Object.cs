// Stand-in for the engine's Object base class (not Unity itself): names, destroyed-is-null
// comparison, Destroy, Instantiate, DontDestroyOnLoad, FindObjectOfType(s).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string m_Name = string.Empty;
		internal bool m_Destroyed;

		public string name
		{
			get
			{
				var c = this as Component;
				if ((object)c != null && (object)c.m_GameObject != null)
					return c.m_GameObject.m_Name;
				return m_Name;
			}
			set
			{
				var c = this as Component;
				if ((object)c != null && (object)c.m_GameObject != null)
					c.m_GameObject.m_Name = value;
				else
					m_Name = value;
			}
		}

		public HideFlags hideFlags { get; set; }

		public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
		public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
		public static implicit operator bool(Object exists) { return !CompareBaseObjects(exists, null); }

		static bool CompareBaseObjects(Object x, Object y)
		{
			bool xNull = (object)x == null || x.m_Destroyed;
			bool yNull = (object)y == null || y.m_Destroyed;
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public override bool Equals(object other)
		{
			var o = other as Object;
			if ((object)o == null && other != null)
				return false;
			return CompareBaseObjects(this, o);
		}

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if ((object)obj != null)
				Engine.DestroyLater(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if ((object)obj != null)
				Engine.DestroyNow(obj);
		}

		/// <summary>Keeps the object's root GameObject when another scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = GameObjectOf(target);
			if ((object)go != null)
				go.transform.root.m_GameObject.m_DontDestroyOnLoad = true;
		}

		/// <summary>The object itself if it is a GameObject, a component's GameObject, else null.</summary>
		internal static GameObject GameObjectOf(Object obj)
		{
			var c = obj as Component;
			return (object)c != null ? c.m_GameObject : obj as GameObject;
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		/// <summary>The first object of that type on an active GameObject, or null.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (var o in Engine.FindObjects(type))
				return o;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return new List<Object>(Engine.FindObjects(type)).ToArray();
		}
	}
}
