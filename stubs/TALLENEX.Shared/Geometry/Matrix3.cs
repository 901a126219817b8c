// Stand-in for the maker's TALLENEX.Shared.Geometry: a 3x3 rotation/scale matrix acting on column vectors.
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public struct Matrix3
	{
		/// <summary>Elements by row then column: M[row, column].</summary>
		public double M11, M12, M13, M21, M22, M23, M31, M32, M33;

		public Matrix3(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33)
		{
			M11 = m11; M12 = m12; M13 = m13;
			M21 = m21; M22 = m22; M23 = m23;
			M31 = m31; M32 = m32; M33 = m33;
		}

		public static Matrix3 Identity { get { return new Matrix3(1, 0, 0, 0, 1, 0, 0, 0, 1); } }

		/// <summary>The matrix whose columns are the given axes (it turns X, Y, Z onto them).</summary>
		public static Matrix3 FromColumns(Vector3 x, Vector3 y, Vector3 z)
		{
			return new Matrix3(x.X, y.X, z.X, x.Y, y.Y, z.Y, x.Z, y.Z, z.Z);
		}

		public Vector3 GetColumn(int index)
		{
			switch (index)
			{
				case 0: return new Vector3(M11, M21, M31);
				case 1: return new Vector3(M12, M22, M32);
				case 2: return new Vector3(M13, M23, M33);
				default: throw new IndexOutOfRangeException();
			}
		}

		/// <summary>Rotation by angle (radians, right-handed) about an axis.</summary>
		public static Matrix3 AxisAngleRotation(Vector3 axis, double angle)
		{
			Vector3 a = axis.GetNormalizedCopy();
			double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
			return new Matrix3(
				t * a.X * a.X + c, t * a.X * a.Y - s * a.Z, t * a.X * a.Z + s * a.Y,
				t * a.X * a.Y + s * a.Z, t * a.Y * a.Y + c, t * a.Y * a.Z - s * a.X,
				t * a.X * a.Z - s * a.Y, t * a.Y * a.Z + s * a.X, t * a.Z * a.Z + c);
		}

		/// <summary>Rz(z) * Ry(y) * Rx(x): turns about X first, then Y, then Z (radians).</summary>
		public static Matrix3 EulerAnglesZYX(double x, double y, double z)
		{
			double cx = Math.Cos(x), sx = Math.Sin(x);
			double cy = Math.Cos(y), sy = Math.Sin(y);
			double cz = Math.Cos(z), sz = Math.Sin(z);
			return new Matrix3(
				cz * cy, cz * sy * sx - sz * cx, cz * sy * cx + sz * sx,
				sz * cy, sz * sy * sx + cz * cx, sz * sy * cx - cz * sx,
				-sy, cy * sx, cy * cx);
		}

		/// <summary>The inverse of <see cref="EulerAnglesZYX"/>; scale in the matrix is ignored.</summary>
		public void GetEulerAnglesZYX(ref double x, ref double y, ref double z)
		{
			Vector3 c0 = GetColumn(0).GetNormalizedCopy();
			Vector3 c1 = GetColumn(1).GetNormalizedCopy();
			Vector3 c2 = GetColumn(2).GetNormalizedCopy();
			double sy = -c0.Z;
			if (sy > 1) sy = 1;
			if (sy < -1) sy = -1;
			y = Math.Asin(sy);
			if (Math.Abs(sy) < 1 - 1e-12)
			{
				x = Math.Atan2(c1.Z, c2.Z);
				z = Math.Atan2(c0.Y, c0.X);
			}
			else
			{
				// Gimbal lock: only x - z (or x + z) is defined; put it all into x.
				z = 0;
				x = Math.Atan2(-c2.Y, c1.Y);
			}
		}

		public double Determinant()
		{
			return M11 * (M22 * M33 - M23 * M32) - M12 * (M21 * M33 - M23 * M31) + M13 * (M21 * M32 - M22 * M31);
		}

		public Matrix3 Transpose()
		{
			return new Matrix3(M11, M21, M31, M12, M22, M32, M13, M23, M33);
		}

		public Matrix3 Inverse()
		{
			double det = Determinant();
			if (det == 0)
				throw new InvalidOperationException("The matrix cannot be inverted.");
			double i = 1 / det;
			return new Matrix3(
				(M22 * M33 - M23 * M32) * i, (M13 * M32 - M12 * M33) * i, (M12 * M23 - M13 * M22) * i,
				(M23 * M31 - M21 * M33) * i, (M11 * M33 - M13 * M31) * i, (M13 * M21 - M11 * M23) * i,
				(M21 * M32 - M22 * M31) * i, (M12 * M31 - M11 * M32) * i, (M11 * M22 - M12 * M21) * i);
		}

		public static Matrix3 operator *(Matrix3 a, Matrix3 b)
		{
			return new Matrix3(
				a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31, a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32, a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33,
				a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31, a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32, a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33,
				a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31, a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32, a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33);
		}

		public static Vector3 operator *(Matrix3 m, Vector3 v)
		{
			return new Vector3(
				m.M11 * v.X + m.M12 * v.Y + m.M13 * v.Z,
				m.M21 * v.X + m.M22 * v.Y + m.M23 * v.Z,
				m.M31 * v.X + m.M32 * v.Y + m.M33 * v.Z);
		}
	}
}
