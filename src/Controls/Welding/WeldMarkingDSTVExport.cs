using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using TALLENEX.Applications.StruWalker.Controls.Profiles;
using TALLENEX.Applications.StruWalker.Controls.WeldMarking;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// Writes the NC file (DSTV) of an assembly's main part with marks for its welds (scribed
	/// lines and size texts) and for where its secondary parts go (layout marks). The part's NC file
	/// kept in the model is used when there is one, else a header is made from the part's data.
	/// </summary>
	public class WeldMarkingDSTVExport
	{
		/// <summary>The tolerances of the marking settings (mm).</summary>
		public class MarkingPropertiesData
		{
			public double MinimumDistanceToEdge { get; set; }
			public double MinimumDistanceToHole { get; set; }
			public double MinimumTextHeight { get; set; }
			public double PreferredTextHeight { get; set; }
			public double ToolDiameter { get; set; }
			public double ToolSafetyMargin { get; set; }
		}

		private readonly StringBuilder mLog = new StringBuilder();
		private Entity mMainPart;
		private Matrix4 mToPart;
		private Box mPartBox;
		private int mLengthAxis, mHeightAxis, mWidthAxis;

		public WeldMarkingDSTVExport()
		{
			StruWalkerSettings settings = StruWalkerSettings.Default;
			MarkingProperties = new MarkingPropertiesData
			{
				MinimumDistanceToEdge = settings.MinimumEdgeDistance,
				MinimumDistanceToHole = settings.MinimumHoleDistance,
				MinimumTextHeight = settings.MinimumTextHeight,
				PreferredTextHeight = settings.PreferredTextHeight,
				ToolDiameter = settings.ToolDiameter,
				ToolSafetyMargin = settings.ToolSafetyMargin
			};
			ExcludeFiltersEnabled = settings.ExcludeWelds;
			ExcludeWeldTypes = settings.ExcludeWeldFilterType;
			ExcludeWeldSizes = new Dictionary<Weld.WeldTypeEnum, double>();
			if (settings.ExcludedWeldSizeList != null)
			{
				// Entries are Type_Size[_IncludedInLayout]; filtering by type alone excludes every size (-1).
				foreach (string entry in settings.ExcludedWeldSizeList)
				{
					string[] fields = entry.Split('_');
					Weld.WeldTypeEnum type;
					double size;
					if (fields.Length > 1 && Enum.TryParse(fields[0], out type) && double.TryParse(fields[1], NumberStyles.Any, CultureInfo.InvariantCulture, out size))
						ExcludeWeldSizes[type] = ExcludeWeldTypes == ExcludeFilterType.Type ? -1 : size;
				}
			}
			ResultsLog = string.Empty;
		}

		public MarkingPropertiesData MarkingProperties { get; private set; }
		public bool ExcludeFiltersEnabled { get; private set; }
		public ExcludeFilterType ExcludeWeldTypes { get; private set; }
		/// <summary>The weld types left out, with the size left out (-1: every size).</summary>
		public Dictionary<Weld.WeldTypeEnum, double> ExcludeWeldSizes { get; private set; }

		/// <summary>What the last export did, a line per mark.</summary>
		public string ResultsLog { get; private set; }
		/// <summary>The welds of the last export that could not be marked.</summary>
		public int NumFailedWelds { get; private set; }
		/// <summary>Whether the model held no NC file for the main part (a header was made).</summary>
		public bool CamFilenameNullOrEmpty { get; private set; }
		public bool HasBendsInMainPartDstv { get; private set; }
		public bool HasBendsInSecondaryPartDstv { get; private set; }

		public void ExportWeldAndLayoutMarking(UnitsOfMeasurement units, int imperialPrecision, Assembly assembly, string fileName)
		{
			Export(units, imperialPrecision, assembly, fileName, true);
		}

		/// <summary>Writes the main part's NC file with layout marks, and weld marks when asked.</summary>
		internal void Export(UnitsOfMeasurement units, int imperialPrecision, Assembly assembly, string fileName, bool weldMarks)
		{
			mLog.Length = 0;
			NumFailedWelds = 0;
			AssemblyWelding welding = new AssemblyWelding(assembly);
			mMainPart = welding.GetMainPart(assembly);
			if (mMainPart == null)
			{
				mLog.AppendLine("No parts to mark.");
				ResultsLog = mLog.ToString();
				return;
			}
			SetPartFrame();

			StruWalkerSettings settings = StruWalkerSettings.Default;
			StringBuilder scribe = new StringBuilder(), text = new StringBuilder(), layoutScribe = new StringBuilder(), layoutText = new StringBuilder();
			List<Weld> welds = assembly.Entities.OfType<Weld>().Where(w => w.MainPart == mMainPart || w.SecondaryPart == mMainPart).ToList();
			if (weldMarks)
			{
				foreach (Weld weld in welds.Where(w => !Excluded(w, settings.ExcludeAllSiteOrShopWelds)))
				{
					WeldPath path = weld.AbovePath ?? weld.BelowPath;
					List<Vector3> points = path.Points.Select(p => WeldCalculator.ToWorld(weld, p)).ToList();
					if (!AddLine(scribe, points))
					{
						NumFailedWelds++;
						mLog.AppendLine("Weld between " + welding.GetPartMark(weld.MainPart) + " and " + welding.GetPartMark(weld.SecondaryPart) + ": not on the main part");
						continue;
					}
					string size = (weld.Standard == Weld.WeldStandard.ISO ? "a" : string.Empty) + Mark(path.Size, units, imperialPrecision, settings)
						+ (settings.RootOpeningInWeldMark ? " (" + Mark(weld.RootOpening, units, imperialPrecision, settings) + ")" : string.Empty);
					AddText(text, (points[0] + points[points.Count - 1]) / 2, size);
					mLog.AppendLine("Weld between " + welding.GetPartMark(weld.MainPart) + " and " + welding.GetPartMark(weld.SecondaryPart) + ": marked " + size);
				}
			}

			// Layout marks: the outline of where each welded secondary part meets the main part.
			foreach (Entity part in welds.Select(w => w.MainPart == mMainPart ? w.SecondaryPart : w.MainPart).Where(p => p != null).Distinct())
			{
				Box meet = Meet(mMainPart.WorldBoundingBox, part.WorldBoundingBox);
				if (meet == null)
					continue;
				// The contact face lies across the meet box's thinnest side (corners 0-3 are its bottom face).
				Vector3[] c = meet.GetCorners();
				int[] face = new[] { new[] { 0, 3, 7, 4 }, new[] { 0, 1, 5, 4 }, new[] { 0, 1, 2, 3 } }[Enumerable.Range(0, 3).OrderBy(axis => meet.Size[axis]).First()];
				if (AddLine(layoutScribe, face.Concat(new[] { face[0] }).Select(corner => c[corner]).ToList()) && settings.Numbers == Numbers.PartMarks)
					AddText(layoutText, meet.Centre, welding.GetPartMark(part) ?? part.Name);
			}

			string marks = Block(settings.WeldScribeMarkBlock.ToString(), scribe) + Block(settings.WeldTextMarkBlock.ToString(), text)
				+ Block(settings.LayoutScribeMarkBlock.ToString(), layoutScribe) + Block(settings.LayoutTextMarkBlock.ToString(), layoutText);

			string nc = FindCamFile(mMainPart.ParentModel, welding.GetPartMark(mMainPart));
			CamFilenameNullOrEmpty = nc == null;
			HasBendsInMainPartDstv = nc != null && HasBends(nc);
			HasBendsInSecondaryPartDstv = welding.GetAssemblyParts(assembly).Where(p => p != mMainPart)
				.Select(p => FindCamFile(p.ParentModel, welding.GetPartMark(p))).Any(f => f != null && HasBends(f));
			if (nc == null)
				nc = Header(welding, assembly) + "EN" + Environment.NewLine;
			int end = nc.LastIndexOf("EN", StringComparison.Ordinal);
			File.WriteAllText(fileName, nc.Substring(0, end) + marks + nc.Substring(end));
			ResultsLog = mLog.ToString();
		}

		/// <summary>A length of a weld mark: metric with the decimals the marking options give, imperial in fractions.</summary>
		private static string Mark(Length length, UnitsOfMeasurement units, int imperialPrecision, StruWalkerSettings settings)
		{
			return units == UnitsOfMeasurement.Imperial ? length.ToString(units, imperialPrecision)
				: length.Millimeters.ToString("F" + settings.NumberOfDecimalPlacesInWeldMark, CultureInfo.InvariantCulture);
		}

		private static string Block(string name, StringBuilder lines)
		{
			return lines.Length > 0 ? name + Environment.NewLine + lines : string.Empty;
		}

		private bool Excluded(Weld weld, ExcludeAll excludeAll)
		{
			WeldPath path = weld.AbovePath ?? weld.BelowPath;
			if (path == null || path.Points.Count < 2 || excludeAll == ExcludeAll.ShopWelds && weld.ShopWeld || excludeAll == ExcludeAll.SiteWelds && !weld.ShopWeld)
				return true;
			double size;
			return ExcludeFiltersEnabled && ExcludeWeldSizes.TryGetValue(path.WeldType, out size) && (size < 0 || Math.Abs(size - path.Size) < 0.01);
		}

		/// <summary>The main part's own axes: the longest side is the length, the next the profile height.</summary>
		private void SetPartFrame()
		{
			mToPart = WeldCalculator.Inverse(mMainPart.WorldTransform);
			mPartBox = mMainPart.BoundingBox;
			Vector3 size = mPartBox.Size;
			int[] axes = { 0, 1, 2 };
			Array.Sort(axes, (a, b) => Math.Abs(size[b]).CompareTo(Math.Abs(size[a])));
			mLengthAxis = axes[0];
			mHeightAxis = axes[1];
			mWidthAxis = axes[2];
		}

		/// <summary>
		/// Writes a polyline on the face of the main part nearest to it: DSTV face letter and the x
		/// (along the part) and y (across the face) of each point. False when a point is off the part.
		/// </summary>
		private bool AddLine(StringBuilder block, List<Vector3> worldPoints)
		{
			List<string> lines = new List<string>();
			foreach (Vector3 world in worldPoints)
			{
				string line = FacePoint(world);
				if (line == null)
					return false;
				lines.Add(line);
			}
			foreach (string line in lines)
				block.AppendLine(line);
			return true;
		}

		private void AddText(StringBuilder block, Vector3 world, string text)
		{
			string point = FacePoint(world);
			if (point != null)
				block.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}  0.00r {1,5:0} {2}", point, MarkingProperties.PreferredTextHeight, text));
		}

		private string FacePoint(Vector3 world)
		{
			Vector3 p = mToPart * world;
			Box box = new Box(mPartBox);
			box.Inflate(WeldCalculator.TolerenceDefault + 10);
			if (!box.Contains(p))
				return null;
			Vector3 min = mPartBox.MinPoint, max = mPartBox.MaxPoint;
			double[] distances = { max[mHeightAxis] - p[mHeightAxis], p[mHeightAxis] - min[mHeightAxis], p[mWidthAxis] - min[mWidthAxis], max[mWidthAxis] - p[mWidthAxis] };
			string[] faces = { "o", "u", "v", "h" };
			int face = Array.IndexOf(distances, distances.Min());
			double x = p[mLengthAxis] - min[mLengthAxis];
			double y = face < 2 ? p[mWidthAxis] - min[mWidthAxis] : p[mHeightAxis] - min[mHeightAxis];
			return string.Format(CultureInfo.InvariantCulture, "  {0} {1,10:0.00} {2,10:0.00}", faces[face], x, y);
		}

		private static Box Meet(Box box1, Box box2)
		{
			if (!box1.IsDefined || !box2.IsDefined)
				return null;
			Vector3 min = new Vector3(), max = new Vector3();
			for (int i = 0; i < 3; i++)
			{
				min[i] = Math.Max(box1.MinPoint[i], box2.MinPoint[i]);
				max[i] = Math.Min(box1.MaxPoint[i], box2.MaxPoint[i]);
				if (min[i] > max[i] + 1)
					return null;
			}
			return new Box(min, max);
		}

		/// <summary>The text of the part's NC file kept in the model (keyed by file name), or null.</summary>
		private static string FindCamFile(StruWalkerModel model, string mark)
		{
			if (model == null || model.CamFileContainer == null || string.IsNullOrEmpty(mark))
				return null;
			foreach (KeyValuePair<string, CamFile> file in model.CamFileContainer.CamFiles)
			{
				if (string.Equals(Path.GetFileNameWithoutExtension(file.Key), mark, StringComparison.OrdinalIgnoreCase) && file.Value.Data != null)
				{
					string text = Encoding.Default.GetString(file.Value.Data);
					if (text.Contains("EN"))
						return text;
				}
			}
			return null;
		}

		private static bool HasBends(string nc)
		{
			return nc.Split('\n').Any(line => line.TrimEnd().Equals("KA", StringComparison.Ordinal));
		}

		/// <summary>The DSTV header (ST block) made from the main part's data.</summary>
		private string Header(AssemblyWelding welding, Assembly assembly)
		{
			Profile profile = Profile.GetEntityProfile(mMainPart);
			Vector3 size = mPartBox.Size;
			StringBuilder header = new StringBuilder();
			header.AppendLine("ST");
			header.AppendLine("** Weld marking of assembly " + welding.AssemblyMark);
			foreach (string field in new[] { "-", "-", "1", welding.GetPartMark(mMainPart) ?? mMainPart.Name, "-", "1",
				string.IsNullOrEmpty(profile.Name) ? "-" : profile.Name, profile.Shape.ToString() })
				header.AppendLine("  " + field);
			foreach (double value in new[] { Math.Abs(size[mLengthAxis]), Math.Abs(size[mHeightAxis]), Math.Abs(size[mWidthAxis]) })
				header.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0,10:0.00}", value));
			return header.ToString();
		}
	}
}
