// Stand-in for the maker's TALLENEX.Shared.Geometry: free geometric functions (closest approach of two lines).
using System;

namespace TALLENEX.Shared.Geometry
{
	public static class Functions
	{
		/// <summary>
		/// Closest approach of the line through a0, a1 and the line through b0, b1. fractionA places the nearest
		/// point on the first line (a0 + (a1 - a0) * fractionA), fractionB the one on the second. The lines need
		/// not meet: compare the two points to tell. False when the lines are parallel (within tolerance).
		/// </summary>
		public static bool LineLineIntersectionFractions(Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1, out double fractionA, out double fractionB, double tolerance)
		{
			Vector3 d1 = a1 - a0;
			Vector3 d2 = b1 - b0;
			Vector3 r = a0 - b0;
			double a = d1 % d1, e = d2 % d2, b = d1 % d2, c = d1 % r, f = d2 % r;
			double denominator = a * e - b * b;
			fractionA = 0;
			fractionB = 0;
			// The denominator is |d1|^2 |d2|^2 sin^2(angle): compare the sine with the tolerance.
			if (a == 0 || e == 0 || denominator <= tolerance * tolerance * a * e)
				return false;
			fractionA = (b * f - c * e) / denominator;
			fractionB = (a * f - b * c) / denominator;
			return true;
		}
	}
}
