/*
 * Saves and loads a whole document as one XML tree: document settings as root attributes, one
 * Model element per model, then the sectioning boxes and the document's lists. Inside a model,
 * every cross-reference is an index into one of the model's own lists. These are parent assembly,
 * parent entity, material, weld parts and Gantt task parts. So ReadModel first creates all items
 * in file order and only then resolves the indices. Lists that have their own binary form are
 * wrapped by WriteBinary into base64 text and unpacked by ReadBinary, so each reader must consume
 * its stream in the order its writer filled it. Numbers are written with the invariant culture and
 * round-trip format, so they parse back unchanged on any machine.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;
using ScheduleDay = Infragistics.Win.UltraWinSchedule.DayOfWeek;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.Measurements;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;

namespace TALLENEX.Applications.StruWalker.Controls.IO
{
	/// <summary>
	/// What is saved with a document besides the document itself.
	/// </summary>
	public class AdditionalSerialisedData
	{
		/// <summary>
		/// When Write is given a camera, it stores the camera's setup and its camera path.
		/// </summary>
		public Camera Camera { get; set; }
	}

	/// <summary>
	/// Reads and writes the .bswx file: an XML document of the document's models (entities
	/// with their boxes, display and attributes; assemblies; stored drawings and CAM files) and
	/// the document's lists. Lists with a binary form of their own are kept as base64.
	/// </summary>
	public static class BswxFile
	{
		/// <summary>
		/// Used for every number written and parsed, so the decimal separator doesn't depend on the
		/// user's locale.
		/// </summary>
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		#region Writing

		public static void Write(StruWalkerDocument document, string fileName, AdditionalSerialisedData additionalData)
		{
			// Document-wide settings become root attributes. Colours are stored as ARGB integers,
			// which Read turns back with Color.FromArgb.
			XElement root = new XElement("StruWalkerDocument",
				new XAttribute("FileVersion", document.DocumentFileVersion),
				new XAttribute("Units", document.Units),
				new XAttribute("ImperialPrecision", document.ImperialPrecision),
				new XAttribute("UnitsOfArea", document.UnitsOfArea),
				new XAttribute("UnitsOfVolume", document.UnitsOfVolume),
				new XAttribute("UnitsOfMass", document.UnitsOfMass),
				new XAttribute("HighlightColor", document.HighlightColor.ToArgb()),
				new XAttribute("SectioningInverted", document.SectioningInverted),
				new XAttribute("HideMeasurements", document.HideMeasurements),
				new XAttribute("GroundElevation", document.GroundPlane.Elevation),
				new XAttribute("DisplayTerrain", document.DisplayTerrain),
				new XAttribute("TerrainElevation", document.TerrainElevation));
			// The attribute is left out when the layout is null, and reading the missing attribute
			// gives null again.
			if (document.LastLoadedGridLayout != null)
				root.Add(new XAttribute("LastLoadedGridLayout", document.LastLoadedGridLayout));

			// Models are written in document order, and Read adds them back in the same order.
			foreach (StruWalkerModel model in document.Models)
				root.Add(WriteModel(model));

			// A box that isn't defined leaves no element, so Read keeps the new document's own
			// sectioning box.
			if (document.SectioningBox.IsDefined)
				root.Add(WriteBox("SectioningBox", document.SectioningBox));
			root.Add(new XElement("SectioningBoxes", document.SectioningBoxes.Select(box => WriteBox("Box", box))));
			// Each binary list starts with its item count, which Read counts down to know how many
			// items to deserialize. Clash jobs and view points are also given the file version.
			root.Add(WriteBinary("ClashJobs", writer =>
			{
				writer.Write(document.ClashJobs.Count);
				document.ClashJobs.ForEach(job => job.Serialize(writer, document.DocumentFileVersion));
			}));
			root.Add(WriteBinary("ClashSelectionSets", writer =>
			{
				writer.Write(document.ClashSelectionSets.Count);
				document.ClashSelectionSets.ForEach(set => set.Serialize(writer));
			}));
			root.Add(WriteBinary("ViewPoints", writer =>
			{
				writer.Write(document.ViewPoints.Count);
				document.ViewPoints.ForEach(viewPoint => viewPoint.Serialize(writer, document.DocumentFileVersion));
			}));
			root.Add(new XElement("MarkUps", document.MarkUps.Select(WriteMarkUp)));
			root.Add(new XElement("Annotations", document.Annotations.Select(WriteAnnotation)));
			// Measurement groups are gathered from all models, and Distinct removes repeats, so a
			// group held by several models is written once.
			root.Add(WriteBinary("Measurements", writer => BinaryParts.WriteObject(writer, document.Models.SelectMany(m => m.MeasurementGroups).Distinct().ToArray())));
			root.Add(WriteBinary("ClipPlanes", writer => BinaryParts.WriteObject(writer, document.ClipPlanes.ToArray())));
			// The logo element is written only when there is an image, and Read looks for it only
			// when the element exists.
			if (document.Logo != null && document.Logo.Image != null)
			{
				root.Add(WriteBinary("Logo", writer =>
				{
					writer.Write(document.Logo.Filename ?? string.Empty);
					BinaryParts.WriteImage(writer, document.Logo.Image);
				}));
			}
			// Camera setup and camera path go into separate elements, so each can be read back on
			// its own.
			if (additionalData != null && additionalData.Camera != null)
				root.Add(WriteBinary("Camera", writer => BinaryParts.WriteObject(writer, additionalData.Camera.CameraSetup)));
			if (additionalData != null && additionalData.Camera != null)
				root.Add(WriteCameraPath(additionalData.Camera.CameraPath));

			new XDocument(root).Save(fileName);
		}

		/// <summary>
		/// Every reference inside the model element is an index into the model's assemblies,
		/// materials or entities. Those lists must therefore be written and read back in the same
		/// order for the indices to match.
		/// </summary>
		public static XElement WriteModel(StruWalkerModel model)
		{
			XElement element = new XElement("Model",
				new XAttribute("Identifier", model.Identifier),
				new XAttribute("Name", model.Name ?? string.Empty),
				new XAttribute("Source", model.Source),
				new XAttribute("Visible", model.Visible),
				new XAttribute("DataValidityUncertain", model.DataValidityUncertain),
				new XAttribute("Transform", WriteMatrix(model.ModelTransform)));
			element.Add(WriteGrid(model.Grid));

			foreach (AttributeDefinition definition in model.AttributeDefinitions)
			{
				element.Add(new XElement("AttributeDefinition",
					new XAttribute("Key", definition.Key),
					new XAttribute("Name", definition.Name ?? definition.Key),
					new XAttribute("Type", definition.DataType == null ? string.Empty : definition.DataType.AssemblyQualifiedName),
					new XAttribute("PropagateToChildren", definition.PropagateToChildren),
					new XAttribute("VisibleInToolTip", definition.VisibleInToolTip)));
			}

			// The weld standard is stored as its number. ReadModel sets it only when this
			// attribute is present.
			element.Add(new XAttribute("WeldStandard", (int)model.WeldStandard));
			foreach (Assembly assembly in model.Assemblies)
			{
				XElement assemblyElement = new XElement("Assembly",
					new XAttribute("Id", assembly.InstanceID),
					new XAttribute("Parent", model.Assemblies.IndexOf(assembly.ParentAssembly)));
				WriteAttributes(assemblyElement, assembly);
				element.Add(assemblyElement);
			}

			foreach (Material material in model.Materials)
			{
				XElement materialElement = new XElement("Material",
					new XAttribute("Name", material.MaterialName ?? string.Empty),
					new XAttribute("BlendTextureWithColor", material.BlendTextureWithColor));
				if (material.Texture != null)
					materialElement.Add(new XAttribute("Texture", material.Texture.Filename ?? string.Empty));
				element.Add(materialElement);
			}

			foreach (Entity entity in model.Entities)
			{
				XElement entityElement = new XElement("Entity",
					new XAttribute("Id", entity.InstanceID),
					new XAttribute("Type", entity.Type),
					new XAttribute("Assembly", model.Assemblies.IndexOf(entity.ParentAssembly)),
					new XAttribute("Parent", model.Entities.IndexOf(entity.ParentEntity)),
					new XAttribute("Transform", WriteMatrix(entity.EntityTransform)),
					new XAttribute("Color", entity.DisplayColor.ToArgb()),
					new XAttribute("EdgeColor", entity.EdgeDisplayColor.ToArgb()),
					new XAttribute("Transparency", entity.Transparency),
					new XAttribute("EdgeTransparency", entity.EdgeTransparency),
					new XAttribute("Flags", (int)entity.DisplayFlags),
					new XAttribute("Selected", entity.Selected),
					new XAttribute("Material", model.Materials.IndexOf(entity.Material)));
				// Name is left out when null, and reading the missing attribute gives null again.
				if (entity.Name != null)
					entityElement.Add(new XAttribute("Name", entity.Name));
				WriteAttributes(entityElement, entity);
				XElement bodyElement = new XElement("Body",
					new XAttribute("Min", WriteVector(entity.Body.MinPoint)),
					new XAttribute("Max", WriteVector(entity.Body.MaxPoint)));
				WriteAttributes(bodyElement, entity.Body);
				entityElement.Add(bodyElement);
				// Only welds get a Weld child, and ReadModel uses its presence to create a Weld
				// rather than a plain Entity.
				if (entity is Welding.Weld)
					entityElement.Add(WriteWeld((Welding.Weld)entity, model));
				element.Add(entityElement);
			}

			foreach (KeyValuePair<string, DrawingFile> drawing in model.DrawingsContainer.DrawingFiles)
			{
				element.Add(new XElement("Drawing",
					new XAttribute("Key", drawing.Key),
					new XAttribute("Path", drawing.Value.RelativePath ?? string.Empty),
					new XAttribute("Dependencies", string.Join("|", drawing.Value.Dependencies.Select(d => d.RelativePath))),
					Convert.ToBase64String(drawing.Value.Data ?? new byte[0])));
			}
			foreach (KeyValuePair<string, CamFile> camFile in model.CamFileContainer.CamFiles)
			{
				element.Add(new XElement("CamFile",
					new XAttribute("Key", camFile.Key),
					new XAttribute("Path", camFile.Value.RelativePath ?? string.Empty),
					Convert.ToBase64String(camFile.Value.Data ?? new byte[0])));
			}
			foreach (Vector3 point in model.CentresOfGravity)
				element.Add(new XElement("CentreOfGravity", new XAttribute("Point", WriteVector(point))));
			foreach (GanttChartDocument chart in model.GanttCharts.Values)
				element.Add(WriteGanttChart(chart, model));
			return element;
		}

		#region Welds

		/// <summary>
		/// A weld's parts (by their place in the model), specification and weld lines. The standard is
		/// kept as its number, as two of its names are aliases.
		/// </summary>
		private static XElement WriteWeld(Welding.Weld weld, StruWalkerModel model)
		{
			return new XElement("Weld",
				new XAttribute("MainPart", model.Entities.IndexOf(weld.MainPart)),
				new XAttribute("SecondaryPart", model.Entities.IndexOf(weld.SecondaryPart)),
				new XAttribute("Standard", (int)weld.Standard),
				new XAttribute("Status", weld.Status),
				new XAttribute("ErrorCount", weld.ErrorCount),
				new XAttribute("Finish", weld.Finish),
				new XAttribute("ElectrodeClassification", weld.ElectrodeClassification),
				new XAttribute("NDTInspection", weld.NDTInspection),
				new XAttribute("ReferenceText", weld.ReferenceText ?? string.Empty),
				new XAttribute("RootFace", ((double)weld.RootFace).ToString("R", Invariant)),
				new XAttribute("RootOpening", ((double)weld.RootOpening).ToString("R", Invariant)),
				new XAttribute("ShopWeld", weld.ShopWeld),
				WriteWeldPath("AbovePath", weld.AbovePath),
				WriteWeldPath("BelowPath", weld.BelowPath));
		}

		private static XElement WriteWeldPath(string name, Welding.WeldPath path)
		{
			// A missing path leaves no element, because XElement ignores null content.
			// ReadWeldPath then returns null for it.
			if (path == null)
				return null;
			return new XElement(name,
				new XAttribute("WeldType", path.WeldType),
				new XAttribute("Contour", path.Contour),
				new XAttribute("Size", ((double)path.Size).ToString("R", Invariant)),
				new XAttribute("EffectiveThroat", ((double)path.EffectiveThroat).ToString("R", Invariant)),
				new XAttribute("StitchLength", ((double)path.StitchLength).ToString("R", Invariant)),
				new XAttribute("StitchPitch", ((double)path.StitchPitch).ToString("R", Invariant)),
				new XAttribute("GrooveAngle", path.GrooveAngle.ToString("R", Invariant)),
				path.Points.Select(point => new XElement("Point", WriteVector(point))));
		}

		/// <summary>
		/// This runs only after all the model's entities have been added, so the part indices can
		/// be looked up in model.Entities. An index of -1 leaves that part null.
		/// </summary>
		private static void ReadWeld(XElement element, Welding.Weld weld, StruWalkerModel model)
		{
			int main = (int)element.Attribute("MainPart"), secondary = (int)element.Attribute("SecondaryPart");
			weld.MainPart = main >= 0 ? model.Entities[main] : null;
			weld.SecondaryPart = secondary >= 0 ? model.Entities[secondary] : null;
			// The standard is cast from its stored number rather than parsed by name, as WriteWeld
			// stores it.
			weld.Standard = (Welding.Weld.WeldStandard)(int)element.Attribute("Standard");
			weld.Status = ParseEnum<Welding.Weld.WeldStatusEnum>(element, "Status");
			weld.ErrorCount = (int)element.Attribute("ErrorCount");
			weld.Finish = ParseEnum<Welding.Weld.WeldFinishEnum>(element, "Finish");
			weld.ElectrodeClassification = ParseEnum<Welding.Weld.WeldElectrodeClassificationEnum>(element, "ElectrodeClassification");
			weld.NDTInspection = ParseEnum<Welding.Weld.WeldNDTInspectionEnum>(element, "NDTInspection");
			weld.ReferenceText = (string)element.Attribute("ReferenceText");
			weld.RootFace = ReadDouble(element, "RootFace");
			weld.RootOpening = ReadDouble(element, "RootOpening");
			weld.ShopWeld = (bool)element.Attribute("ShopWeld");
			weld.AbovePath = ReadWeldPath(element.Element("AbovePath"));
			weld.BelowPath = ReadWeldPath(element.Element("BelowPath"));
		}

		private static Welding.WeldPath ReadWeldPath(XElement element)
		{
			if (element == null)
				return null;
			Welding.WeldPath path = new Welding.WeldPath
			{
				WeldType = ParseEnum<Welding.Weld.WeldTypeEnum>(element, "WeldType"),
				Contour = ParseEnum<Welding.Weld.WeldContourEnum>(element, "Contour"),
				Size = ReadDouble(element, "Size"),
				EffectiveThroat = ReadDouble(element, "EffectiveThroat"),
				StitchLength = ReadDouble(element, "StitchLength"),
				StitchPitch = ReadDouble(element, "StitchPitch"),
				GrooveAngle = ReadDouble(element, "GrooveAngle")
			};
			// Points are appended in file order, keeping the order of the weld line.
			path.Points.AddRange(element.Elements("Point").Select(point => ReadVector(point.Value)));
			return path;
		}

		/// <summary>
		/// A missing attribute makes double.Parse throw, because it receives null.
		/// </summary>
		private static double ReadDouble(XElement element, string name)
		{
			return double.Parse((string)element.Attribute(name), Invariant);
		}

		#endregion

		/// <summary>The model's grid: its lines and its named levels.</summary>
		private static XElement WriteGrid(Grid grid)
		{
			// Levels are a name-to-elevation map, so each level is written with its key as Name.
			return new XElement("Grid",
				new XAttribute("CurrentLevel", grid.CurrentLevel),
				grid.Lines.Select(line => new XElement("Line",
					new XAttribute("Name", line.Name ?? string.Empty),
					new XAttribute("Start", WriteVector(line.Start)),
					new XAttribute("End", WriteVector(line.End)))),
				grid.GridLevels.Select(level => new XElement("Level",
					new XAttribute("Name", level.Key),
					new XAttribute("Elevation", level.Value))));
		}

		/// <summary>
		/// Strings, enumerations and primitive values are written as text; other serialisable
		/// values with the binary formatter (base64); anything else as its text.
		/// </summary>
		private static void WriteAttributes(XElement element, AttributeOwner owner)
		{
			foreach (KeyValuePair<AttributeDefinition, object> attribute in owner.Attributes)
			{
				object value = attribute.Value;
				XElement attributeElement = new XElement("Attribute", new XAttribute("Key", attribute.Key.Key));
				// A null value leaves a bare element that holds only the key. ReadAttributes reads
				// it back as null, because it has neither Binary nor Type.
				if (value != null)
				{
					Type type = value.GetType();
					// The exact type is recorded so ReadAttributes can parse the text back.
					// Example: the int 12 is written with Type System.Int32 and the text 12.
					if (value is string || type.IsEnum || type.IsPrimitive)
					{
						attributeElement.Add(new XAttribute("Type", type.AssemblyQualifiedName), Convert.ToString(value, Invariant));
					}
					else if (type.IsSerializable)
					{
						using (MemoryStream stream = new MemoryStream())
						{
							new BinaryFormatter().Serialize(stream, value);
							// The Binary flag tells ReadAttributes to deserialize the base64 text
							// instead of converting it.
							attributeElement.Add(new XAttribute("Binary", true), Convert.ToBase64String(stream.ToArray()));
						}
					}
					else
					{
						// A value that is neither simple nor serialisable loses its type and reads
						// back as the string from its ToString.
						attributeElement.Add(new XAttribute("Type", typeof(string).AssemblyQualifiedName), value.ToString());
					}
				}
				element.Add(attributeElement);
			}
		}

		private static XElement WriteMarkUp(MarkUp markUp)
		{
			XElement element = new XElement("MarkUp",
				new XAttribute("Identifier", markUp.Identifier),
				new XAttribute("Models", string.Join("|", markUp.ParentModelIdentifiers)),
				new XAttribute("Display", string.Join(" ", markUp.DisplayRectangle.X, markUp.DisplayRectangle.Y, markUp.DisplayRectangle.Width, markUp.DisplayRectangle.Height)),
				new XAttribute("Notes", markUp.Notes ?? string.Empty),
				new XAttribute("CreatedBy", markUp.CreatedBy ?? string.Empty),
				new XAttribute("DateTime", markUp.MarkUpDateTime.ToBinary()),
				new XAttribute("Visible", markUp.Visible));
			// The viewpoint and its image share one binary element and must be read back in this
			// order.
			element.Add(WriteBinary("View", writer =>
			{
				BinaryParts.WriteObject(writer, markUp.Viewpoint);
				BinaryParts.WriteImage(writer, markUp.ViewPointImage);
			}));
			element.Add(new XAttribute("Status", markUp.Status ?? string.Empty), new XAttribute("Overview", markUp.Overview ?? string.Empty));
			// Red lines, replies and attachment are serialized together as one three-item object
			// array. ReadMarkUp casts the items back by position 0, 1 and 2.
			element.Add(WriteBinary("Review", writer => BinaryParts.WriteObject(writer, new object[] { markUp.RedLines.ToArray(), markUp.MarUpReplies.ToArray(), markUp.Attachment })));
			return element;
		}

		/// <summary>
		/// A Gantt chart: its attribute, details, tables (as DataSet XML), working week, and the
		/// parts of each task by their place in the model.
		/// </summary>
		private static XElement WriteGanttChart(GanttChartDocument chart, StruWalkerModel model)
		{
			StringWriter tables = new StringWriter(Invariant);
			// WriteSchema puts the table schema in the XML, so ReadXml with ReadSchema rebuilds
			// the same tables and column types.
			chart.GanttSource.WriteXml(tables, XmlWriteMode.WriteSchema);
			XElement element = new XElement("GanttChart",
				new XAttribute("Attribute", chart.BaseAttribute.Key),
				new XAttribute("CreatedBy", chart.CreatedBy ?? string.Empty),
				new XAttribute("Description", chart.Description ?? string.Empty),
				new XAttribute("Notes", chart.Notes ?? string.Empty),
				new XAttribute("Created", chart.Created.ToBinary()),
				new XElement("Tables", tables.ToString()));
			foreach (ScheduleDay day in chart.WeekDays)
			{
				// Each day keeps its name, whether it is a working day, and its start and end
				// times as DateTime binary values.
				element.Add(new XElement("Day", new XAttribute("Name", day.DayOfTheWeek), new XAttribute("Work", day.IsWorkDay),
					new XAttribute("From", day.WorkDayStartTime.ToBinary()), new XAttribute("To", day.WorkDayEndTime.ToBinary())));
			}
			foreach (DataRow task in chart.GanttSource.Tables["Tasks"].Rows)
			{
				Guid id;
				// Rows whose TaskID isn't a GUID get no Task element. Each task's entities are
				// written as space-separated indices in the model, for example "0 4 7".
				if (Guid.TryParse(Convert.ToString(task["TaskID"]), out id))
					element.Add(new XElement("Task", new XAttribute("Id", id), string.Join(" ", chart.RetrieveEntities(id).Select(e => model.Entities.IndexOf(e)))));
			}
			return element;
		}

		private static void ReadGanttChart(XElement element, StruWalkerModel model)
		{
			DataSet tables = new DataSet();
			tables.ReadXml(new StringReader(element.Element("Tables").Value), XmlReadMode.ReadSchema);
			// Task ids become string keys boxed as object. Each index list is turned back into the
			// model's entities, which works because ReadModel calls this after all entities exist.
			Dictionary<object, List<Entity>> taskEntities = element.Elements("Task").ToDictionary(task => (object)(string)task.Attribute("Id"),
				task => task.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(index => model.Entities[int.Parse(index)]).ToList());
			// Each day name maps to its working flag and a two-item list holding the start time
			// and then the end time.
			Dictionary<string, Pair<bool, List<DateTime>>> week = element.Elements("Day").ToDictionary(day => (string)day.Attribute("Name"),
				day => new Pair<bool, List<DateTime>>((bool)day.Attribute("Work"), new List<DateTime> { DateTime.FromBinary((long)day.Attribute("From")), DateTime.FromBinary((long)day.Attribute("To")) }));
			// The chart is stored under its attribute's definition, so a second chart with the
			// same attribute key replaces the first.
			AttributeDefinition attribute = model.GetAttributeDefinition((string)element.Attribute("Attribute"));
			model.GanttCharts[attribute] = new GanttChartDocument(attribute, model, tables, taskEntities, week)
			{
				CreatedBy = (string)element.Attribute("CreatedBy"),
				Description = (string)element.Attribute("Description"),
				Notes = (string)element.Attribute("Notes"),
				Created = DateTime.FromBinary((long)element.Attribute("Created"))
			};
		}

		private static XElement WriteAnnotation(Annotation annotation)
		{
			// The annotation's fields go into one binary element in a fixed order: entity
			// reference, start, end, text, category, colour. Read takes them back in that order.
			return WriteBinary("Annotation", writer =>
			{
				BinaryParts.WriteEntity(writer, annotation.Entity);
				BinaryParts.WriteObject(writer, annotation.StartPosition);
				BinaryParts.WriteObject(writer, annotation.EndPosition);
				writer.Write(annotation.Text);
				writer.Write(annotation.Category);
				writer.Write(annotation.Color.ToArgb());
			});
		}

		private static XElement WriteBinary(string name, Action<BinaryWriter> write)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(stream))
				{
					write(writer);
					// Flushing before ToArray makes sure every byte the callback wrote is in the
					// stream.
					writer.Flush();
					return new XElement(name, Convert.ToBase64String(stream.ToArray()));
				}
			}
		}

		private static XElement WriteBox(string name, Box box)
		{
			// A box is stored as its min and max corners, which ReadBox passes back to the Box
			// constructor.
			return new XElement(name, new XAttribute("Min", WriteVector(box.MinPoint)), new XAttribute("Max", WriteVector(box.MaxPoint)));
		}

		private static string WriteVector(Vector3 vector)
		{
			// Example: the vector (1.5, 0, -2) is written as "1.5 0 -2", which ReadVector splits
			// on spaces.
			return string.Join(" ", vector.X.ToString("R", Invariant), vector.Y.ToString("R", Invariant), vector.Z.ToString("R", Invariant));
		}

		private static string WriteMatrix(Matrix4 matrix)
		{
			// All sixteen values are written in column-major order, space-separated.
			return string.Join(" ", matrix.ToColumnMajorArray().Select(value => value.ToString("R", Invariant)));
		}

		#endregion

		#region Reading

		/// <summary>
		/// Reads a .bswx file into a new document, whose original version is the save-dialog
		/// entry of the file's version.
		/// </summary>
		public static StruWalkerDocument Read(string fileName, out CameraSetup? camera)
		{
			// Passing no camera path means only the camera setup is read.
			return Read(fileName, out camera, null);
		}

		/// <summary>As above; a camera path given gets the file's key frames and loop setting.</summary>
		public static StruWalkerDocument Read(string fileName, out CameraSetup? camera, CameraPath cameraPath)
		{
			XElement root = XDocument.Load(fileName).Root;
			// Anything whose root isn't StruWalkerDocument is rejected before any document is
			// built.
			if (root == null || root.Name != "StruWalkerDocument")
				throw new InvalidDataException(fileName + " is not a StruWalker document.");

			StruWalkerDocument document = new StruWalkerDocument();
			// The version is read as an int and narrowed to a byte.
			byte version = (byte)(int)root.Attribute("FileVersion");
			document.DocumentFileVersion = version;
			// This finds the save-dialog index whose version matches. FirstOrDefault gives a pair
			// with key 0 when none matches, and the map's count is used instead. Example: a
			// version missing from a five-entry map gives 5.
			KeyValuePair<int, byte> entry = StruWalkerDocument.SaveIndexVersionMap.FirstOrDefault(pair => pair.Value == version);
			document.OriginalFileVersion = entry.Key > 0 ? entry.Key : StruWalkerDocument.SaveIndexVersionMap.Count;
			document.Units = ParseEnum<UnitsOfMeasurement>(root, "Units");
			document.ImperialPrecision = (int)root.Attribute("ImperialPrecision");
			document.UnitsOfArea = ParseEnum<UnitsOfArea>(root, "UnitsOfArea");
			document.UnitsOfVolume = ParseEnum<UnitsOfVolume>(root, "UnitsOfVolume");
			document.UnitsOfMass = ParseEnum<UnitsOfMass>(root, "UnitsOfMass");
			document.HighlightColor = Color.FromArgb((int)root.Attribute("HighlightColor"));
			document.SectioningInverted = (bool)root.Attribute("SectioningInverted");
			document.HideMeasurements = (bool)root.Attribute("HideMeasurements");
			document.LastLoadedGridLayout = (string)root.Attribute("LastLoadedGridLayout");
			document.GroundPlane.Elevation = (double)root.Attribute("GroundElevation");
			document.DisplayTerrain = (bool)root.Attribute("DisplayTerrain");
			document.DocumentPath = fileName;

			// Each model is read completely before it is added to the document.
			foreach (XElement modelElement in root.Elements("Model"))
			{
				StruWalkerModel model = new StruWalkerModel();
				ReadModel(modelElement, model);
				document.AddModel(model);
			}

			XElement sectioningBox = root.Element("SectioningBox");
			if (sectioningBox != null)
				document.SectioningBox = ReadBox(sectioningBox);
			// SectioningBoxes, MarkUps, Annotations and the binary list elements are always
			// written by Write, so Read expects them. Logo, Camera and CameraPath are optional and
			// are checked before use.
			foreach (XElement box in root.Element("SectioningBoxes").Elements("Box"))
				document.SectioningBoxes.Add(ReadBox(box));
			ReadBinary(root.Element("ClashJobs"), reader =>
			{
				for (int count = reader.ReadInt32(); count > 0; count--)
				{
					// Clash jobs are read after the models have been added, because each job is
					// deserialized against document.Models and the file version.
					ClashJob job = new ClashJob(document.Units, document);
					job.Deserialize(reader, document.Models, version);
					document.ClashJobs.Add(job);
				}
			});
			ReadBinary(root.Element("ClashSelectionSets"), reader =>
			{
				for (int count = reader.ReadInt32(); count > 0; count--)
				{
					ClashSelection set = new ClashSelection();
					set.Deserialize(reader);
					document.ClashSelectionSets.Add(set);
				}
			});
			ReadBinary(root.Element("ViewPoints"), reader =>
			{
				for (int count = reader.ReadInt32(); count > 0; count--)
				{
					ViewPoint viewPoint = new ViewPoint();
					viewPoint.Deserialize(reader, document);
					document.ViewPoints.Add(viewPoint);
				}
			});
			foreach (XElement markUp in root.Element("MarkUps").Elements())
				document.MarkUps.Add(ReadMarkUp(markUp));
			foreach (XElement annotation in root.Element("Annotations").Elements())
			{
				ReadBinary(annotation, reader =>
				{
					// The entity is found among the models already added, by the identifier and
					// index that WriteEntity stored. No match gives null.
					Entity entity = BinaryParts.ReadEntity(reader, document.Models);
					Vector3 start = (Vector3)BinaryParts.ReadObject(reader);
					Vector3 end = (Vector3)BinaryParts.ReadObject(reader);
					document.Annotations.Add(new Annotation(entity, start, end)
					{
						Text = reader.ReadString(),
						Category = reader.ReadString(),
						Color = Color.FromArgb(reader.ReadInt32())
					});
				});
			}
			ReadBinary(root.Element("Measurements"), reader =>
			{
				foreach (Measurement_Group group in (Measurement_Group[])BinaryParts.ReadObject(reader))
					foreach (StruWalkerModel model in document.Models)
						model.MeasurementGroups.Add(group);
			});
			ReadBinary(root.Element("ClipPlanes"), reader => document.ClipPlanes.AddRange((ClipPlane[])BinaryParts.ReadObject(reader)));

			if (root.Element("Logo") != null)
				ReadBinary(root.Element("Logo"), reader => document.Logo = new Texture(reader.ReadString(), BinaryParts.ReadImage(reader)));
			document.SetTerrainElevation((double)root.Attribute("TerrainElevation"));

			// A lambda can't assign an out parameter, so the setup is captured in a local and
			// copied to camera afterwards. Camera is null when the file has no Camera element.
			CameraSetup? setup = null;
			if (root.Element("Camera") != null)
				ReadBinary(root.Element("Camera"), reader => setup = (CameraSetup?)BinaryParts.ReadObject(reader));
			camera = setup;
			// The path is filled only when the caller passed one and the file contains it.
			if (cameraPath != null && root.Element("CameraPath") != null)
				ReadCameraPath(root.Element("CameraPath"), cameraPath);
			return document;
		}

		/// <summary>
		/// Fills a model in the order its references need. Attribute definitions, assemblies and
		/// materials come first, then entities. A second pass, run only once every entity exists,
		/// links assemblies, parents and welds by index. Gantt charts come last, because their
		/// tasks refer to entity indices.
		/// </summary>
		public static void ReadModel(XElement element, StruWalkerModel model)
		{
			model.Identifier = (string)element.Attribute("Identifier");
			model.Name = (string)element.Attribute("Name");
			model.Source = ParseEnum<StruWalkerModel.ModelSource>(element, "Source");
			model.Visible = (bool)element.Attribute("Visible");
			model.DataValidityUncertain = (bool)element.Attribute("DataValidityUncertain");
			// Paired with EndModelUpdate at the end of this method, so all the changes below fall
			// between the two calls.
			model.BeginModelUpdate();
			model.ModelTransform = ReadMatrix((string)element.Attribute("Transform"));
			ReadGrid(element.Element("Grid"), model.Grid);

			foreach (XElement definition in element.Elements("AttributeDefinition"))
			{
				// An empty type string restores a null data type. Type.GetType returns null for a
				// type name it can't load.
				string type = (string)definition.Attribute("Type");
				model.AttributeDefinitions.Add(new AttributeDefinition
				{
					Key = (string)definition.Attribute("Key"),
					Name = (string)definition.Attribute("Name"),
					DataType = type.Length == 0 ? null : Type.GetType(type),
					PropagateToChildren = (bool)definition.Attribute("PropagateToChildren"),
					VisibleInToolTip = (bool)definition.Attribute("VisibleInToolTip")
				});
			}

			// All assemblies are created first, so the Parent indices, which may point forward,
			// can be resolved in the second loop.
			List<XElement> assemblyElements = element.Elements("Assembly").ToList();
			foreach (XElement assemblyElement in assemblyElements)
			{
				Assembly assembly = new Assembly { InstanceID = (string)assemblyElement.Attribute("Id") };
				model.AddAssembly(assembly);
				ReadAttributes(assemblyElement, assembly, model);
			}
			for (int i = 0; i < assemblyElements.Count; i++)
			{
				int parent = (int)assemblyElements[i].Attribute("Parent");
				// -1 marks a top-level assembly.
				if (parent >= 0)
					model.Assemblies[i].ParentAssembly = model.Assemblies[parent];
			}

			// Without this attribute, the model keeps the weld standard it already has.
			if (element.Attribute("WeldStandard") != null)
				model.WeldStandard = (Welding.Weld.WeldStandard)(int)element.Attribute("WeldStandard");
			foreach (XElement material in element.Elements("Material"))
			{
				string texture = (string)material.Attribute("Texture");
				model.Materials.Add(new Material
				{
					MaterialName = (string)material.Attribute("Name"),
					BlendTextureWithColor = (bool)material.Attribute("BlendTextureWithColor"),
					Texture = texture == null ? null : Render.Factory.CreateTexture(texture, false)
				});
			}
			List<XElement> entityElements = element.Elements("Entity").ToList();
			foreach (XElement entityElement in entityElements)
			{
				// The presence of a Weld child decides the entity's class, because WriteModel adds
				// that child only for welds.
				Entity entity = entityElement.Element("Weld") != null ? new Welding.Weld() : new Entity();
				entity.InstanceID = (string)entityElement.Attribute("Id");
				entity.Name = (string)entityElement.Attribute("Name");
				entity.Type = ParseEnum<Entity.ElementType>(entityElement, "Type");
				entity.EntityTransform = ReadMatrix((string)entityElement.Attribute("Transform"));
				entity.DisplayColor = Color.FromArgb((int)entityElement.Attribute("Color"));
				// The loaded colour is also recorded as the entity's initial colour.
				entity.InitialColor = entity.DisplayColor;
				entity.EdgeDisplayColor = Color.FromArgb((int)entityElement.Attribute("EdgeColor"));
				entity.Transparency = (byte)(int)entityElement.Attribute("Transparency");
				entity.EdgeTransparency = (byte)(int)entityElement.Attribute("EdgeTransparency");
				entity.DisplayFlags = (Entity.DisplayFlag)(int)entityElement.Attribute("Flags");
				entity.Selected = (bool)entityElement.Attribute("Selected");
				// A missing Material attribute counts as -1, meaning no material.
				int materialIndex = (int?)entityElement.Attribute("Material") ?? -1;
				if (materialIndex >= 0)
					entity.Material = model.Materials[materialIndex];
				XElement bodyElement = entityElement.Element("Body");
				entity.Body.MinPoint = ReadVector((string)bodyElement.Attribute("Min"));
				entity.Body.MaxPoint = ReadVector((string)bodyElement.Attribute("Max"));
				model.AddEntity(entity);
				ReadAttributes(entityElement, entity, model);
				ReadAttributes(bodyElement, entity.Body, model);
			}
			// This relies on AddEntity having appended the entities in file order to an empty
			// list, so element i matches model.Entities[i] and forward indices resolve.
			for (int i = 0; i < entityElements.Count; i++)
			{
				int assembly = (int)entityElements[i].Attribute("Assembly");
				if (assembly >= 0)
					model.Assemblies[assembly].AddEntity(model.Entities[i]);
				int parent = (int)entityElements[i].Attribute("Parent");
				if (parent >= 0)
					model.Entities[parent].AddChildEntity(model.Entities[i]);
				if (model.Entities[i] is Welding.Weld)
					ReadWeld(entityElements[i].Element("Weld"), (Welding.Weld)model.Entities[i], model);
			}

			// Dependency paths are collected by drawing key and linked only after all drawings are
			// loaded, so a drawing can depend on one that appears later.
			Dictionary<string, string> dependencies = new Dictionary<string, string>();
			foreach (XElement drawing in element.Elements("Drawing"))
			{
				string key = (string)drawing.Attribute("Key");
				model.DrawingsContainer.DrawingFiles[key] = new DrawingFile
				{
					RelativePath = (string)drawing.Attribute("Path"),
					Data = Convert.FromBase64String(drawing.Value)
				};
				dependencies[key] = (string)drawing.Attribute("Dependencies");
			}
			// Drawings with an empty dependency string are skipped. Each path is matched against
			// the loaded drawings' relative paths, and paths with no match are dropped.
			foreach (KeyValuePair<string, string> pair in dependencies.Where(p => p.Value.Length > 0))
			{
				foreach (string path in pair.Value.Split('|'))
				{
					DrawingFile dependency = model.DrawingsContainer.DrawingFiles.Values.FirstOrDefault(file => file.RelativePath == path);
					if (dependency != null)
						model.DrawingsContainer.DrawingFiles[pair.Key].Dependencies.Add(dependency);
				}
			}
			foreach (XElement camFile in element.Elements("CamFile"))
			{
				model.CamFileContainer.CamFiles[(string)camFile.Attribute("Key")] = new CamFile
				{
					RelativePath = (string)camFile.Attribute("Path"),
					Data = Convert.FromBase64String(camFile.Value)
				};
			}
			foreach (XElement point in element.Elements("CentreOfGravity"))
				model.CentresOfGravity.Add(ReadVector((string)point.Attribute("Point")));
			// Charts are read last, because their tasks refer to entity indices and their key to
			// attribute definitions read above.
			foreach (XElement chart in element.Elements("GanttChart"))
				ReadGanttChart(chart, model);
			model.EndModelUpdate();
		}

		/// <summary>A model written without a grid keeps an empty one.</summary>
		private static void ReadGrid(XElement element, Grid grid)
		{
			if (element == null)
				return;
			grid.CurrentLevel = (double)element.Attribute("CurrentLevel");
			foreach (XElement line in element.Elements("Line"))
				grid.Lines.Add(new GridLine((string)line.Attribute("Name"), ReadVector((string)line.Attribute("Start")), ReadVector((string)line.Attribute("End"))));
			foreach (XElement level in element.Elements("Level"))
				grid.GridLevels[(string)level.Attribute("Name")] = (double)level.Attribute("Elevation");
		}

		/// <summary>
		/// Mirrors WriteAttributes: Binary elements are deserialized, Type elements are converted
		/// to that type, and elements with neither give null. An unknown key gets a new definition
		/// typed from the value, or object for null.
		/// </summary>
		private static void ReadAttributes(XElement element, AttributeOwner owner, StruWalkerModel model)
		{
			foreach (XElement attribute in element.Elements("Attribute"))
			{
				string key = (string)attribute.Attribute("Key");
				object value = null;
				if ((bool?)attribute.Attribute("Binary") == true)
				{
					value = new BinaryFormatter().Deserialize(new MemoryStream(Convert.FromBase64String(attribute.Value)));
				}
				else if (attribute.Attribute("Type") != null)
				{
					// With throwOnError set, a recorded type that can't be found stops the load
					// instead of returning null.
					Type type = Type.GetType((string)attribute.Attribute("Type"), true);
					// Example: Type System.Double with the text 2.5 gives the double 2.5 through
					// the invariant culture.
					value = type.IsEnum ? Enum.Parse(type, attribute.Value) : Convert.ChangeType(attribute.Value, type, Invariant);
				}
				AttributeDefinition definition = model.GetAttributeDefinition(key)
					?? model.AddAttributeDefinition(key, value == null ? typeof(object) : value.GetType());
				// The indexer replaces any value already held under the same definition.
				owner.Attributes[definition] = value;
			}
		}

		private static MarkUp ReadMarkUp(XElement element)
		{
			string models = (string)element.Attribute("Models");
			// Display holds X Y Width Height as WriteMarkUp wrote them.
			int[] display = ((string)element.Attribute("Display")).Split(' ').Select(int.Parse).ToArray();
			// An empty Models attribute gives an empty list, because splitting an empty string
			// would give one empty identifier.
			MarkUp markUp = new MarkUp(models.Length == 0 ? new List<string>() : models.Split('|').ToList(), new Rectangle(display[0], display[1], display[2], display[3]))
			{
				Identifier = (string)element.Attribute("Identifier"),
				Notes = (string)element.Attribute("Notes"),
				CreatedBy = (string)element.Attribute("CreatedBy"),
				MarkUpDateTime = DateTime.FromBinary((long)element.Attribute("DateTime")),
				Visible = (bool)element.Attribute("Visible")
			};
			ReadBinary(element.Element("View"), reader =>
			{
				markUp.Viewpoint = (CameraSetup?)BinaryParts.ReadObject(reader);
				markUp.ViewPointImage = BinaryParts.ReadImage(reader);
			});
			markUp.Status = (string)element.Attribute("Status");
			markUp.Overview = (string)element.Attribute("Overview");
			ReadBinary(element.Element("Review"), reader =>
			{
				// Items are taken back by position, in the order WriteMarkUp packed them.
				object[] review = (object[])BinaryParts.ReadObject(reader);
				markUp.RedLines.AddRange((RedLine[])review[0]);
				markUp.MarUpReplies.AddRange((MarkUpCommentInfo[])review[1]);
				markUp.Attachment = (MarkupFileList)review[2];
			});
			return markUp;
		}

		private static void ReadBinary(XElement element, Action<BinaryReader> read)
		{
			// The element's base64 text is decoded and the reader handed to the callback. The
			// reader is disposed when the callback returns, so the callback must read everything
			// it needs.
			using (BinaryReader reader = new BinaryReader(new MemoryStream(Convert.FromBase64String(element.Value))))
			{
				read(reader);
			}
		}

		private static T ParseEnum<T>(XElement element, string name)
		{
			// Members are parsed by name, case-sensitively. A missing attribute throws, because
			// Enum.Parse receives null.
			return (T)Enum.Parse(typeof(T), (string)element.Attribute(name));
		}

		private static Box ReadBox(XElement element)
		{
			return new Box(ReadVector((string)element.Attribute("Min")), ReadVector((string)element.Attribute("Max")));
		}

		private static Vector3 ReadVector(string text)
		{
			// Expects exactly the three space-separated invariant numbers that WriteVector writes.
			double[] values = text.Split(' ').Select(value => double.Parse(value, Invariant)).ToArray();
			return new Vector3(values[0], values[1], values[2]);
		}

		private static Matrix4 ReadMatrix(string text)
		{
			double[] m = text.Split(' ').Select(value => double.Parse(value, Invariant)).ToArray();
			// The column-major values at positions 0 to 2, 4 to 6 and 8 to 10 form the 3×3 part,
			// and positions 12 to 14 the translation. Positions 3, 7, 11 and 15 are not used.
			return new Matrix4(new Matrix3(m[0], m[4], m[8], m[1], m[5], m[9], m[2], m[6], m[10]), new Vector3(m[12], m[13], m[14]));
		}

		#endregion

		#region Camera path

		/// <summary>The camera path's loop setting and its key frames' camera setups.</summary>
		private static XElement WriteCameraPath(CameraPath cameraPath)
		{
			return WriteBinary("CameraPath", writer =>
			{
				writer.Write(cameraPath.Loop);
				// Only each key frame's camera setup is stored, all together as one array.
				BinaryParts.WriteObject(writer, cameraPath.CameraKeyFrames.Select(frame => frame.CameraSetup).ToArray());
			});
		}

		private static void ReadCameraPath(XElement element, CameraPath cameraPath)
		{
			ReadBinary(element, reader =>
			{
				cameraPath.Loop = reader.ReadBoolean();
				// Each stored setup becomes a new key frame and is appended after any frames the
				// path already holds.
				cameraPath.CameraKeyFrames.AddRange(((CameraSetup[])BinaryParts.ReadObject(reader)).Select(setup => new CameraKeyFrame(setup)));
			});
		}

		#endregion
	}
}
