using System;

using TALLENEX.DSTV;

namespace TALLENEX.Applications.StruWalker.Controls.Profiles
{
	/// <summary>
	/// A part's cross-section: its profile name (the "Profile" attribute) and the DSTV shape that
	/// name stands for.
	/// </summary>
	public class Profile
	{
		private static readonly string[][] Prefixes =
		{
			new[] { "RHS", "SHS", "CHS", "TUBE", "PIPE", "HSS" },
			new[] { "UB", "UC", "HEA", "HEB", "HEM", "HE", "IPE", "W", "S", "HP", "UBP", "I" },
			new[] { "PFC", "UPN", "UPE", "C", "MC", "U" },
			new[] { "RSA", "EA", "UA", "L" },
			new[] { "PL", "FL", "FLT", "PLT", "P" },
			new[] { "RND", "RB", "ROD", "R" },
			new[] { "WT", "TEE", "T" },
		};

		private static readonly DstvUtility.Shape[] Shapes =
		{
			DstvUtility.Shape.M, DstvUtility.Shape.I, DstvUtility.Shape.U, DstvUtility.Shape.L,
			DstvUtility.Shape.B, DstvUtility.Shape.RU, DstvUtility.Shape.T,
		};

		public Profile(string name, DstvUtility.Shape shape)
		{
			Name = name;
			Shape = shape;
		}

		public string Name { get; private set; }
		public DstvUtility.Shape Shape { get; private set; }

		/// <summary>The part's profile; a part without a known profile name counts as a plate.</summary>
		public static Profile GetEntityProfile(Entity part)
		{
			object value = null;
			string name = part != null && (part.GetAttribute("Profile", ref value) || part.Body.GetAttribute("Profile", ref value)) && value != null
				? value.ToString().Trim() : string.Empty;
			string upper = name.ToUpperInvariant();
			for (int i = 0; i < Prefixes.Length; i++)
			{
				foreach (string prefix in Prefixes[i])
				{
					// The prefix must be followed by the size (a digit, space or separator).
					if (upper.StartsWith(prefix, StringComparison.Ordinal) && (upper.Length == prefix.Length || !char.IsLetter(upper[prefix.Length])))
						return new Profile(name, Shapes[i]);
				}
			}
			return new Profile(name, DstvUtility.Shape.B);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
