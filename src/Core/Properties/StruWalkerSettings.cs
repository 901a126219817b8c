/*
 * Keeps StruWalker's per-user options as typed properties over the ApplicationSettingsBase store,
 * all reached through one shared, synchronized instance. Each property reads and writes the base
 * indexer under a key equal to its own name and casts the stored object back to its type. When
 * nothing is stored yet, the settings provider converts the text of the property's
 * DefaultSettingValue attribute instead. Save re-assigns every loaded value before passing them
 * on, so the provider writes each one. Among the readers, the weld-marking export copies the edge,
 * hole, text-height and tool values into its marking properties, and reads the weld-mark and
 * exclusion options when it writes marks.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;

using TALLENEX.DSTV;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Core.Properties
{
	/// <summary>
	/// The user settings of StruWalker, kept per user by the .NET settings provider. Settings whose
	/// types belong to a feature of their own (weld marking) go in a partial file beside it.
	/// </summary>
	public sealed partial class StruWalkerSettings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the new instance in a thread-safe wrapper and returns it as
		/// SettingsBase, which is why the cast is needed. The static readonly field is set once, so
		/// every caller of Default shares one set of values and one Save.
		/// </summary>
		private static readonly StruWalkerSettings ms_Default = (StruWalkerSettings)Synchronized(new StruWalkerSettings());

		/// <summary>
		/// Readers such as the weld-marking export take their values from this one instance. A
		/// separately constructed StruWalkerSettings would hold its own copy of the values.
		/// </summary>
		public static StruWalkerSettings Default
		{
			get { return ms_Default; }
		}

		/// <summary>
		/// Marks every value loaded as changed before saving: Mono's settings provider writes an
		/// unchanged value as empty, which reads back as nothing.
		/// </summary>
		public override void Save()
		{
			// The assignment goes through the PropertyValue setter, and that setter is what flags
			// the value as dirty. The loop has to run before base.Save, which hands the provider
			// the values as they stand at that moment.
			foreach (SettingsPropertyValue value in PropertyValues)
				value.PropertyValue = value.PropertyValue;
			base.Save();
		}

		/// <summary>
		/// Every property below follows one pattern. The string key must match the property name
		/// exactly, because ApplicationSettingsBase looks settings up by property name; a wrong key
		/// throws SettingsPropertyNotFoundException. The getter's cast needs the stored object to
		/// be of exactly the property's type.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool AddTailInformation { get { return (bool)this["AddTailInformation"]; } set { this["AddTailInformation"] = value; } }
		/// <summary>
		/// Colour defaults are known colour names that the Color type converter turns into values,
		/// so each name must be one the converter recognises; for example, "Red" yields Color.Red.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("Red")]
		public Color AxesColour { get { return (Color)this["AxesColour"]; } set { this["AxesColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool BackgroundGradient { get { return (bool)this["BackgroundGradient"]; } set { this["BackgroundGradient"] = value; } }
		[UserScopedSetting, DefaultSettingValue("White")]
		public Color BottomColour { get { return (Color)this["BottomColour"]; } set { this["BottomColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("http://www.product-site.example/en/register")]
		public string BuyStruWalkerURL { get { return (string)this["BuyStruWalkerURL"]; } set { this["BuyStruWalkerURL"] = value; } }
		[UserScopedSetting, DefaultSettingValue("True")]
		public bool CadViewAnimation { get { return (bool)this["CadViewAnimation"]; } set { this["CadViewAnimation"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Red")]
		public Color ClashCriticalColour { get { return (Color)this["ClashCriticalColour"]; } set { this["ClashCriticalColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public int ClashDockLocationEnum { get { return (int)this["ClashDockLocationEnum"]; } set { this["ClashDockLocationEnum"] = value; } }
		/// <summary>
		/// Point and Size defaults are pairs of numbers read by their type converters; for example,
		/// "300, 300" for the size below becomes a Size 300 wide and 300 high.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("0, 0")]
		public Point ClashDockPosition { get { return (Point)this["ClashDockPosition"]; } set { this["ClashDockPosition"] = value; } }
		[UserScopedSetting, DefaultSettingValue("300, 300")]
		public Size ClashDockSize { get { return (Size)this["ClashDockSize"]; } set { this["ClashDockSize"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Orange")]
		public Color ClashLoggedColour { get { return (Color)this["ClashLoggedColour"]; } set { this["ClashLoggedColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Gray")]
		public Color ClashNoActionColour { get { return (Color)this["ClashNoActionColour"]; } set { this["ClashNoActionColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Yellow")]
		public Color ClashNotReviewedColour { get { return (Color)this["ClashNotReviewedColour"]; } set { this["ClashNotReviewedColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Green")]
		public Color ClashResolvedColour { get { return (Color)this["ClashResolvedColour"]; } set { this["ClashResolvedColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ClashResultsAlwaysOnTop { get { return (bool)this["ClashResultsAlwaysOnTop"]; } set { this["ClashResultsAlwaysOnTop"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Blue")]
		public Color ClashReviewedColour { get { return (Color)this["ClashReviewedColour"]; } set { this["ClashReviewedColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public int ColorScheme { get { return (int)this["ColorScheme"]; } set { this["ColorScheme"] = value; } }
		/// <summary>
		/// Lengths in these settings are plain doubles, not Length values, so the default text "0"
		/// must convert to a double for the getter's cast to succeed.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("0")]
		public double CountermarkerLength { get { return (double)this["CountermarkerLength"]; } set { this["CountermarkerLength"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double DefaultNotchRoundingRadius { get { return (double)this["DefaultNotchRoundingRadius"]; } set { this["DefaultNotchRoundingRadius"] = value; } }
		[UserScopedSetting, DefaultSettingValue("True")]
		public bool DisplayAxes { get { return (bool)this["DisplayAxes"]; } set { this["DisplayAxes"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool DisplayClashResultLabels { get { return (bool)this["DisplayClashResultLabels"]; } set { this["DisplayClashResultLabels"] = value; } }
		[UserScopedSetting, DefaultSettingValue("True")]
		public bool DisplayClashes { get { return (bool)this["DisplayClashes"]; } set { this["DisplayClashes"] = value; } }
		[UserScopedSetting, DefaultSettingValue("True")]
		public bool DisplayGrid { get { return (bool)this["DisplayGrid"]; } set { this["DisplayGrid"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool DisplayGroundPlane { get { return (bool)this["DisplayGroundPlane"]; } set { this["DisplayGroundPlane"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool DisplayMiniToolbar { get { return (bool)this["DisplayMiniToolbar"]; } set { this["DisplayMiniToolbar"] = value; } }
		[UserScopedSetting, DefaultSettingValue("True")]
		public bool DisplayPlanes { get { return (bool)this["DisplayPlanes"]; } set { this["DisplayPlanes"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool DisplayReflections { get { return (bool)this["DisplayReflections"]; } set { this["DisplayReflections"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool DisplayShadows { get { return (bool)this["DisplayShadows"]; } set { this["DisplayShadows"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public int DisplayStyle { get { return (int)this["DisplayStyle"]; } set { this["DisplayStyle"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool DisplayTerrain { get { return (bool)this["DisplayTerrain"]; } set { this["DisplayTerrain"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool DrillHolesAtNotchRoundingRadius { get { return (bool)this["DrillHolesAtNotchRoundingRadius"]; } set { this["DrillHolesAtNotchRoundingRadius"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Black")]
		public Color EdgeColour { get { return (Color)this["EdgeColour"]; } set { this["EdgeColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ExcludeBolts { get { return (bool)this["ExcludeBolts"]; } set { this["ExcludeBolts"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ExcludeHoles { get { return (bool)this["ExcludeHoles"]; } set { this["ExcludeHoles"] = value; } }
		/// <summary>
		/// The export reads this flag as ExcludeFiltersEnabled. While it is false, the size list
		/// below is still parsed, but no weld is left out by it, because Excluded checks this flag
		/// before looking up a weld's type.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ExcludeWelds { get { return (bool)this["ExcludeWelds"]; } set { this["ExcludeWelds"] = value; } }
		/// <summary>
		/// The default is an empty string array serialized as XML, so a fresh install loads an
		/// empty collection and the export's parse loop runs zero times. The export reads entries
		/// as Type_Size with an optional third field. For example, "ContinuousFillet_6" parses to
		/// that type and 6, and under a type-only filter it is stored as -1, so every size of that
		/// type is left out. An entry with one field, an unknown type name or a size that fails to
		/// parse in the invariant culture is skipped. A later entry for the same type replaces an
		/// earlier one.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public StringCollection ExcludedWeldSizeList { get { return (StringCollection)this["ExcludedWeldSizeList"]; } set { this["ExcludedWeldSizeList"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ExtendedScribing { get { return (bool)this["ExtendedScribing"]; } set { this["ExtendedScribing"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool FilterModelOnLoad { get { return (bool)this["FilterModelOnLoad"]; } set { this["FilterModelOnLoad"] = value; } }
		[UserScopedSetting, DefaultSettingValue("DimGray")]
		public Color GridColour { get { return (Color)this["GridColour"]; } set { this["GridColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("DarkOliveGreen")]
		public Color GroundPlaneColour { get { return (Color)this["GroundPlaneColour"]; } set { this["GroundPlaneColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Yellow")]
		public Color HighlightColor { get { return (Color)this["HighlightColor"]; } set { this["HighlightColor"] = value; } }
		/// <summary>
		/// Enum defaults are member names, so "Sixteenth" must name a member of
		/// ImperialDenominators for the default to convert.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("Sixteenth")]
		public ImperialDenominators ImperialPrecision { get { return (ImperialDenominators)this["ImperialPrecision"]; } set { this["ImperialPrecision"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool IncludeAllWeldSizes { get { return (bool)this["IncludeAllWeldSizes"]; } set { this["IncludeAllWeldSizes"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool IndicateAdditionalSides { get { return (bool)this["IndicateAdditionalSides"]; } set { this["IndicateAdditionalSides"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public int Language { get { return (int)this["Language"]; } set { this["Language"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool LayoutSIForText { get { return (bool)this["LayoutSIForText"]; } set { this["LayoutSIForText"] = value; } }
		[UserScopedSetting, DefaultSettingValue("AlwaysOutputActual")]
		public LengthSettings.LengthOutput LengthOption { get { return (LengthSettings.LengthOutput)this["LengthOption"]; } set { this["LengthOption"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool LiteMode { get { return (bool)this["LiteMode"]; } set { this["LiteMode"] = value; } }
		[UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public StringCollection MRU { get { return (StringCollection)this["MRU"]; } set { this["MRU"] = value; } }
		[UserScopedSetting, DefaultSettingValue("60")]
		public double MachineMitreMaxCutAngle { get { return (double)this["MachineMitreMaxCutAngle"]; } set { this["MachineMitreMaxCutAngle"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double MachineMitreMinCutAngle { get { return (double)this["MachineMitreMinCutAngle"]; } set { this["MachineMitreMinCutAngle"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool MarksBlindMiddle { get { return (bool)this["MarksBlindMiddle"]; } set { this["MarksBlindMiddle"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool MarksUBackside { get { return (bool)this["MarksUBackside"]; } set { this["MarksUBackside"] = value; } }
		/// <summary>
		/// The export copies this value as MinimumDistanceToEdge and the next one as
		/// MinimumDistanceToHole. It reads them only when it is constructed, so a change made
		/// afterwards does not reach an export object that already exists.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("0")]
		public double MinimumEdgeDistance { get { return (double)this["MinimumEdgeDistance"]; } set { this["MinimumEdgeDistance"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double MinimumHoleDistance { get { return (double)this["MinimumHoleDistance"]; } set { this["MinimumHoleDistance"] = value; } }
		/// <summary>
		/// The export copies this value as MinimumTextHeight, but the text marks it writes use the
		/// preferred height below, not this one.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("5")]
		public double MinimumTextHeight { get { return (double)this["MinimumTextHeight"]; } set { this["MinimumTextHeight"] = value; } }
		/// <summary>
		/// The export formats metric weld sizes with "F" plus this count in the invariant culture.
		/// With 1, a 6 mm ISO weld is marked "a6.0"; with 0, it is marked "a6". Imperial marks
		/// ignore this setting and use the precision passed to the export.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("1")]
		public int NumberOfDecimalPlacesInWeldMark { get { return (int)this["NumberOfDecimalPlacesInWeldMark"]; } set { this["NumberOfDecimalPlacesInWeldMark"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool OpenGLSafeMode { get { return (bool)this["OpenGLSafeMode"]; } set { this["OpenGLSafeMode"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double OthersCentrelineLength { get { return (double)this["OthersCentrelineLength"]; } set { this["OthersCentrelineLength"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double PlateCentrelineLength { get { return (double)this["PlateCentrelineLength"]; } set { this["PlateCentrelineLength"] = value; } }
		/// <summary>
		/// Each text mark is written with this height in the format {1,5:0}. The default 10 appears
		/// as "   10", right-aligned in five places, and a height of 7.5 is rounded to "8".
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("10")]
		public double PreferredTextHeight { get { return (double)this["PreferredTextHeight"]; } set { this["PreferredTextHeight"] = value; } }
		[UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public StringCollection ProfileAttachmentList { get { return (StringCollection)this["ProfileAttachmentList"]; } set { this["ProfileAttachmentList"] = value; } }
		[UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public StringCollection ProfileWithHolesList { get { return (StringCollection)this["ProfileWithHolesList"]; } set { this["ProfileWithHolesList"] = value; } }
		[UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public StringCollection ProfileWithoutHolesList { get { return (StringCollection)this["ProfileWithoutHolesList"]; } set { this["ProfileWithoutHolesList"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool RemoveMaterials { get { return (bool)this["RemoveMaterials"]; } set { this["RemoveMaterials"] = value; } }
		[UserScopedSetting, DefaultSettingValue("OpenGL")]
		public RenderAPI RenderAPI { get { return (RenderAPI)this["RenderAPI"]; } set { this["RenderAPI"] = value; } }
		/// <summary>
		/// When true, each weld size is followed by the root opening in brackets, formatted by the
		/// same rule. For example, a 6 mm ISO weld with a 2 mm opening and one decimal place reads
		/// "a6.0 (2.0)".
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool RootOpeningInWeldMark { get { return (bool)this["RootOpeningInWeldMark"]; } set { this["RootOpeningInWeldMark"] = value; } }
		[UserScopedSetting, DefaultSettingValue("50")]
		public double ScribinglineLength { get { return (double)this["ScribinglineLength"]; } set { this["ScribinglineLength"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double ScribinglineMinLength { get { return (double)this["ScribinglineMinLength"]; } set { this["ScribinglineMinLength"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double ScribinglineSpacelength { get { return (double)this["ScribinglineSpacelength"]; } set { this["ScribinglineSpacelength"] = value; } }
		[UserScopedSetting, DefaultSettingValue("DarkBlue")]
		public Color SolidBackgroundColour { get { return (Color)this["SolidBackgroundColour"]; } set { this["SolidBackgroundColour"] = value; } }
		/// <summary>
		/// This enum comes from the DSTV library, and the default "TopLeft" must be one of its
		/// member names to convert.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("TopLeft")]
		public DstvHoleSettings.SquareHoleOrigin SquareHoleOrigin { get { return (DstvHoleSettings.SquareHoleOrigin)this["SquareHoleOrigin"]; } set { this["SquareHoleOrigin"] = value; } }
		[UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public StringCollection StampingOptionsList { get { return (StringCollection)this["StampingOptionsList"]; } set { this["StampingOptionsList"] = value; } }
		/// <summary>
		/// The export copies this value as ToolDiameter into its marking properties, together with
		/// the tool safety margin below.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("20")]
		public double ToolDiameter { get { return (double)this["ToolDiameter"]; } set { this["ToolDiameter"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public double ToolSafetyMargin { get { return (double)this["ToolSafetyMargin"]; } set { this["ToolSafetyMargin"] = value; } }
		[UserScopedSetting, DefaultSettingValue("SteelBlue")]
		public Color TopColour { get { return (Color)this["TopColour"]; } set { this["TopColour"] = value; } }
		[UserScopedSetting, DefaultSettingValue("Metric")]
		public UnitsOfMeasurement Units { get { return (UnitsOfMeasurement)this["Units"]; } set { this["Units"] = value; } }
		[UserScopedSetting, DefaultSettingValue("kg")]
		public UnitsOfMass UnitsOfMass { get { return (UnitsOfMass)this["UnitsOfMass"]; } set { this["UnitsOfMass"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool UseDashedScribeLines { get { return (bool)this["UseDashedScribeLines"]; } set { this["UseDashedScribeLines"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0")]
		public int ViewPointsDockLocation { get { return (int)this["ViewPointsDockLocation"]; } set { this["ViewPointsDockLocation"] = value; } }
		[UserScopedSetting, DefaultSettingValue("0, 0")]
		public Point ViewPointsDockPosition { get { return (Point)this["ViewPointsDockPosition"]; } set { this["ViewPointsDockPosition"] = value; } }
		[UserScopedSetting, DefaultSettingValue("300, 300")]
		public Size ViewPointsDockSize { get { return (Size)this["ViewPointsDockSize"]; } set { this["ViewPointsDockSize"] = value; } }
		[UserScopedSetting, DefaultSettingValue("")]
		public string WeldTailInformationTemplate { get { return (string)this["WeldTailInformationTemplate"]; } set { this["WeldTailInformationTemplate"] = value; } }
		/// <summary>
		/// Like the other list settings, this one starts from the same empty serialized array, so
		/// callers get an empty collection, not null, until something is stored. The export still
		/// checks its own list for null before reading it.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public StringCollection WeldTailInformationValues { get { return (StringCollection)this["WeldTailInformationValues"]; } set { this["WeldTailInformationValues"] = value; } }
	}
}
