/*
 * Hosts a Direct3D device in a WinForms control and draws a list of display objects through an
 * orbiting, zooming camera. Once the control has a handle and a nonzero size, InitGraphics creates
 * the device and runs the reset handler by hand. That handler sets render states, builds the swap
 * chain and depth buffer and loads every object. From then on the WPF frame event calls Render
 * each frame. Mouse input changes the yaw, pitch and zoom that each frame reads, and renderLock
 * keeps drawing, presenting, resizing, resets and GetImage from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Drawing;
using System.Threading;

namespace ModelImporter
{
	public class Display3D : Control
	{
		private const float FIELD_OF_VIEW = (float) Math.PI / 3;

		private PresentParameters present_params = null;
		/// <summary>
		/// A Monitor lock is re-entrant, so GetImage can call _Render while already holding it.
		/// </summary>
		private object renderLock = new object();
		public Device device;
		private SwapChain swapChain;
		private Surface depthBuffer;
		private SizeReferenceDisplay sizeRef;
		private BackgroundDisplay background;

		public List<DisplayObject> objects = new List<DisplayObject> ();

		public Display3D()
		{
			ResetView (Vector3.zeros (), Vector3.zeros ());
		}

		public float zoom { get; set; }

		public Matrix ViewXF { get; set; }

		/// <summary>
		/// Places the camera so the larger of the height and the aspect-corrected width fills the
		/// vertical field of view, plus half the depth, with a 15% margin. Example: scale (2,1,4)
		/// in a 200x100 area gives max(1, 2*100/200)=1; divided by 2*tan 30° that is 0.866; plus 2
		/// is 2.866; times 1.15 is about 3.30.
		/// </summary>
		public void ResetView (Vector3 modelCenter, Vector3 modelScale)
		{
			if (modelScale.fuzzyZero () || ClientSize.Width < 1 || ClientSize.Height < 1) {
				zoom = 0.3f;
			} else {
				zoom = 1.15f * (float) ((Math.Max (modelScale.y, modelScale.x * ClientSize.Height / ClientSize.Width) / (2 * (float) Math.Tan (FIELD_OF_VIEW / 2))) + modelScale.z / 2);
			}

			ViewXF = Matrix.Translation ((float) -modelCenter.x, (float) -modelCenter.y, (float) -modelCenter.z);

			m_x = -(float) Math.PI / 4;
			m_y = (float) Math.PI / 6;
			m_orbit = false;
		}

		protected override void OnHandleCreated (EventArgs e)
		{
			base.OnHandleCreated (e);
			InitGraphics ();
		}

		/// <summary>
		/// Does nothing while the client area is empty; OnClientSizeChanged retries for as long as
		/// no device exists.
		/// </summary>
		private void InitGraphics ()
		{
			if (ClientSize.Width < 1 || ClientSize.Height < 1) {
				return;
			}

			present_params = new PresentParameters ();
			present_params.Windowed = true;
			present_params.DeviceWindow = this;
			present_params.SwapEffect = SwapEffect.Discard;

			device = new Device (
					0, DeviceType.Hardware,
					Handle,
					CreateFlags.SoftwareVertexProcessing,
					present_params);

			device.DeviceLost += OnDeviceLost;
			device.DeviceReset += OnDeviceReset;

			// Manually raise the DeviceReset event to insure all
			// resources are loaded.
			this.OnDeviceReset (device, new EventArgs ());

			System.Windows.Media.CompositionTarget.Rendering += CompositionTarget_Rendering;
		}

		/// <summary>
		/// Frees the device's resources and sets deviceLost so _Render skips frames. sizeRef and
		/// background keep their references, so the reset handler calls Reset on them instead of
		/// recreating them.
		/// </summary>
		void OnDeviceLost (object sender, EventArgs e)
		{
			deviceLost = true;

			foreach (var o in objects) {
				o.Dispose ();
			}

			if (depthBuffer != null) {
				depthBuffer.Dispose ();
				depthBuffer = null;
			}

			if (swapChain != null) {
				swapChain.Dispose ();
				swapChain = null;
			}

			if (sizeRef != null) {
				sizeRef.Dispose ();
			}

			if (background != null) {
				background.Dispose ();
			}
		}

		void OnDeviceReset (object sender, EventArgs e)
		{
			Device device = (Device) sender;

			device.RenderState.ZBufferEnable = true;
			device.RenderState.CullMode = Cull.None;
			device.SamplerState[0].MagFilter = TextureFilter.Linear;
			device.SamplerState[0].MinFilter = TextureFilter.Linear;
			device.SamplerState[0].MipFilter = TextureFilter.Linear;
			device.TextureState[0].ColorArgument1 = TextureArgument.TextureColor;
			device.TextureState[0].ColorArgument2 = TextureArgument.Diffuse;
			device.TextureState[0].ColorOperation = TextureOperation.Modulate;
			device.TextureState[0].AlphaArgument1 = TextureArgument.TextureColor;
			device.TextureState[0].AlphaArgument2 = TextureArgument.Diffuse;
			device.TextureState[0].AlphaOperation = TextureOperation.Modulate;
			// Blending with One and InvSourceAlpha treats colors as premultiplied by alpha, which
			// matches the premultiplied pixel format GetImage reads back.
			device.RenderState.AlphaBlendEnable = true;
			device.RenderState.SourceBlend = Blend.One;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;

			HandleResize ();

			if (sizeRef == null) {
				sizeRef = new SizeReferenceDisplay (this);
			} else {
				sizeRef.Reset (device);
			}

			if (background == null) {
				background = new BackgroundDisplay (this);
			} else {
				background.Reset (device);
			}

			foreach (var o in objects) {
				o.Reset (device);
			}

			// Cleared last so no frame draws a partly reloaded scene.
			deviceLost = false;
		}

		void CompositionTarget_Rendering (object sender, EventArgs e)
		{
			Render ();
		}

		/// <summary>
		/// Orbit yaw and pitch in radians, whether a drag is active, and the last mouse position
		/// used for drag deltas.
		/// </summary>
		float m_x, m_y;
		bool m_orbit;
		private float m_iX;
		private float m_iY;
		private bool deviceLost = true;

		private void Render ()
		{
			if (swapChain == null) {
				return;
			}

			if (depthBuffer == null) {
				return;
			}

			// Draw order comes from each object's layer, not from its place in this array.
			_Render (objects.Concat (new DisplayObject[] { background, sizeRef }).ToArray ());

			// A lost device on present is left for CheckDevice to reset on the next frame. The
			// lock keeps a resize from disposing the swap chain while it is presented.
			lock (renderLock) {
				try {
					swapChain.Present ();
				} catch (DeviceLostException) {
				} catch (DeviceNotResetException) {
				}
			}
		}

		private void _Render (DisplayObject[] objs)
		{
			if (device == null) {
				return;
			}
			// CheckDevice may reset a lost device here; the frame is skipped if it can't, or if
			// the reset handler has not finished yet.
			if (!CheckDevice ()) { return; }
			if (deviceLost) { return; }

			// Lock rendering so the device is not reset meanwhile,
			// which avoids race conditions.
			lock (renderLock) {
				// Camera matrix: center the model via ViewXF, yaw by -m_x, pitch by -m_y, then
				// push it zoom units along +z in front of the camera that HandleResize places at
				// the origin looking down +z.
				try {
					// 3D Camera-Matrix
					Matrix worldview = ViewXF
							* Matrix.RotationY (-m_x)
							* Matrix.RotationX (-m_y)
							* Matrix.Translation (0, 0, zoom);

					device.Clear (ClearFlags.ZBuffer | ClearFlags.Target, Color.Transparent, 1.0f, 0);
					device.BeginScene ();

					try {
						SetupScene ();

						// Order objects by layer.
						var layers = from o in objs
									 group o by o.layer into g
									 orderby g.Key
									 select g;
						// Layers draw in ascending key order and the z-buffer is cleared between
						// them, so a higher layer always appears over a lower one whatever its
						// depth.
						foreach (var layer in layers) {
							// Clear the zbuffer for each layer.
							device.Clear (ClearFlags.ZBuffer, Color.Transparent, 1.0f, 0);
							foreach (var o in layer) {
								device.Transform.World = o.xf * worldview;
								device.RenderState.Lighting = o.lighting;
								// Texture and material are reset around each draw so one object's
								// state does not leak into the next.
								device.SetTexture (0, null);
								var m = device.Material;
								o.Draw (device);
								device.Material = m;
							}
						}
					} finally {
						device.EndScene ();
					}
				} catch (Exception e) {
					// Drawing failures are logged, shown and passed to the application's handler,
					// then followed by a device check that may reset the device.
					Console.Error.WriteLine (e);
					MessageBox.Show (e.ToString (), "DirectX Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					((Application) System.Windows.Application.Current).UnhandledException (this, new UnhandledExceptionEventArgs (e, true));
					CheckDevice ();
				}
			}
		}

		protected override void OnPaint (PaintEventArgs e)
		{
			Render ();
		}

		protected override void OnPaintBackground (PaintEventArgs pevent)
		{
		}

		/// <summary>
		/// Returns true when the device is usable now or was just reset; returns false while it
		/// stays lost, so callers skip drawing.
		/// </summary>
		private bool CheckDevice ()
		{
			int result;

			if (device.CheckCooperativeLevel (out result)) {
				return true;
			}

			if (result == -2005530519) {
				// Device is lost but can be reset now
				// with updated present params.
				try {
					// Lock rendering while we reset the device.
					// This avoids race conditions.
					lock (renderLock) {
						this.present_params.BackBufferWidth = this.ClientSize.Width;
						this.present_params.BackBufferHeight = this.ClientSize.Height;
						device.Reset(present_params);
					}

					return true;
				} catch (DeviceLostException) {
				}
			}

			return false;
		}

		protected override void OnMouseEnter (EventArgs e)
		{
			base.OnMouseEnter (e);
			Focus ();
		}

		protected override void OnMouseLeave (EventArgs e)
		{
			base.OnMouseLeave (e);
			m_orbit = false;
		}

		protected override void OnMouseDown (MouseEventArgs e)
		{
			base.OnMouseDown (e);
			Focus ();
			m_orbit = true;
		}

		protected override void OnMouseUp (MouseEventArgs e)
		{
			base.OnMouseUp (e);
			m_orbit = false;
		}

		/// <summary>
		/// Dragging turns 100 pixels into one radian: moving 50 pixels right adds 0.5 to yaw. The
		/// last position is stored even when not dragging, so the first drag delta starts from the
		/// last position seen before the drag.
		/// </summary>
		protected override void OnMouseMove (MouseEventArgs e)
		{
			base.OnMouseMove (e);
			if (m_orbit) {
				m_x += (e.X - m_iX) / 100;
				m_y += (e.Y - m_iY) / 100;
			}
			m_iX = e.X;
			m_iY = e.Y;
		}

		protected override void OnMouseWheel (MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			// Exponential zoom: a 120 notch multiplies by about 1.127 and -120 by about 0.887, so
			// equal scrolls in and out cancel.
			zoom *= (float) Math.Exp (e.Delta / 1000.0);
		}

		protected override void OnClientSizeChanged (EventArgs e)
		{
			base.OnClientSizeChanged (e);
			if (device == null) {
				InitGraphics ();
				return;
			}
			// The swap chain is rebuilt on a pool thread.
			ThreadPool.QueueUserWorkItem (_ => HandleResize ());
		}

		private void HandleResize ()
		{
			// The whole rebuild holds renderLock, so two resizes never overlap and a frame never sees a
			// swap chain and depth buffer of different sizes.
			lock (renderLock) {
				// The new swap chain and depth buffer are created before the old ones are
				// disposed, so a failed creation leaves the previous pair assigned.
				var oldSwapChain = swapChain;
				var oldDepthBuffer = depthBuffer;
				present_params.BackBufferWidth = ClientSize.Width;
				present_params.BackBufferHeight = ClientSize.Height;
				// Build the Swapchain
				SwapChain newSwapChain = new SwapChain (device, present_params);
				Surface newDepthBuffer = device.CreateDepthStencilSurface (
					present_params.BackBufferWidth, present_params.BackBufferHeight,
					DepthFormat.D16, MultiSampleType.None, 0, true);

				swapChain = newSwapChain;
				device.SetRenderTarget (0, swapChain.GetBackBuffer (0, BackBufferType.Mono));
				depthBuffer = newDepthBuffer;
				device.DepthStencilSurface = depthBuffer;

				float aspect = (float) ClientSize.Width / ClientSize.Height;
				device.Transform.Projection = Matrix.PerspectiveFovLH (FIELD_OF_VIEW, aspect, 0.003f, 200.0f);
				device.Transform.View = Matrix.LookAtLH (new Microsoft.DirectX.Vector3 (0, 0, 0), new Microsoft.DirectX.Vector3 (0, 0, 1), new Microsoft.DirectX.Vector3 (0, 1, 0));
				if (oldSwapChain != null) {
					oldSwapChain.Dispose ();
					oldSwapChain = null;
				}
				if (oldDepthBuffer != null) {
					oldDepthBuffer.Dispose ();
					oldDepthBuffer = null;
				}
			}
			GC.Collect ();
		}

		/// <summary>
		/// Two white lights shine along opposite horizontal diagonals and a gray one points
		/// straight down; the white ambient is scaled by each material's ambient color.
		/// </summary>
		private void SetupScene ()
		{
			device.Lights[0].Type = LightType.Directional;
			device.Lights[0].Diffuse = Color.White;
			device.Lights[0].Direction = new Microsoft.DirectX.Vector3 (1, 0, 1);
			device.Lights[0].Enabled = true;

			device.Lights[1].Type = LightType.Directional;
			device.Lights[1].Diffuse = Color.White;
			device.Lights[1].Direction = new Microsoft.DirectX.Vector3 (-1, 0, 1);
			device.Lights[1].Enabled = true;

			device.Lights[2].Type = LightType.Directional;
			device.Lights[2].Diffuse = Color.Gray;
			device.Lights[2].Direction = new Microsoft.DirectX.Vector3 (0, -1, 0);
			device.Lights[2].Enabled = true;

			device.RenderState.Ambient = Color.White;
		}

		/// <summary>
		/// Renders only the given objects into an offscreen target the size of the back buffer and
		/// returns a copy as a premultiplied ARGB bitmap. The parameter hides the field, so
		/// background and size reference appear only if they are passed.
		/// </summary>
		public Image GetImage (params DisplayObject[] objects)
		{
			if (device == null) {
				throw new NullReferenceException ("Direct3D device has not been initialized");
			}

			// Block until the device is safe to use.
			var attempts = 0;
			while (!CheckDevice () || deviceLost) {
				Thread.Sleep (50);
				if (attempts >= 40) {
					throw new TimeoutException ("Direct3D device did not reset");
				}
				attempts++;
			}

			using (var target = device.CreateRenderTarget (
					present_params.BackBufferWidth,
					present_params.BackBufferHeight,
					Format.A8R8G8B8, MultiSampleType.None, 0, true)) {
				lock (renderLock) {
					device.SetRenderTarget (0, target);
					try {
						this._Render (objects);
					} finally {
						device.SetRenderTarget (0, swapChain.GetBackBuffer (0, BackBufferType.Mono));
					}
				}

				int pitch;
				var stream = target.LockRectangle (LockFlags.ReadOnly, out pitch);
				try {
					// Wraps the locked surface memory using its row pitch. Copying it into a new
					// Bitmap gives the caller pixels that outlive the unlock in finally.
					var bitmap = new Bitmap (
							present_params.BackBufferWidth,
							present_params.BackBufferHeight,
							pitch,
							System.Drawing.Imaging.PixelFormat.Format32bppPArgb,
							stream.InternalData
					);
					return new Bitmap (bitmap);
				} catch (Exception e) {
					Console.WriteLine (e);
					throw;
				} finally {
					stream.Close ();
					target.UnlockRectangle ();
				}
			}
		}
	}
}
