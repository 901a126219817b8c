/*
 * Repairs the welds of each assembly in three passes. First, each weld is removed when incomplete
 * or without contact, or otherwise has its sizes and parameters corrected. Next, pairs of welds
 * between the same parts are compared to drop overlaps or merge continuations. Last, unwelded
 * parts are welded to a touching part. All changes fall under the command made over every assembly
 * in FixAssemblies, which CreateCommand completes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// Repairs the welds of assemblies: adds the missing ones, removes overlapping, incomplete and
	/// contactless ones, joins welds that continue each other and brings sizes and parameters within
	/// the parts' limits. Parts are taken as their boxes.
	/// </summary>
	public class WeldFixer
	{
		/// <summary>The widest gap (mm) at which two parts still count as in contact.</summary>
		private const double ContactGap = 3.0;

		private readonly bool mClearWarnings, mInsertMissing, mOverlapping, mMergeMultiple, mFilletEdge, mTrimClash,
			mNoPartContact, mIncomplete, mFlangeWebSize, mMalformed;
		private readonly DataTable mThicknessData;
		private readonly List<Assembly> mModifiedAssemblies = new List<Assembly>();
		private WeldCommand mCommand;

		public WeldFixer(bool clearWarnings, bool insertMissing, bool overlapping, bool mergeMultiple, bool filletEdge, bool trimClash,
			bool noPartContact, bool incomplete, bool flangeWebSize, DataTable thicknessData, bool malformedParameters)
		{
			mClearWarnings = clearWarnings;
			mInsertMissing = insertMissing;
			mOverlapping = overlapping;
			mMergeMultiple = mergeMultiple;
			mFilletEdge = filletEdge;
			mTrimClash = trimClash;
			mNoPartContact = noPartContact;
			mIncomplete = incomplete;
			mFlangeWebSize = flangeWebSize;
			mThicknessData = thicknessData;
			mMalformed = malformedParameters;
		}

		public IEnumerable<Assembly> ModifiedAssemblies
		{
			get { return mModifiedAssemblies; }
		}

		public void FixAssemblies(List<Assembly> assemblies)
		{
			mCommand = new WeldCommand(StruCadSystemStrings.WeldCaption, assemblies);
			foreach (Assembly assembly in assemblies.Where(a => a != null))
			{
				// Made before the fixes and completed after them only to learn whether this
				// assembly changed.
				WeldCommand change = new WeldCommand(string.Empty, new[] { assembly });
				FixAssembly(assembly);
				if (change.Complete())
					mModifiedAssemblies.Add(assembly);
			}
		}

		/// <summary>The fixes as a command (already done); null when nothing changed.</summary>
		public ICommand CreateCommand()
		{
			return mCommand != null && mCommand.Complete() ? mCommand : null;
		}

		private void FixAssembly(Assembly assembly)
		{
			AssemblyWelding welding = new AssemblyWelding(assembly);
			List<Weld> welds = assembly.Entities.OfType<Weld>().ToList();
			foreach (Weld weld in welds)
			{
				List<WeldPath> paths = Paths(weld).ToList();
				bool complete = weld.MainPart != null && weld.SecondaryPart != null && paths.Count > 0 && paths.All(p => p.Points.Count > 1);
				// Reads as (mIncomplete and incomplete) or (complete, mNoPartContact and a gap
				// over ContactGap); a removed weld gets no further fixes.
				if (mIncomplete && !complete || complete && mNoPartContact && WeldCalculator.Gap(weld.MainPart, weld.SecondaryPart) > ContactGap)
				{
					AssemblyWelding.RemoveWeld(assembly, weld);
					continue;
				}
				if (mClearWarnings)
				{
					weld.Status = Weld.WeldStatusEnum.OK;
					weld.ErrorCount = 0;
				}
				// Incomplete welds that were kept are otherwise left alone, since the size fixes
				// need both parts.
				if (!complete)
					continue;
				double thinnest = Math.Min(WeldCalculator.Thickness(weld.MainPart), WeldCalculator.Thickness(weld.SecondaryPart));
				foreach (WeldPath path in paths)
				{
					if (mMalformed)
					{
						if (path.Size <= 0)
							path.Size = SizeFor(thinnest, path.WeldType) ?? Math.Min(6.0, thinnest);
						if (path.GrooveAngle < 0 || path.GrooveAngle >= 180)
							path.GrooveAngle = 45;
						if (path.StitchLength < 0 || path.StitchPitch < path.StitchLength)
							path.StitchLength = path.StitchPitch = 0.0;
					}
					// Order matters: the size is first capped at the thinnest part, then the
					// fillet edge rule may lower it further.
					if (mFlangeWebSize && path.Size > thinnest)
						path.Size = thinnest;
					// A fillet along the edge of material 6 mm or thicker stops 2 mm short of its thickness.
					if (mFilletEdge && IsFillet(path) && thinnest >= 6 && path.Size > thinnest - 2)
						path.Size = thinnest - 2;
					if (mTrimClash)
						Trim(weld, path);
				}
				weld.UpdateBody();
			}

			// Read again because the first pass may have removed welds.
			welds = assembly.Entities.OfType<Weld>().ToList();
			for (int i = 0; i < welds.Count; i++)
			{
				for (int j = i + 1; j < welds.Count; j++)
				{
					// The Contains checks skip welds removed earlier in this pass.
					if (!assembly.Entities.Contains(welds[i]) || !assembly.Entities.Contains(welds[j]) || !SameParts(welds[i], welds[j]))
						continue;
					// Of an overlapping pair the later weld is removed and the earlier kept;
					// merging needs both sides to join, and absent sides on both welds count as
					// joined.
					if (mOverlapping && Paths(welds[i]).Any(a => Paths(welds[j]).Any(b => Overlap(a, b))))
						AssemblyWelding.RemoveWeld(assembly, welds[j]);
					else if (mMergeMultiple && Join(welds[i].AbovePath, welds[j].AbovePath) && Join(welds[i].BelowPath, welds[j].BelowPath))
					{
						// welds[i] now carries both lines, so its body is rebuilt before the other
						// weld is removed.
						welds[i].UpdateBody();
						AssemblyWelding.RemoveWeld(assembly, welds[j]);
					}
				}
			}

			if (mInsertMissing)
				InsertMissing(assembly, welding);
		}

		private static IEnumerable<WeldPath> Paths(Weld weld)
		{
			return new[] { weld.AbovePath, weld.BelowPath }.Where(p => p != null);
		}

		private static bool IsFillet(WeldPath path)
		{
			return path.WeldType == Weld.WeldTypeEnum.ContinuousFillet || path.WeldType == Weld.WeldTypeEnum.IntermittentFillet;
		}

		private static bool SameParts(Weld weld, Weld other)
		{
			return weld.MainPart == other.MainPart && weld.SecondaryPart == other.SecondaryPart
				|| weld.MainPart == other.SecondaryPart && weld.SecondaryPart == other.MainPart;
		}

		private static bool Overlap(WeldPath path, WeldPath other)
		{
			for (int i = 1; i < path.Points.Count; i++)
			{
				for (int j = 1; j < other.Points.Count; j++)
				{
					if (WeldCalculator.Overlap(path.Points[i - 1], path.Points[i], other.Points[j - 1], other.Points[j]))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds the second line to the end of the first when it continues it with the same size and
		/// type (both absent also joins); false leaves both unchanged.
		/// </summary>
		private static bool Join(WeldPath path, WeldPath next)
		{
			if (path == null || next == null)
				return path == next;
			if (path.WeldType != next.WeldType || Math.Abs(path.Size - next.Size) > WeldCalculator.TolerenceDefault
				|| path.Points.Count < 2 || next.Points.Count < 2)
				return false;
			// Example: a line ending at (100,0,0) and a next line (100,0,0), (200,0,0) give a line
			// ending at (200,0,0), the shared point kept once; the reverse case prepends next
			// without its last point.
			if (path.Points[path.Points.Count - 1].DistanceToPoint(next.Points[0]) < WeldCalculator.TolerenceDefault)
				path.Points.AddRange(next.Points.Skip(1));
			else if (next.Points[next.Points.Count - 1].DistanceToPoint(path.Points[0]) < WeldCalculator.TolerenceDefault)
				path.Points.InsertRange(0, next.Points.Take(next.Points.Count - 1));
			else
				return false;
			return true;
		}

		/// <summary>Cuts a straight weld line back to where both parts' boxes are.</summary>
		private static void Trim(Weld weld, WeldPath path)
		{
			// Only straight two-point lines are trimmed.
			if (path.Points.Count != 2)
				return;
			Box box = Intersection(weld.MainPart.WorldBoundingBox, weld.SecondaryPart.WorldBoundingBox, WeldCalculator.TolerenceDefault);
			if (box == null)
				return;
			StruWalkerModel model = weld.ParentModel ?? weld.MainPart.ParentModel;
			Matrix4 toModel = model != null ? WeldCalculator.Inverse(model.ModelTransform) : Matrix4.Identity;
			Vector3 start = WeldCalculator.ToWorld(weld, path.Points[0]), end = WeldCalculator.ToWorld(weld, path.Points[1]);
			// t0 and t1 are the fractions of the line kept; each axis narrows them to where the
			// line lies between the box's faces. Example: x from 0 to 100 against a box from 20 to
			// 80 gives t0 = 0.2 and t1 = 0.8.
			double t0 = 0, t1 = 1;
			for (int i = 0; i < 3; i++)
			{
				double d = end[i] - start[i];
				if (Math.Abs(d) < 1e-9)
				{
					// A line that does not change along this axis and lies outside the box's range
					// on it misses the box, so the line is left as it is.
					if (start[i] < box.MinPoint[i] || start[i] > box.MaxPoint[i])
						return;
					continue;
				}
				double a = (box.MinPoint[i] - start[i]) / d, b = (box.MaxPoint[i] - start[i]) / d;
				t0 = Math.Max(t0, Math.Min(a, b));
				t1 = Math.Min(t1, Math.Max(a, b));
			}
			// When the kept part is empty or almost so, the line is left unchanged rather than
			// collapsed.
			if (t1 - t0 < 1e-6)
				return;
			Vector3 direction = end - start;
			// The new ends are taken back from world coordinates with the inverse model transform.
			path.Points[0] = toModel * (start + direction * t0);
			path.Points[1] = toModel * (start + direction * t1);
		}

		private static Box Intersection(Box box1, Box box2, double grow)
		{
			if (!box1.IsDefined || !box2.IsDefined)
				return null;
			Vector3 min = new Vector3(), max = new Vector3();
			for (int i = 0; i < 3; i++)
			{
				// The common range on each axis, widened by grow on both sides: x ranges 0 to 100
				// and 98 to 200 with grow 3 give 95 to 103; no common range on any axis, or an
				// undefined box, gives null.
				min[i] = Math.Max(box1.MinPoint[i], box2.MinPoint[i]) - grow;
				max[i] = Math.Min(box1.MaxPoint[i], box2.MaxPoint[i]) + grow;
				if (min[i] > max[i])
					return null;
			}
			return new Box(min, max);
		}

		/// <summary>The size the thickness table gives for material of the thickness (From exclusive, To inclusive).</summary>
		private Length? SizeFor(double thickness, Weld.WeldTypeEnum type)
		{
			if (mThicknessData == null)
				return null;
			foreach (DataRow row in mThicknessData.Rows)
			{
				// The first matching row wins. Example: a row from 6 to 12 covers a thickness of
				// 12 but not 6.
				if (WeldCalculator.Millimetres(row["FromThickness"]) < thickness && thickness <= WeldCalculator.Millimetres(row["ToThickness"])
					&& (Weld.WeldTypeEnum)row["Type"] == type)
					return (Length)WeldCalculator.Millimetres(row["SetSize"]);
			}
			return null;
		}

		/// <summary>
		/// Welds each part that is welded to nothing to the part it touches (the main part first),
		/// along the longest side of the space where their boxes meet.
		/// </summary>
		private void InsertMissing(Assembly assembly, AssemblyWelding welding)
		{
			List<Entity> parts = welding.GetAssemblyParts(assembly);
			Entity main = welding.GetMainPart(assembly);
			List<Weld> welds = assembly.Entities.OfType<Weld>().ToList();
			// The filter runs lazily against welds, which grows below, so a part already welded as
			// an earlier part's partner is skipped.
			foreach (Entity part in parts.Where(p => p != main && !welds.Any(w => w.MainPart == p || w.SecondaryPart == p)))
			{
				// The main part is tried first, then the others in list order; the first within
				// ContactGap becomes the partner, and a part with none stays unwelded.
				Entity other = new[] { main }.Concat(parts.Where(p => p != main && p != part))
					.FirstOrDefault(p => p != null && WeldCalculator.Gap(p, part) <= ContactGap);
				Box box = other == null ? null : Intersection(other.WorldBoundingBox, part.WorldBoundingBox, ContactGap);
				if (box == null)
					continue;
				Vector3 size = box.Size, centre = box.Centre, axis = Vector3.XAxis;
				// The box's longest side; on equal sides Y is preferred to X, and Z to X.
				if (size.Y >= size.X && size.Y >= size.Z)
					axis = Vector3.YAxis;
				else if (size.Z >= size.X && size.Z >= size.Y)
					axis = Vector3.ZAxis;
				// ContactGap comes off each end, the amount Intersection grew the box by.
				double half = (size % axis) / 2 - ContactGap;
				double thinnest = Math.Min(WeldCalculator.Thickness(other), WeldCalculator.Thickness(part));
				WeldInputData data = new WeldInputData();
				// The table size for the thinnest part, else the default size capped at that
				// thickness.
				data.Size = SizeFor(thinnest, data.WeldType) ?? Math.Min(data.Size, thinnest);
				// The partner becomes the new weld's main part and the unwelded part its
				// secondary; the line runs through the box centre along the chosen axis.
				Weld weld = Weld.CreateWeld(assembly.ParentModel ?? part.ParentModel, other, part, new CoordinateSystem(), data,
					new[] { centre - axis * half, centre + axis * half }, false);
				AssemblyWelding.AddWeld(assembly, weld);
				welds.Add(weld);
			}
		}
	}
}
