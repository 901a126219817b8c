// Stand-in for the maker's TALLENEX.Shared.Geometry: a 4x4 affine transform acting on column vectors (points).
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public struct Matrix4
	{
		/// <summary>The rotation/scale part.</summary>
		public Matrix3 Matrix3;

		/// <summary>The translation part (the last column).</summary>
		public Vector3 Translation;

		public Matrix4(Matrix3 matrix3, Vector3 translation)
		{
			Matrix3 = matrix3;
			Translation = translation;
		}

		public static Matrix4 Identity { get { return new Matrix4(Matrix3.Identity, Vector3.Zero); } }

		public static Matrix4 TranslationMatrix(Vector3 translation) { return new Matrix4(Matrix3.Identity, translation); }

		public static Matrix4 RotationMatrix(Matrix3 rotation) { return new Matrix4(rotation, Vector3.Zero); }

		public static Matrix4 ScaleMatrix(Vector3 scale)
		{
			return new Matrix4(new Matrix3(scale.X, 0, 0, 0, scale.Y, 0, 0, 0, scale.Z), Vector3.Zero);
		}

		/// <summary>The 16 elements column by column, as a renderer takes them.</summary>
		public double[] ToColumnMajorArray()
		{
			Matrix3 m = Matrix3;
			return new[] { m.M11, m.M21, m.M31, 0, m.M12, m.M22, m.M32, 0, m.M13, m.M23, m.M33, 0, Translation.X, Translation.Y, Translation.Z, 1 };
		}

		public static Matrix4 operator *(Matrix4 a, Matrix4 b)
		{
			return new Matrix4(a.Matrix3 * b.Matrix3, a.Matrix3 * b.Translation + a.Translation);
		}

		/// <summary>Transforms a point.</summary>
		public static Vector3 operator *(Matrix4 m, Vector3 point)
		{
			return m.Matrix3 * point + m.Translation;
		}
	}
}
