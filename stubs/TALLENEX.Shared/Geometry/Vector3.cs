// Stand-in for the maker's TALLENEX.Shared.Geometry: a 3D vector ("*" is the cross product, "%" the dot product).
using System;
using System.ComponentModel;
using System.Globalization;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	[TypeConverter(typeof(Vector3Converter))]
	public struct Vector3 : IEquatable<Vector3>, IFormattable
	{
		public double X;
		public double Y;
		public double Z;

		public Vector3(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static readonly Vector3 Zero = new Vector3(0, 0, 0);
		public static readonly Vector3 One = new Vector3(1, 1, 1);
		public static readonly Vector3 XAxis = new Vector3(1, 0, 0);
		public static readonly Vector3 YAxis = new Vector3(0, 1, 0);
		public static readonly Vector3 ZAxis = new Vector3(0, 0, 1);

		public double this[int index]
		{
			get { return index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new IndexOutOfRangeException(); }
			set
			{
				switch (index)
				{
					case 0: X = value; break;
					case 1: Y = value; break;
					case 2: Z = value; break;
					default: throw new IndexOutOfRangeException();
				}
			}
		}

		public double Length() { return Math.Sqrt(LengthSquared()); }

		public double LengthSquared() { return X * X + Y * Y + Z * Z; }

		public double DistanceToPoint(Vector3 point) { return (point - this).Length(); }

		/// <summary>Scales this vector to unit length (a zero vector stays zero) and returns the old length.</summary>
		public double Normalize()
		{
			double length = Length();
			if (length > 0)
			{
				X /= length;
				Y /= length;
				Z /= length;
			}
			return length;
		}

		public Vector3 GetNormalizedCopy()
		{
			Vector3 copy = this;
			copy.Normalize();
			return copy;
		}

		public double Dot(Vector3 other) { return X * other.X + Y * other.Y + Z * other.Z; }

		public Vector3 Cross(Vector3 other)
		{
			return new Vector3(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
		}

		/// <summary>The shortest rotation that turns this direction onto the other.</summary>
		public Quaternion GetRotationTo(Vector3 other)
		{
			Vector3 from = GetNormalizedCopy();
			Vector3 to = other.GetNormalizedCopy();
			double dot = from.Dot(to);
			if (dot < -1 + 1e-12)
			{
				// Opposite directions: half a turn about any axis at right angles to "from".
				Vector3 axis = XAxis.Cross(from);
				if (axis.LengthSquared() < 1e-12)
					axis = YAxis.Cross(from);
				return Quaternion.FromAxisAngle(axis, Math.PI);
			}
			Vector3 c = from.Cross(to);
			Quaternion q = new Quaternion(1 + dot, c.X, c.Y, c.Z);
			q.Normalize();
			return q;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
		public static Vector3 operator *(Vector3 a, double s) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }
		public static Vector3 operator *(double s, Vector3 a) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }
		public static Vector3 operator /(Vector3 a, double s) { return new Vector3(a.X / s, a.Y / s, a.Z / s); }
		public static Vector3 operator *(Vector3 a, Vector3 b) { return a.Cross(b); }
		public static double operator %(Vector3 a, Vector3 b) { return a.Dot(b); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public bool Equals(Vector3 other) { return this == other; }
		public override bool Equals(object obj) { return obj is Vector3 && this == (Vector3)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "({0}, {1}, {2})", X, Y, Z);
		}

		/// <summary>The coordinates as lengths (millimetres): metric by default, imperial with format "I" and the
		/// fraction denominator, e.g. "I16".</summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			int denominator = 0;
			bool imperial = !string.IsNullOrEmpty(format) && format[0] == 'I' && int.TryParse(format.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out denominator);
			UnitsOfMeasurement units = imperial ? UnitsOfMeasurement.Imperial : UnitsOfMeasurement.Metric;
			return "(" + ((Length)X).ToString(units, denominator) + ", " + ((Length)Y).ToString(units, denominator) + ", " + ((Length)Z).ToString(units, denominator) + ")";
		}
	}

	/// <summary>Lets a property grid edit a vector as the text ToString writes, "(x, y, z)".</summary>
	public class Vector3Converter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			string[] parts = text.Trim().TrimStart('(').TrimEnd(')').Split(',');
			if (parts.Length != 3)
				throw new FormatException("'" + text + "' is not three numbers (x, y, z).");
			return new Vector3(double.Parse(parts[0], CultureInfo.CurrentCulture), double.Parse(parts[1], CultureInfo.CurrentCulture), double.Parse(parts[2], CultureInfo.CurrentCulture));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return destinationType == typeof(string) && value is Vector3 ? value.ToString() : base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
