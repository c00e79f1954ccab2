// Stand-in for the Unity engine's world types (physics, cameras, renderers, textures, audio, WWW):
// plain bounds-box physics, no drawing, textures kept as pixel arrays.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	// ---------------------------------------------------------------- physics

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		static HashSet<ColliderPair> s_Touching = new HashSet<ColliderPair>();

		struct ColliderPair : IEquatable<ColliderPair>
		{
			public Collider a;
			public Collider b;

			public bool Equals(ColliderPair other) { return ReferenceEquals(a, other.a) && ReferenceEquals(b, other.b); }
			public override bool Equals(object obj) { return obj is ColliderPair && Equals((ColliderPair)obj); }
			public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) * 31 + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b); }
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Engine.FindObjects(typeof(Collider)))
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				// Hits are found against each collider's axis-aligned world bounds, not its true
				// shape as in Unity, so a ray can strike the empty corners around a sphere, a
				// capsule or a turned box.
				Bounds b = c.bounds;
				// like the engine, a ray that starts inside a collider does not hit it
				if (b.Contains(ray.origin))
					continue;
				float d;
				if (b.IntersectRay(ray, out d) && d <= distance && (!found || d < hitInfo.distance))
				{
					found = true;
					hitInfo.m_Collider = c;
					hitInfo.distance = d;
					hitInfo.point = ray.GetPoint(d);
				}
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), DefaultRaycastLayers);
		}

		/// <summary>One physics step: moves bodies and hinge motors, then sends trigger and collision messages.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.FindObjects(typeof(Rigidbody)))
				r.Step(dt);
			List<Collider> colliders = new List<Collider>();
			foreach (Collider c in Engine.FindObjects(typeof(Collider)))
				if (c.enabled)
					colliders.Add(c);
			foreach (HingeJoint h in Engine.FindObjects(typeof(HingeJoint)))
				h.Step(dt, colliders);

			Bounds[] bounds = new Bounds[colliders.Count];
			Rigidbody[] bodies = new Rigidbody[colliders.Count];
			for (int i = 0; i < colliders.Count; i++)
			{
				bounds[i] = colliders[i].bounds;
				bodies[i] = colliders[i].attachedRigidbody;
			}

			HashSet<ColliderPair> touching = new HashSet<ColliderPair>();
			List<ColliderPair> events = new List<ColliderPair>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Rigidbody ra = bodies[i], rb = bodies[j];
					// static pairs and parts of one body report nothing
					if (ra == null && rb == null)
						continue;
					if (ra != null && ReferenceEquals(ra, rb))
						continue;
					// Contact is judged by overlapping world bounding boxes. Overlapping colliders
					// are only reported, never pushed apart, unlike Unity, which resolves contacts
					// between solid colliders.
					if (!bounds[i].Intersects(bounds[j]))
						continue;
					ColliderPair p = new ColliderPair { a = colliders[i], b = colliders[j] };
					touching.Add(p);
					events.Add(p);
				}

			foreach (ColliderPair p in events)
				Send(p, s_Touching.Contains(p) ? "Stay" : "Enter");
			foreach (ColliderPair p in s_Touching)
				if (!touching.Contains(p) && p.a && p.b && p.a.enabled && p.b.enabled)
					Send(p, "Exit");
			s_Touching = touching;
		}

		static void Send(ColliderPair p, string phase)
		{
			bool trigger = p.a.isTrigger || p.b.isTrigger;
			if (!trigger && !IsDynamic(p.a.attachedRigidbody) && !IsDynamic(p.b.attachedRigidbody))
				return;
			SendTo(p.a, p.b, trigger, phase);
			if (p.a && p.b)
				SendTo(p.b, p.a, trigger, phase);
		}

		static bool IsDynamic(Rigidbody r)
		{
			return r != null && !r.isKinematic;
		}

		static void SendTo(Collider self, Collider other, bool trigger, string phase)
		{
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			object arg = other;
			if (!trigger)
				arg = new Collision(other);
			GameObject go = self.gameObject;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && !ReferenceEquals(body.gameObject, go) && body.gameObject)
				body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>World bounds of a box given in the transform's local space.</summary>
		internal static Bounds WorldBounds(Transform t, Vector3 localCenter, Vector3 localSize)
		{
			Vector3 e = localSize * 0.5f;
			Bounds b = new Bounds(t.TransformPoint(localCenter - e), Vector3.zero);
			for (int i = 1; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z);
				b.Encapsulate(t.TransformPoint(localCenter + corner));
			}
			return b;
		}
	}

	/// <summary>
	/// Holds no surface normal, unlike Unity's RaycastHit.
	/// </summary>
	public struct RaycastHit
	{
		internal Collider m_Collider;

		public Vector3 point;
		public float distance;

		public Collider collider { get { return m_Collider; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }

		public Transform transform
		{
			get
			{
				Rigidbody body = rigidbody;
				if (body != null)
					return body.transform;
				return m_Collider != null ? m_Collider.transform : null;
			}
		}
	}

	/// <summary>
	/// Carries only the other collider, while Unity's Collision also gives contact points and
	/// relative velocity.
	/// </summary>
	public class Collision
	{
		Collider m_Collider;

		internal Collision(Collider other)
		{
			m_Collider = other;
		}

		public Collider collider { get { return m_Collider; } }
	}

	public class Rigidbody : Component
	{
		bool m_IsKinematic;

		public Vector3 velocity { get; set; }
		/// <summary>Radians per second in world space.</summary>
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public Vector3 centerOfMass { get; set; }

		public bool isKinematic
		{
			get { return m_IsKinematic; }
			set { m_IsKinematic = value; }
		}

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		/// <summary>
		/// Only velocity and angularVelocity move the body. Step reads neither useGravity nor mass,
		/// and no force acts, unlike Unity, where gravity accelerates a non-kinematic body that
		/// uses it.
		/// </summary>
		internal void Step(float dt)
		{
			if (m_IsKinematic)
				return;
			if (velocity != Vector3.zero)
				transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 1E-06f)
				transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		/// <summary>The rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null)
						return r;
				}
				return null;
			}
		}

		public Bounds bounds { get { return ComputeBounds(); } }

		internal virtual Bounds ComputeBounds()
		{
			return new Bounds(transform.position, Vector3.zero);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override Bounds ComputeBounds()
		{
			return Physics.WorldBounds(transform, center, size);
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal override Bounds ComputeBounds()
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Mathf.Max(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * r));
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		/// <summary>0 = x, 1 = y, 2 = z.</summary>
		public int direction { get; set; } = 1;

		internal override Bounds ComputeBounds()
		{
			Vector3 size = Vector3.one * (2f * radius);
			size[direction] = Mathf.Max(height, 2f * radius);
			return Physics.WorldBounds(transform, center, size);
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }

		internal override Bounds ComputeBounds()
		{
			if (sharedMesh != null)
			{
				Bounds m = sharedMesh.bounds;
				return Physics.WorldBounds(transform, m.center, m.size);
			}
			// Without a mesh this borrows the renderer's bounds, or else a point, where a Unity
			// MeshCollider with no mesh collides with nothing.
			Renderer r = GetComponent<Renderer>();
			if (r != null)
				return r.bounds;
			return base.ComputeBounds();
		}
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody { get; set; }
		/// <summary>In the body's local space.</summary>
		public Vector3 axis { get; set; } = Vector3.right;
	}

	public struct JointMotor
	{
		public float targetVelocity;
		public float force;
	}

	public struct JointLimits
	{
		public float min;
		public float max;
	}

	public class HingeJoint : Joint
	{
		bool m_HasRest;
		Quaternion m_Rest;
		float m_Velocity;

		public JointMotor motor { get; set; }
		public bool useMotor { get; set; }
		public JointLimits limits { get; set; }
		public bool useLimits { get; set; }

		/// <summary>Degrees turned about the axis since the joint's first step.</summary>
		public float angle
		{
			get
			{
				if (!m_HasRest)
					return 0f;
				Quaternion q = Quaternion.Inverse(m_Rest) * transform.localRotation;
				Vector3 n = axis.normalized;
				float a = 2f * Mathf.Atan2(q.x * n.x + q.y * n.y + q.z * n.z, q.w) * Mathf.Rad2Deg;
				return Mathf.DeltaAngle(0f, a);
			}
		}

		/// <summary>Degrees per second.</summary>
		public float velocity { get { return m_Velocity; } }

		internal void Step(float dt, List<Collider> colliders)
		{
			if (!m_HasRest)
			{
				m_Rest = transform.localRotation;
				m_HasRest = true;
			}
			Rigidbody body = GetComponent<Rigidbody>();
			if (!useMotor || body == null || body.isKinematic)
			{
				m_Velocity = 0f;
				return;
			}
			// motor.force is not read, so the joint turns at the full target velocity at once,
			// unlike Unity, where force caps the torque the motor can apply.
			float delta = motor.targetVelocity * dt;
			if (useLimits)
			{
				float now = angle;
				delta = Mathf.Clamp(now + delta, limits.min, limits.max) - now;
			}
			m_Velocity = dt > 0f ? delta / dt : 0f;
			if (delta != 0f)
			{
				transform.localRotation = transform.localRotation * Quaternion.AngleAxis(delta, axis);
				Roll(delta, body, colliders);
			}
		}

		/// <summary>
		/// A motor-driven wheel (sphere) that rests on another body's collider rolls the body it is joined
		/// to, without slipping: the body turns about the point across the body's centre on the axle line,
		/// so two wheels of a pair add up to driving and steering.
		/// </summary>
		void Roll(float delta, Rigidbody own, List<Collider> colliders)
		{
			SphereCollider wheel = GetComponent<SphereCollider>();
			Rigidbody body = connectedBody;
			if (wheel == null || body == null || body.isKinematic)
				return;
			Bounds wheelBounds = wheel.bounds;
			Bounds contact = wheelBounds;
			contact.Expand(0.002f);
			bool grounded = false;
			foreach (Collider c in colliders)
			{
				if (c.isTrigger)
					continue;
				Rigidbody r = c.attachedRigidbody;
				if (r != body && r != own && c.bounds.Intersects(contact))
				{
					grounded = true;
					break;
				}
			}
			if (!grounded)
				return;
			Vector3 a = transform.TransformDirection(axis).normalized, up = body.transform.up;
			float distance = delta * Mathf.Deg2Rad * wheelBounds.extents.x;
			float h = Vector3.Dot(transform.position - body.transform.position, a);
			if (Mathf.Abs(h) < 0.001f)
			{
				body.transform.position += Vector3.Cross(a, up) * distance;
				return;
			}
			Vector3 pivot = transform.position - 2f * h * a;
			Quaternion turn = Quaternion.AngleAxis(-distance / (2f * h) * Mathf.Rad2Deg, up);
			body.transform.position = pivot + turn * (body.transform.position - pivot);
			body.transform.rotation = turn * body.transform.rotation;
		}
	}

	public enum JointDriveMode
	{
		None = 0,
		Velocity = 2
	}

	public struct JointDrive
	{
		public JointDriveMode mode;
		public float maximumForce;
	}

	/// <summary>
	/// Physics.Step steps only hinge joints, so these settings drive no body here, unlike Unity's
	/// velocity drive.
	/// </summary>
	public class ConfigurableJoint : Joint
	{
		public JointDrive xDrive { get; set; }
		public Vector3 targetVelocity { get; set; }
	}

	// ---------------------------------------------------------------- cameras and drawing

	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public RenderTexture targetTexture { get; set; }

		/// <summary>The first enabled camera tagged "MainCamera", or else the first camera.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Engine.FindObjects(typeof(Camera)))
				{
					if (c.enabled && c.CompareTag("MainCamera"))
						return c;
					// With no enabled camera tagged MainCamera this falls back to the first camera
					// found, where Unity gives null.
					if (first == null)
						first = c;
				}
				return first;
			}
		}

		float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		public Rect pixelRect
		{
			get
			{
				Rect r = rect;
				float w = TargetWidth, h = TargetHeight;
				return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
			}
			set
			{
				float w = TargetWidth, h = TargetHeight;
				rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
			}
		}

		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		public float aspect
		{
			get
			{
				Rect p = pixelRect;
				return p.height > 0f ? p.width / p.height : 1f;
			}
		}

		public Matrix4x4 worldToCameraMatrix
		{
			get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; }
		}

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (orthographic)
				{
					float w = orthographicSize * aspect;
					return Matrix4x4.Ortho(-w, w, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
				}
				return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			}
		}

		/// <summary>Does nothing: this stand-in draws no pictures.</summary>
		public void Render() { }

		/// <summary>x, y in 0..1 across the camera's rect; z = distance in front of the camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float vx, vy;
			if (orthographic)
			{
				vx = local.x / (orthographicSize * aspect);
				vy = local.y / orthographicSize;
			}
			else
			{
				float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
				float z = local.z != 0f ? local.z : 1E-06f;
				vx = local.x / (z * t * aspect);
				vy = local.y / (z * t);
			}
			return new Vector3((vx + 1f) * 0.5f, (vy + 1f) * 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float nx = position.x * 2f - 1f, ny = position.y * 2f - 1f;
			Vector3 local;
			if (orthographic)
				local = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, position.z);
			else
			{
				float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
				local = new Vector3(nx * position.z * t * aspect, ny * position.z * t, position.z);
			}
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect p = pixelRect;
			return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		/// <summary>A ray from the near plane through the viewport point.</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 a = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 b = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(a, b - a);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}
	}

	public class Light : Behaviour
	{
	}

	public class Material : Object
	{
		public Material() { }

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }

		/// <summary>Nothing is drawn; reports success.</summary>
		public bool SetPass(int pass) { return true; }
	}

	public class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		Bounds m_Bounds;

		/// <summary>
		/// Write-only here, while Unity's Mesh.vertices can also be read back.
		/// </summary>
		public Vector3[] vertices
		{
			set
			{
				m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0];
				RecalculateBounds();
			}
		}

		public int[] triangles { get; set; } = new int[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public Vector2[] uv { get; set; } = new Vector2[0];

		/// <summary>Per-vertex normals: the sum of the faces' normals at the vertex, normalized.</summary>
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[m_Vertices.Length];
			int[] t = triangles ?? new int[0];
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 a = m_Vertices[t[i]], b = m_Vertices[t[i + 1]], c = m_Vertices[t[i + 2]];
				Vector3 face = Vector3.Cross(b - a, c - a);
				n[t[i]] += face;
				n[t[i + 1]] += face;
				n[t[i + 2]] += face;
			}
			for (int i = 0; i < n.Length; i++)
				n[i] = n[i].normalized;
			normals = n;
		}

		public Bounds bounds { get { return m_Bounds; } }

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0)
			{
				m_Bounds = new Bounds();
				return;
			}
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices)
				b.Encapsulate(v);
			m_Bounds = b;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Renderer : Component
	{
		Material[] m_Materials;

		public bool enabled { get; set; } = true;

		/// <summary>The renderer's own material, a blank one.</summary>
		public Material[] materials
		{
			get
			{
				if (m_Materials == null)
					m_Materials = new Material[] { new Material() };
				return m_Materials;
			}
		}

		public Material material { get { return materials[0]; } }

		/// <summary>World bounds of the object's mesh, or a point at its position.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				if (f != null && f.sharedMesh != null)
				{
					Bounds m = f.sharedMesh.bounds;
					return Physics.WorldBounds(transform, m.center, m.size);
				}
				return new Bounds(transform.position, Vector3.zero);
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	/// <summary>Nothing is drawn: positions and widths are not kept.</summary>
	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
		public void SetWidth(float start, float end) { }
	}

	/// <summary>Drawing calls do nothing.</summary>
	public static class Graphics
	{
		public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
	}

	/// <summary>Editor drawing calls do nothing.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	// ---------------------------------------------------------------- animation

	public enum WrapMode
	{
		Loop = 2,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
		public float speed { get; set; } = 1f;
		public float normalizedTime { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	/// <summary>Keeps clip states; Sample poses nothing.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name makes and keeps a new state, with no clip unless the name
				// matches clip, unlike Unity, whose indexer gives null for a name it has no state
				// for.
				if (!m_States.TryGetValue(name, out s))
				{
					s = new AnimationState { name = name, clip = clip != null && clip.name == name ? clip : null };
					m_States[name] = s;
				}
				return s;
			}
		}

		public void Sample() { }
	}

	// ---------------------------------------------------------------- textures

	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public enum FilterMode
	{
		Bilinear = 1
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width { get { return m_Width; } }
		public virtual int height { get { return m_Height; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	/// <summary>Pixels in memory, row 0 at the bottom as in the engine.</summary>
	public class Texture2D : Texture
	{
		Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }

		/// <summary>A new texture is plain grey.</summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			Resize(width, height);
			for (int i = 0; i < m_Pixels.Length; i++)
				m_Pixels[i] = Color.grey;
		}

		void Resize(int width, int height)
		{
			m_Width = Math.Max(width, 0);
			m_Height = Math.Max(height, 0);
			m_Pixels = new Color[m_Width * m_Height];
		}

		int Index(int x, int y)
		{
			x %= m_Width;
			if (x < 0) x += m_Width;
			y %= m_Height;
			if (y < 0) y += m_Height;
			return y * m_Width + x;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (m_Pixels.Length > 0)
				m_Pixels[Index(x, y)] = color;
		}

		public Color[] GetPixels()
		{
			return (Color[])m_Pixels.Clone();
		}

		/// <summary>
		/// Empty: the pixels live only in memory, so there is nothing to upload, where Unity sends
		/// them to the graphics card.
		/// </summary>
		public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

		/// <summary>Render targets hold no picture here, so the pixels are left as they are.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }

		public byte[] EncodeToPNG()
		{
			using (Bitmap bmp = new Bitmap(Math.Max(m_Width, 1), Math.Max(m_Height, 1), PixelFormat.Format32bppArgb))
			{
				int[] argb = new int[bmp.Width * bmp.Height];
				for (int y = 0; y < m_Height; y++)
					for (int x = 0; x < m_Width; x++)
					{
						Color32 c = m_Pixels[y * m_Width + x];
						argb[(m_Height - 1 - y) * bmp.Width + x] = (c.a << 24) | (c.r << 16) | (c.g << 8) | c.b;
					}
				BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				try
				{
					for (int row = 0; row < bmp.Height; row++)
						Marshal.Copy(argb, row * bmp.Width, data.Scan0 + row * data.Stride, bmp.Width);
				}
				finally
				{
					bmp.UnlockBits(data);
				}
				using (MemoryStream ms = new MemoryStream())
				{
					bmp.Save(ms, ImageFormat.Png);
					return ms.ToArray();
				}
			}
		}

		/// <summary>Loads a PNG or JPG; the texture takes the image's size.</summary>
		public bool LoadImage(byte[] data)
		{
			Bitmap bmp;
			try
			{
				bmp = new Bitmap(new MemoryStream(data));
			}
			catch (ArgumentException)
			{
				return false;
			}
			using (bmp)
			{
				int w = bmp.Width, h = bmp.Height;
				int[] argb = new int[w * h];
				BitmapData bits = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					for (int row = 0; row < h; row++)
						Marshal.Copy(bits.Scan0 + row * bits.Stride, argb, row * w, w);
				}
				finally
				{
					bmp.UnlockBits(bits);
				}
				Resize(w, h);
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
					{
						int p = argb[(h - 1 - y) * w + x];
						m_Pixels[y * w + x] = new Color32((byte)(p >> 16), (byte)(p >> 8), (byte)p, (byte)(p >> 24));
					}
			}
			return true;
		}
	}

	/// <summary>A render target that never receives a picture.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
		}

		public static RenderTexture active { get; set; }

		/// <summary>
		/// Each call makes a new texture and ReleaseTemporary does nothing, where Unity hands out
		/// and takes back textures from a pool.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0)
		{
			return new RenderTexture(width, height, depthBuffer);
		}

		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	/// <summary>A movie that plays nothing; only the playing flags are kept.</summary>
	public class MovieTexture : Texture
	{
		public AudioClip audioClip { get; internal set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// ---------------------------------------------------------------- audio, downloads

	public class AudioClip : Object
	{
	}

	/// <summary>Plays nothing; only the playing flag is kept.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>A bundle with nothing in it: Load finds nothing.</summary>
	public class AssetBundle : Object
	{
		public Object Load(string name, Type type) { return null; }
	}

	/// <summary>Reads "file://" URLs at once; isDone is true as soon as it is made.</summary>
	public class WWW : IDisposable
	{
		byte[] m_Bytes;
		Texture2D m_Texture;
		MovieTexture m_Movie;
		AudioClip m_Audio;
		AssetBundle m_Bundle;

		public WWW(string url)
		{
			// Any other scheme only sets error and loads nothing, unlike Unity, which downloads
			// http and https addresses.
			if (url == null || !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				error = "Only file:// URLs can be read";
				return;
			}
			string path = url.Substring("file://".Length);
			// "file:///C:/x" names a drive path; "file:////x" and "file:///x" a rooted one
			string trimmed = path.TrimStart('/');
			if (trimmed.Length > 1 && trimmed[1] == ':')
				path = trimmed;
			else if (path.StartsWith("/"))
				path = "/" + trimmed;
			try
			{
				m_Bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string error { get; private set; }
		public bool isDone { get { return true; } }

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
				{
					m_Texture = new Texture2D(2, 2);
					if (m_Bytes != null)
						m_Texture.LoadImage(m_Bytes);
				}
				return m_Texture;
			}
		}

		public MovieTexture movie
		{
			get
			{
				if (m_Movie == null && m_Bytes != null)
					m_Movie = new MovieTexture { audioClip = new AudioClip() };
				return m_Movie;
			}
		}

		public AudioClip audioClip
		{
			get
			{
				if (m_Audio == null && m_Bytes != null)
					m_Audio = new AudioClip();
				return m_Audio;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_Bundle == null && m_Bytes != null)
					m_Bundle = new AssetBundle();
				return m_Bundle;
			}
		}

		public void Dispose() { }
	}
}
