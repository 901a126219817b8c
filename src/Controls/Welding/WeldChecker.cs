/*
 * Runs the enabled checks on each weld of the given assemblies, setting its error count and its
 * status to OK or NotOK, then adds errors for parts that are welded to nothing. CheckAssemblies
 * must run before CreateCommand, which returns null until then. The command is made over all
 * assemblies before any change. Assemblies whose weld status or error counts changed build up in
 * ModifiedAssemblies across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// Checks the welds of assemblies and marks each weld OK or not OK with its number of errors.
	/// Parts are taken as their boxes.
	/// </summary>
	public class WeldChecker
	{
		private readonly bool mOverlap, mClash, mOpening, mMissingSecondary, mIncomplete, mFlangeWeb, mMalformed;
		private readonly List<Assembly> mModifiedAssemblies = new List<Assembly>();
		private WeldCommand mCommand;

		public WeldChecker(bool overlap, bool clash, bool opening, bool missingSecondary, bool incomplete, bool flangeWebSize, bool malformedParameters)
		{
			mOverlap = overlap;
			mClash = clash;
			mOpening = opening;
			mMissingSecondary = missingSecondary;
			mIncomplete = incomplete;
			mFlangeWeb = flangeWebSize;
			mMalformed = malformedParameters;
			MaximumOpening = 3.0;
		}

		/// <summary>The widest gap allowed between the two welded parts.</summary>
		public Length MaximumOpening { get; set; }

		public IEnumerable<Assembly> ModifiedAssemblies
		{
			get { return mModifiedAssemblies; }
		}

		public void CheckAssemblies(List<Assembly> assemblies)
		{
			mCommand = new WeldCommand(StruCadSystemStrings.WeldCaption, assemblies);
			foreach (Assembly assembly in assemblies.Where(a => a != null))
			{
				// The signature lists only each weld's status and error count, so geometry changes
				// do not mark an assembly modified.
				string before = Signature(assembly);
				CheckAssembly(assembly);
				if (Signature(assembly) != before)
					mModifiedAssemblies.Add(assembly);
			}
		}

		/// <summary>The check's changes to the welds' status as a command (already done); null when none.</summary>
		public ICommand CreateCommand()
		{
			return mCommand != null && mCommand.Complete() ? mCommand : null;
		}

		private static string Signature(Assembly assembly)
		{
			return string.Join(",", assembly.Entities.OfType<Weld>().Select(w => w.Status + ":" + w.ErrorCount));
		}

		private void CheckAssembly(Assembly assembly)
		{
			AssemblyWelding welding = new AssemblyWelding(assembly);
			List<Entity> parts = welding.GetAssemblyParts(assembly);
			List<Weld> welds = assembly.Entities.OfType<Weld>().ToList();
			Entity main = welding.GetMainPart(assembly);
			foreach (Weld weld in welds)
			{
				int errors = 0;
				List<WeldPath> paths = new[] { weld.AbovePath, weld.BelowPath }.Where(p => p != null).ToList();
				// Complete means both parts are set and every present side has at least two
				// points; the geometric checks below rely on that.
				bool complete = weld.MainPart != null && weld.SecondaryPart != null && paths.Count > 0 && paths.All(p => p.Points.Count > 1);
				// Each enabled check adds at most one error, so a weld's count is the number of
				// failed checks.
				if (mIncomplete && !complete)
					errors++;
				// Malformed means a size of zero or less, a negative stitch length, a pitch
				// shorter than the stitch length, or a groove angle below 0 or at least 180.
				if (mMalformed && paths.Any(p => p.Size <= 0 || p.StitchLength < 0 || p.StitchPitch < p.StitchLength || p.GrooveAngle < 0 || p.GrooveAngle >= 180))
					errors++;
				if (complete)
				{
					if (mOpening && WeldCalculator.Gap(weld.MainPart, weld.SecondaryPart) > MaximumOpening)
						errors++;
					if (mFlangeWeb && paths.Any(p => p.Size > Math.Min(WeldCalculator.Thickness(weld.MainPart), WeldCalculator.Thickness(weld.SecondaryPart))))
						errors++;
					if (mClash && parts.Any(p => p != weld.MainPart && p != weld.SecondaryPart && Clashes(weld, p)))
						errors++;
					// Overlap is symmetric, so both welds of an overlapping pair get an error.
					if (mOverlap && welds.Any(other => other != weld && Overlaps(weld, other)))
						errors++;
				}
				weld.ErrorCount = errors;
				weld.Status = errors == 0 ? Weld.WeldStatusEnum.OK : Weld.WeldStatusEnum.NotOK;
			}

			// A part welded to nothing cannot be fitted: the welds to the main part get the error.
			if (mMissingSecondary && main != null)
			{
				// Each unwelded part adds one error to every weld touching the main part, so two
				// unwelded parts add two; those welds become NotOK even if their own checks
				// passed.
				foreach (Entity part in parts.Where(p => p != main && !welds.Any(w => w.MainPart == p || w.SecondaryPart == p)))
				{
					foreach (Weld weld in welds.Where(w => w.MainPart == main || w.SecondaryPart == main))
					{
						weld.ErrorCount++;
						weld.Status = Weld.WeldStatusEnum.NotOK;
					}
				}
			}
		}

		/// <summary>Whether the middle of a weld line lies inside a third part.</summary>
		private static bool Clashes(Weld weld, Entity part)
		{
			// The midpoint of a side's first and last points is taken to world coordinates and
			// tested against the part, with the tolerance passed negated.
			return new[] { weld.AbovePath, weld.BelowPath }.Where(p => p != null && p.Points.Count > 1)
				.Any(p => WeldCalculator.Inside(part, WeldCalculator.ToWorld(weld, (p.Points[0] + p.Points[p.Points.Count - 1]) / 2), -WeldCalculator.TolerenceDefault));
		}

		/// <summary>Two welds between the same parts whose lines overlap.</summary>
		private static bool Overlaps(Weld weld, Weld other)
		{
			// Only welds between the same two parts, in either role, can overlap; then every
			// segment of each side is tested against every segment of the other weld's sides.
			if (!(weld.MainPart == other.MainPart && weld.SecondaryPart == other.SecondaryPart
				|| weld.MainPart == other.SecondaryPart && weld.SecondaryPart == other.MainPart))
				return false;
			foreach (WeldPath path in new[] { weld.AbovePath, weld.BelowPath }.Where(p => p != null))
			{
				foreach (WeldPath otherPath in new[] { other.AbovePath, other.BelowPath }.Where(p => p != null))
				{
					for (int i = 1; i < path.Points.Count; i++)
					{
						for (int j = 1; j < otherPath.Points.Count; j++)
						{
							if (WeldCalculator.Overlap(path.Points[i - 1], path.Points[i], otherPath.Points[j - 1], otherPath.Points[j]))
								return true;
						}
					}
				}
			}
			return false;
		}
	}
}
