using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Geometry;

namespace TALLENEX.Applications.StruWalker.Controls.Cell_Beam
{
    /// <summary>
    /// A cellular (WESTOK) beam. Its main part's profile names the web openings: "D" and the cell
    /// diameter, "S" and the spacing between cell centres, in mm. The cells are spread evenly along
    /// the part, centred on its length and on its depth.
    /// </summary>
    public class CellBeam
    {
        public class CellProperties
        {
            public double Diameter { get; set; }
            public double Spacing { get; set; }
            /// <summary>Distances of the cell centres from the start of the part.</summary>
            public List<double> Centres { get; } = new List<double>();
        }

        public class BeamProperties
        {
            public string Profile { get; set; }
            public double Length { get; set; }
            public double Depth { get; set; }
        }

        private readonly Entity mMainPart;
        private CellProperties mCells;

        public CellBeam(Assembly assembly)
            : this(new AssemblyWelding(assembly).GetMainPart(assembly))
        {
        }

        public CellBeam(Entity mainPart)
        {
            mMainPart = mainPart;
        }

        public void Extractor(out CellProperties cellProperties, out BeamProperties beamProperties)
        {
            mMainPart.GetAttribute("Profile", out string profile);
            Vector3 size = mMainPart.BoundingBox.Size;
            double[] extents = { size.X, size.Y, size.Z };
            Array.Sort(extents);
            beamProperties = new BeamProperties { Profile = profile, Length = extents[2], Depth = extents[1] };
            cellProperties = new CellProperties { Diameter = ReadSize(profile, 'D'), Spacing = ReadSize(profile, 'S') };
            if (cellProperties.Diameter > 0 && cellProperties.Spacing > 0 && beamProperties.Length > cellProperties.Diameter)
            {
                int count = (int)Math.Floor((beamProperties.Length - cellProperties.Diameter) / cellProperties.Spacing) + 1;
                double first = (beamProperties.Length - (count - 1) * cellProperties.Spacing) / 2;
                for (int cell = 0; cell < count; cell++)
                    cellProperties.Centres.Add(first + cell * cellProperties.Spacing);
            }
            mCells = cellProperties;
        }

        /// <summary>Records the cells on the main part and marks it as checked.</summary>
        public void SetBimReviewAttributes()
        {
            mMainPart.SetAttribute("Cell Diameter", mCells.Diameter);
            mMainPart.SetAttribute("Cell Spacing", mCells.Spacing);
            mMainPart.SetAttribute("Number Of Cells", mCells.Centres.Count);
            mMainPart.SetAttribute("Westok Beam Valid", mCells.Centres.Count > 0);
        }

        /// <summary>
        /// Puts the cells into the main part's NC file kept in the model as one block of web holes
        /// (BO), in place of any such block written before.
        /// </summary>
        public void TidyUpMainDstvFile(CellProperties cellProperties, BeamProperties beamProperties)
        {
            StruWalkerModel model = mMainPart.ParentModel;
            if (!mMainPart.GetAttribute("Mark", out string mark) || model.CamFileContainer == null || cellProperties.Centres.Count == 0)
                return;
            CamFile file = model.CamFileContainer.CamFiles
                .Where(pair => string.Equals(Path.GetFileNameWithoutExtension(pair.Key), mark, StringComparison.OrdinalIgnoreCase))
                .Select(pair => pair.Value).FirstOrDefault(camFile => camFile.Data != null);
            if (file == null)
                return;

            List<string> lines = Encoding.Default.GetString(file.Data).Replace("\r", string.Empty).Split('\n').ToList();
            int cellBlock = lines.IndexOf("** Cells");
            if (cellBlock >= 0)
            {
                int end = lines.FindIndex(cellBlock + 2, line => line.Length > 0 && !line.StartsWith(" "));
                lines.RemoveRange(cellBlock, (end < 0 ? lines.Count : end) - cellBlock);
            }
            int insertAt = lines.FindLastIndex(line => line.Trim() == "EN");
            if (insertAt < 0)
                return;
            List<string> block = new List<string> { "** Cells", "BO" };
            block.AddRange(cellProperties.Centres.Select(centre => string.Format(CultureInfo.InvariantCulture,
                "  v {0,10:0.00}s {1,10:0.00} {2,8:0.00}", centre, beamProperties.Depth / 2, cellProperties.Diameter)));
            lines.InsertRange(insertAt, block);
            file.Data = Encoding.Default.GetBytes(string.Join("\r\n", lines));
        }

        /// <summary>The number after the letter in a profile such as "WESTOK 610x229 D450 S630", or 0.</summary>
        private static double ReadSize(string profile, char letter)
        {
            Match match = Regex.Match(profile ?? string.Empty, @"\b" + letter + @"\s*=?\s*(\d+(\.\d+)?)", RegexOptions.IgnoreCase);
            return match.Success ? double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
        }
    }
}
