// Stand-in for the maker's TALLENEX.Shared.Geometry: a rotation quaternion (W + Xi + Yj + Zk).
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public struct Quaternion
	{
		public double W;
		public double X;
		public double Y;
		public double Z;

		public Quaternion(double w, double x, double y, double z)
		{
			W = w;
			X = x;
			Y = y;
			Z = z;
		}

		public static Quaternion Identity { get { return new Quaternion(1, 0, 0, 0); } }

		public static Quaternion FromAxisAngle(Vector3 axis, double angle)
		{
			Vector3 a = axis.GetNormalizedCopy() * Math.Sin(angle / 2);
			return new Quaternion(Math.Cos(angle / 2), a.X, a.Y, a.Z);
		}

		/// <summary>The rotation that turns the X, Y and Z axes onto the given orthonormal axes.</summary>
		public static Quaternion AxesRotation(Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
		{
			return FromRotationMatrix(Matrix3.FromColumns(xAxis, yAxis, zAxis));
		}

		public static Quaternion FromRotationMatrix(Matrix3 m)
		{
			double trace = m.M11 + m.M22 + m.M33;
			Quaternion q;
			if (trace > 0)
			{
				double s = Math.Sqrt(trace + 1) * 2;
				q = new Quaternion(s / 4, (m.M32 - m.M23) / s, (m.M13 - m.M31) / s, (m.M21 - m.M12) / s);
			}
			else if (m.M11 > m.M22 && m.M11 > m.M33)
			{
				double s = Math.Sqrt(1 + m.M11 - m.M22 - m.M33) * 2;
				q = new Quaternion((m.M32 - m.M23) / s, s / 4, (m.M12 + m.M21) / s, (m.M13 + m.M31) / s);
			}
			else if (m.M22 > m.M33)
			{
				double s = Math.Sqrt(1 + m.M22 - m.M11 - m.M33) * 2;
				q = new Quaternion((m.M13 - m.M31) / s, (m.M12 + m.M21) / s, s / 4, (m.M23 + m.M32) / s);
			}
			else
			{
				double s = Math.Sqrt(1 + m.M33 - m.M11 - m.M22) * 2;
				q = new Quaternion((m.M21 - m.M12) / s, (m.M13 + m.M31) / s, (m.M23 + m.M32) / s, s / 4);
			}
			q.Normalize();
			return q;
		}

		public void Normalize()
		{
			double length = Math.Sqrt(W * W + X * X + Y * Y + Z * Z);
			if (length > 0)
			{
				W /= length;
				X /= length;
				Y /= length;
				Z /= length;
			}
		}

		public Matrix3 GetRotationMatrix()
		{
			double xx = X * X, yy = Y * Y, zz = Z * Z, xy = X * Y, xz = X * Z, yz = Y * Z, wx = W * X, wy = W * Y, wz = W * Z;
			return new Matrix3(
				1 - 2 * (yy + zz), 2 * (xy - wz), 2 * (xz + wy),
				2 * (xy + wz), 1 - 2 * (xx + zz), 2 * (yz - wx),
				2 * (xz - wy), 2 * (yz + wx), 1 - 2 * (xx + yy));
		}

		/// <summary>Spherical interpolation from a (t = 0) to b (t = 1) along the shorter arc.</summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, double t)
		{
			double dot = a.W * b.W + a.X * b.X + a.Y * b.Y + a.Z * b.Z;
			if (dot < 0)
			{
				b = new Quaternion(-b.W, -b.X, -b.Y, -b.Z);
				dot = -dot;
			}
			double wa, wb;
			if (dot > 0.9995)
			{
				wa = 1 - t;
				wb = t;
			}
			else
			{
				double angle = Math.Acos(dot);
				double sin = Math.Sin(angle);
				wa = Math.Sin((1 - t) * angle) / sin;
				wb = Math.Sin(t * angle) / sin;
			}
			Quaternion q = new Quaternion(wa * a.W + wb * b.W, wa * a.X + wb * b.X, wa * a.Y + wb * b.Y, wa * a.Z + wb * b.Z);
			q.Normalize();
			return q;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z,
				a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
				a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
				a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			return q.GetRotationMatrix() * v;
		}
	}
}
