// Stand-in for Managed DirectX's Direct3D (not DirectX itself): the members ModelImporter calls; drawing does nothing.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.DirectX
{
	/// <summary>Locked surface memory: InternalData points at zeroed pixels until Close.</summary>
	public class GraphicsStream
	{
		public IntPtr InternalData { get; private set; }

		internal GraphicsStream(int size)
		{
			InternalData = Marshal.AllocHGlobal(size);
			Marshal.Copy(new byte[size], 0, InternalData, size);
		}

		public void Close()
		{
			if (InternalData != IntPtr.Zero) Marshal.FreeHGlobal(InternalData);
			InternalData = IntPtr.Zero;
		}
	}
}

namespace Microsoft.DirectX.Direct3D
{
	public enum DeviceType { Hardware }
	public enum CreateFlags { SoftwareVertexProcessing }
	public enum SwapEffect { Discard }
	public enum Cull { None }
	public enum TextureFilter { Linear }
	public enum TextureArgument { TextureColor, Diffuse }
	public enum TextureOperation { Modulate }
	public enum Blend { One, InvSourceAlpha }
	[Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
	public enum DepthFormat { D16 }
	public enum MultiSampleType { None }
	public enum BackBufferType { Mono }
	public enum LightType { Directional }
	public enum Format { A8R8G8B8 }
	public enum LockFlags { None, ReadOnly }
	public enum MeshFlags { None, Managed, OptimizeVertexCache }
	[Flags] public enum VertexFormats { None = 0, Position = 1, Normal = 2, Diffuse = 4, Texture1 = 8 }
	public enum DeclarationType { Float2, Float3, Color }
	public enum DeclarationMethod { Default }
	public enum DeclarationUsage { Position, Normal, Color, TextureCoordinate }
	public enum PrimitiveType { LineList }
	public enum Usage { None }
	public enum Pool { Managed }

	public class DeviceLostException : Exception { }
	public class DeviceNotResetException : Exception { }

	public class PresentParameters
	{
		public bool Windowed;
		public System.Windows.Forms.Control DeviceWindow;
		public SwapEffect SwapEffect;
		public int BackBufferWidth, BackBufferHeight;
	}

	public class RenderStates
	{
		public bool ZBufferEnable, AlphaBlendEnable, Lighting;
		public Cull CullMode;
		public Blend SourceBlend, DestinationBlend;
		public Color Ambient;
		public int TextureFactor;
	}

	public class Sampler
	{
		public TextureFilter MagFilter, MinFilter, MipFilter;
	}

	public class TextureStage
	{
		public TextureArgument ColorArgument1, ColorArgument2, AlphaArgument1, AlphaArgument2;
		public TextureOperation ColorOperation, AlphaOperation;
	}

	public class Transforms
	{
		public Matrix World, View, Projection;
	}

	public class Light
	{
		public LightType Type;
		public Color Diffuse;
		public Vector3 Direction;
		public bool Enabled;
	}

	public struct Material
	{
		public Color Diffuse { get; set; }
		public Color Ambient { get; set; }
	}

	/// <summary>Keeps the states it is given; clearing, scenes and draws do nothing.</summary>
	public class Device
	{
		// The stand-in's device is never lost, so these never fire.
		public event EventHandler DeviceLost { add { } remove { } }
		public event EventHandler DeviceReset { add { } remove { } }

		public Device(int adapter, DeviceType type, IntPtr window, CreateFlags flags, PresentParameters presentParameters)
		{
			RenderState = new RenderStates();
			Transform = new Transforms();
			SamplerState = new[] { new Sampler() };
			TextureState = new[] { new TextureStage() };
			// Only three lights here, so an index of 3 or more throws, unlike Direct3D, which
			// offers as many lights as the device supports.
			Lights = new[] { new Light(), new Light(), new Light() };
		}

		public RenderStates RenderState { get; private set; }
		public Sampler[] SamplerState { get; private set; }
		public TextureStage[] TextureState { get; private set; }
		public Transforms Transform { get; private set; }
		public Light[] Lights { get; private set; }
		public Material Material { get; set; }
		public Surface DepthStencilSurface { get; set; }
		public VertexFormats VertexFormat { get; set; }

		public bool CheckCooperativeLevel(out int result)
		{
			// Always reports a usable device, whereas Direct3D returns false with a lost or
			// not-reset result code once the device is lost.
			result = 0;
			return true;
		}

		public void Reset(PresentParameters presentParameters) { }

		public void Clear(ClearFlags flags, Color color, float z, int stencil) { }
		public void BeginScene() { }
		public void EndScene() { }
		public void SetTexture(int stage, Texture texture) { }
		public void SetRenderTarget(int index, Surface target) { }
		public void DrawUserPrimitives(PrimitiveType type, int count, object vertices) { }
		public void DrawIndexedUserPrimitives(PrimitiveType type, int minIndex, int numVertices, int count, object indices, bool sixteenBit, object vertices) { }

		public Surface CreateDepthStencilSurface(int width, int height, DepthFormat format, MultiSampleType multiSample, int quality, bool discard)
		{
			return new Surface(width, height);
		}

		public Surface CreateRenderTarget(int width, int height, Format format, MultiSampleType multiSample, int quality, bool lockable)
		{
			return new Surface(width, height);
		}
	}

	/// <summary>32 bits a pixel; locking it gives blank (zeroed) memory.</summary>
	public class Surface : IDisposable
	{
		readonly int width, height;

		internal Surface(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public GraphicsStream LockRectangle(LockFlags flags, out int pitch)
		{
			pitch = width * 4;
			return new GraphicsStream(pitch * height);
		}

		public void UnlockRectangle() { }
		public void Dispose() { }
	}

	public class SwapChain : IDisposable
	{
		readonly PresentParameters presentParameters;

		public SwapChain(Device device, PresentParameters presentParameters)
		{
			this.presentParameters = presentParameters;
		}

		public Surface GetBackBuffer(int index, BackBufferType type)
		{
			// A new blank surface on each call, not the swap chain's own back buffer as in
			// Direct3D.
			return new Surface(presentParameters.BackBufferWidth, presentParameters.BackBufferHeight);
		}

		public void Present() { }
		public void Dispose() { }
	}

	public class Texture : IDisposable
	{
		public static Texture FromBitmap(Device device, Bitmap bitmap, Usage usage, Pool pool)
		{
			// Ignores the bitmap, so the texture holds no pixels, whereas Direct3D copies the
			// bitmap into it.
			return new Texture();
		}

		public void Dispose() { }
	}

	public struct AttributeRange { }

	/// <summary>Holds its face count only; drawing does nothing.</summary>
	public class Mesh : IDisposable
	{
		public Mesh(int numFaces, int numVertices, MeshFlags flags, VertexFormats format, Device device)
		{
			NumberFaces = numFaces;
		}

		public static Mesh Sphere(Device device, float radius, int slices, int stacks)
		{
			// Sphere, Box and FromStream give meshes with no faces here; Direct3D builds or loads
			// the actual geometry.
			return new Mesh(0, 0, MeshFlags.Managed, VertexFormats.Position, device);
		}

		public static Mesh Box(Device device, float width, float height, float depth)
		{
			return new Mesh(0, 0, MeshFlags.Managed, VertexFormats.Position, device);
		}

		public static Mesh FromStream(Stream stream, MeshFlags flags, Device device)
		{
			return new Mesh(0, 0, flags, VertexFormats.Position, device);
		}

		public int NumberFaces { get; private set; }

		public void SetIndexBufferData(object data, LockFlags flags) { }
		public void SetVertexBufferData(object data, LockFlags flags) { }
		public void GenerateAdjacency(float epsilon, int[] adjacency) { }
		public void OptimizeInPlace(MeshFlags flags, int[] adjacency) { }
		public void DrawSubset(int attributeId) { }
		public void Dispose() { }

		public AttributeRange[] GetAttributeTable()
		{
			// One empty range whatever the mesh holds; Direct3D lists each attribute subset with
			// its face and vertex spans.
			return new AttributeRange[1];
		}
	}

	public struct VertexElement
	{
		/// <summary>
		/// Every argument is dropped, so each element equals VertexDeclarationEnd, unlike Direct3D,
		/// which keeps the stream, offset, type and usage.
		/// </summary>
		public VertexElement(short stream, short offset, DeclarationType type, DeclarationMethod method, DeclarationUsage usage, byte usageIndex) { }

		public static readonly VertexElement VertexDeclarationEnd = new VertexElement();
	}

	public static class CustomVertex
	{
		public struct PositionColored
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
			public Vector3 Position;
			public int Color;

			public PositionColored(Vector3 position, int color)
			{
				Position = position;
				Color = color;
			}
		}

		public struct PositionOnly
		{
			public const VertexFormats Format = VertexFormats.Position;
			public Vector3 Position;
		}

		public struct PositionNormalTextured
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1;
			public Vector3 Position, Normal;
			public float Tu, Tv;

			public PositionNormalTextured(float x, float y, float z, float nx, float ny, float nz, float u, float v)
			{
				Position = new Vector3(x, y, z);
				Normal = new Vector3(nx, ny, nz);
				Tu = u;
				Tv = v;
			}
		}
	}
}
