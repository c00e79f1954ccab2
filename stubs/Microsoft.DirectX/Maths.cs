// Stand-in for Managed DirectX maths (not DirectX itself): the matrix and vector members ModelImporter calls, with real maths.
using System;

namespace Microsoft.DirectX
{
	/// <summary>Row-vector convention: a point p becomes p * M, so A * B applies A first.</summary>
	public struct Matrix
	{
		public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

		public static Matrix Identity
		{
			get { return new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; }
		}

		public static Matrix Translation(float x, float y, float z)
		{
			var m = Identity;
			m.M41 = x; m.M42 = y; m.M43 = z;
			return m;
		}

		public static Matrix Translation(Vector3 v)
		{
			return Translation(v.X, v.Y, v.Z);
		}

		public static Matrix Scaling(float x, float y, float z)
		{
			return new Matrix { M11 = x, M22 = y, M33 = z, M44 = 1 };
		}

		public static Matrix RotationX(float a)
		{
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			return new Matrix { M11 = 1, M22 = c, M23 = s, M32 = -s, M33 = c, M44 = 1 };
		}

		public static Matrix RotationY(float a)
		{
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			return new Matrix { M11 = c, M13 = -s, M22 = 1, M31 = s, M33 = c, M44 = 1 };
		}

		/// <summary>
		/// Private here, while Managed DirectX's Matrix.RotationZ is public; RotationYawPitchRoll
		/// is its only caller in this stub.
		/// </summary>
		static Matrix RotationZ(float a)
		{
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			return new Matrix { M11 = c, M12 = s, M21 = -s, M22 = c, M33 = 1, M44 = 1 };
		}

		/// <summary>Roll about z, then pitch about x, then yaw about y.</summary>
		public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
		{
			return RotationZ(roll) * RotationX(pitch) * RotationY(yaw);
		}

		/// <summary>Left-handed perspective; depth maps znear..zfar to 0..1.</summary>
		public static Matrix PerspectiveFovLH(float fovy, float aspect, float znear, float zfar)
		{
			float ys = 1 / (float)Math.Tan(fovy / 2), q = zfar / (zfar - znear);
			return new Matrix { M11 = ys / aspect, M22 = ys, M33 = q, M34 = 1, M43 = -znear * q };
		}

		public static Matrix LookAtLH(Vector3 eye, Vector3 at, Vector3 up)
		{
			Vector3 z = Vector3.Normalize(Vector3.Subtract(at, eye));
			Vector3 x = Vector3.Normalize(Vector3.Cross(up, z));
			Vector3 y = Vector3.Cross(z, x);
			return new Matrix
			{
				M11 = x.X, M12 = y.X, M13 = z.X,
				M21 = x.Y, M22 = y.Y, M23 = z.Y,
				M31 = x.Z, M32 = y.Z, M33 = z.Z,
				M41 = -Vector3.Dot(x, eye), M42 = -Vector3.Dot(y, eye), M43 = -Vector3.Dot(z, eye), M44 = 1
			};
		}

		public static Matrix operator *(Matrix a, Matrix b)
		{
			float[] p = a.ToArray(), q = b.ToArray(), r = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r[i * 4 + j] += p[i * 4 + k] * q[k * 4 + j];
			return new Matrix
			{
				M11 = r[0], M12 = r[1], M13 = r[2], M14 = r[3], M21 = r[4], M22 = r[5], M23 = r[6], M24 = r[7],
				M31 = r[8], M32 = r[9], M33 = r[10], M34 = r[11], M41 = r[12], M42 = r[13], M43 = r[14], M44 = r[15]
			};
		}

		float[] ToArray()
		{
			return new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
		}
	}

	public struct Vector3
	{
		public float X, Y, Z;

		public Vector3(float x, float y, float z)
		{
			X = x; Y = y; Z = z;
		}

		public static Vector3 Empty
		{
			get { return new Vector3(); }
		}

		public static Vector3 Add(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		/// <summary>
		/// Subtract, Dot, Cross and Normalize are internal here but public in Managed DirectX.
		/// </summary>
		internal static Vector3 Subtract(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		internal static float Dot(Vector3 a, Vector3 b)
		{
			return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}

		internal static Vector3 Normalize(Vector3 v)
		{
			float l = (float)Math.Sqrt(Dot(v, v));
			return l == 0 ? v : new Vector3(v.X / l, v.Y / l, v.Z / l);
		}

		/// <summary>Turns a direction by the matrix's 3x3 part; translation is left out.</summary>
		public static Vector3 TransformNormal(Vector3 v, Matrix m)
		{
			return new Vector3(v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31,
				v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32,
				v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33);
		}
	}
}
