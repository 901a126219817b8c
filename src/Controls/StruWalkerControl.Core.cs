/*
 * Holds the control's document, its 3D view and its display and unit settings, and routes loading,
 * selection and drawing through them. The constructor copies the saved settings into the
 * properties and the first document, and OnLoad creates the view. A load can swap in a new
 * document, so OnModelChanged, which every applied load ends with, pushes to it again what it must
 * carry: units, highlight colour and the box-change subscription. DrawCallback draws each frame,
 * PickDrawCallback and PickResultCallback serve selection picks, and IdleCallback serves the
 * enquire tooltip. Most setters and edits end by invalidating the view, which does nothing until
 * the view exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Imports;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Core.Properties;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The state, selection, display and loading members of the StruWalker control.
	/// </summary>
	public partial class StruWalkerControl : BaseControl, IUnitsProvider
	{
		private const int MaxRecentItems = 10;
		private const int TextBoxPadding = 4;
		/// <summary>
		/// These are regular expressions. (?i) ignores case, ^\s* allows blanks before FILE_SCHEMA,
		/// and \( requires its opening bracket. The \b in the two element patterns stops a longer
		/// element name from matching.
		/// </summary>
		private const string StepFileSchema = @"(?i)^\s*FILE_SCHEMA\s*\(";
		private const string StepStructuralFrameSchema = @"(?i)STRUCTURAL_FRAME_SCHEMA";
		private const string StepDataSectionSchema = @"(?i)DATA_SECTION_SCHEMA";
		private const string DesignDataTransferElement = @"<SDS2_Data_Transfer\b";
		private const string BocadTransferElement = @"<BocadTransfer\b";

		private IContainer components;
		private StruWalkerDocument mStruWalkerDocument;
		private View3DControl mView3DControl;
		private StringCollection mRecentList;
		private BaseSequenceAnimator mErectionSequenceAnimator;
		private DateDisplayControl mDateDisplayControl;
		private string mInitialSaveDirectory;
		private bool mInitialise3DControl = true;
		private bool mLiteMode;
		private StruWalkerMode mMode;
		private Annotation mActiveAnnotation;
		private AnnotationEditControl mAnnotationEditControl;
		private MarkUp mActiveMarkUp;
		private ClashResult mActiveClashResult;
		private ClashResult mSelectedClashResult;
		private ClashNotesEditControl mClashEditControl;
		private ProgressForm mVideoRecordingProgressForm;
		private readonly ToolTip mToolTip = new ToolTip();
		/// <summary>
		/// Filled by CacheAllEntityColors and read back by RestoreAllCachedEntityColors. It is
		/// empty until the first cache, so a restore before then changes no colour.
		/// </summary>
		private Dictionary<Entity, Color> mCachedColors = new Dictionary<Entity, Color>();
		private UnitsOfMeasurement mUnits;
		private int mImperialPrecision;
		private UnitsOfMass mUnitsOfMass;
		/// <summary>
		/// Non-null exactly while the view is shown full screen; FullScreen is derived from it.
		/// </summary>
		private Form mFullScreenForm;
		private bool mChangesMade;

		public StruWalkerControl()
		{
			InitializeComponent();
			// Created before the colour and terrain settings below, because their setters write
			// into the document.
			mStruWalkerDocument = new StruWalkerDocument();
			mStruWalkerDocument.BoundingBoxChanged += StruWalkerDocument_BoundingBoxChanged;
			mErectionSequenceAnimator = new BaseSequenceAnimator(this);
			mRecentList = StruWalkerSettings.Default.MRU;
			mUnits = StruWalkerSettings.Default.Units;
			mUnitsOfMass = StruWalkerSettings.Default.UnitsOfMass;
			mImperialPrecision = (int)StruWalkerSettings.Default.ImperialPrecision;
			mLiteMode = StruWalkerSettings.Default.LiteMode;
			// The view does not exist yet, so these setters only store their values. Their redraws
			// do nothing until OnLoad has created the view.
			HighlightColor = StruWalkerSettings.Default.HighlightColor;
			GridColor = StruWalkerSettings.Default.GridColour;
			AxesColor = StruWalkerSettings.Default.AxesColour;
			GroundPlaneColor = StruWalkerSettings.Default.GroundPlaneColour;
			EdgeColor = StruWalkerSettings.Default.EdgeColour;
			DisplayGrid = StruWalkerSettings.Default.DisplayGrid;
			DisplayAxes = StruWalkerSettings.Default.DisplayAxes;
			DisplayClashes = StruWalkerSettings.Default.DisplayClashes;
			DisplayClashResultLabels = StruWalkerSettings.Default.DisplayClashResultLabels;
			ClashResultsAlwaysOnTop = StruWalkerSettings.Default.ClashResultsAlwaysOnTop;
			DisplayShadows = StruWalkerSettings.Default.DisplayShadows;
			DisplayReflections = StruWalkerSettings.Default.DisplayReflections;
			DisplayPlanes = StruWalkerSettings.Default.DisplayPlanes;
			DisplayGroundPlane = StruWalkerSettings.Default.DisplayGroundPlane;
			DisplayTerrain = StruWalkerSettings.Default.DisplayTerrain;
			// Pushes units and highlight colour into this first document; later documents get them
			// from OnModelChanged.
			UpdateDocumentSettings();
			StruWalkerSettings.Default.PropertyChanged += Settings_PropertyChanged;
		}

		/// <summary>
		/// The 3D view is made when the control is first shown, after the host has set the lite mode.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			CreateView3DControl();
			if (mView3DControl != null)
			{
				// Removing the handler first keeps it attached only once, even if OnLoad runs
				// again for the same view.
				mView3DControl.MouseDown -= View3DControl_MouseDown;
				mView3DControl.MouseDown += View3DControl_MouseDown;
			}
			base.OnLoad(e);
		}

		#region Events

		public event EventHandler ModelChanged;
		public event EventHandler SelectionChangedEvent;
		public event EventHandler UnitsChanged;
		public event EventHandler<MarkUpEventArgs> MarkUpAdded;
		public event EventHandler<MarkUpEventArgs> MarkUpRemoved;
		public event EventHandler<MarkUpEventArgs> MarkUpChanged;
		public event EventHandler<MarkUpEventArgs> MarkUpTextChanged;
		public event EventHandler<MarkUpEventArgs> OnRedLineDeleted;
		public event EventHandler<AnnotationEventArgs> AnnotationAdded;
		public event EventHandler<AnnotationEventArgs> AnnotationRemoved;
		public event EventHandler<AnnotationEventArgs> AnnotationChanged;
		public event EventHandler AnnotationTranslationsChanged;
		public event EventHandler<ClashResultEventArgs> ClashResultEdited;
		public event EventHandler<LoadFileEventArgs> ShowCamFile;
		public event EventHandler<TaskEventArgs> TaskUpdated;
		public event EventHandler<ModelImportCompleteEventArgs> AlternateModelImportCompleted;
		/// <summary>Occurs when a file could not be loaded.</summary>
		public event EventHandler ModelLoadFailed;
		/// <summary>Occurs when the view has drawn the document.</summary>
		public event EventHandler DrawComplete;

		/// <summary>
		/// Tells the view and the listeners that the document or its models changed. A document
		/// that has just replaced the old one takes the control's units and highlight colour here
		/// and reports its box changes to the view.
		/// </summary>
		public void OnModelChanged()
		{
			// Removing before adding leaves exactly one subscription. This holds both for the
			// document subscribed in the constructor and for one a load has just swapped in.
			mStruWalkerDocument.BoundingBoxChanged -= StruWalkerDocument_BoundingBoxChanged;
			mStruWalkerDocument.BoundingBoxChanged += StruWalkerDocument_BoundingBoxChanged;
			UpdateDocumentSettings();
			if (mView3DControl != null)
			{
				mView3DControl.Camera.UpdateModelSize(mStruWalkerDocument.BoundingBox);
				mView3DControl.Invalidate();
			}
			// The handler is copied to a local before the null test, so a listener removed in
			// between cannot leave a null to call. The other raisers here do the same.
			EventHandler handler = ModelChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		public void InvokeModelChanged()
		{
			OnModelChanged();
		}

		public void OnSelectionChanged()
		{
			// The view is redrawn so the HighlightColor drawing follows the new selection.
			if (mView3DControl != null)
				mView3DControl.Invalidate();
			EventHandler handler = SelectionChangedEvent;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion

		#region State

		public StruWalkerDocument StruWalkerDocument
		{
			get { return mStruWalkerDocument; }
		}

		public View3DControl View3DControl
		{
			get { return mView3DControl; }
		}

		public bool ChangesMade
		{
			get { return mChangesMade; }
			set { mChangesMade = value; }
		}

		public StruWalkerMode Mode
		{
			get { return mMode; }
			set { mMode = value; }
		}

		public bool LiteMode
		{
			get { return mLiteMode; }
			set { mLiteMode = value; }
		}

		public LicenseChecker.LicenseState LicenseState { get; set; }

		/// <summary>When set, a loaded document is saved at once to <see cref="AutoSaveFileName"/>.</summary>
		public bool AutoSave { get; set; }
		/// <summary>
		/// Read only at the end of LoadDocumentFromFile, and only when AutoSave is on.
		/// </summary>
		public string AutoSaveFileName { get; set; }

		/// <summary>
		/// Read by GetSelectionFor to widen a picked entity to its assembly or its top-level
		/// assembly.
		/// </summary>
		public SelectionMode CurrentSelectionMode { get; set; }

		/// <summary>The tool Escape returns to; null means the rotate tool.</summary>
		public UserTool DefaultUserTool { get; set; }

		/// <summary>In enquire mode the view shows the attributes of the entity under the mouse.</summary>
		public bool EnquireEnabled
		{
			get { return mEnquireEnabled; }
			set
			{
				// Turning enquire off hides any tooltip left showing. IdleCallback also tests this
				// flag before each pick.
				mEnquireEnabled = value;
				if (mView3DControl != null)
					mView3DControl.MouseHoverEnabled = value;
				if (!value)
					HideToolTip();
			}
		}
		private bool mEnquireEnabled;

		public StringCollection RecentFileList
		{
			// This is the same collection object as the saved MRU setting, so edits through this
			// property change the setting.
			get { return mRecentList; }
		}

		public BaseSequenceAnimator SequenceAnimator
		{
			// GenerateErectionSequenceFromAttribute replaces this object, so read the property
			// again rather than keeping an earlier reference.
			get { return mErectionSequenceAnimator; }
		}

		/// <summary>
		/// The date the erection animation has reached, shown over the view; empty hides it.
		/// </summary>
		public string SequenceDisplayDate
		{
			set
			{
				// The value is dropped while no date control exists. Otherwise the control is
				// added to this control on first use and brought in front each time.
				if (mDateDisplayControl == null)
					return;
				mDateDisplayControl.DateString = value;
				if (mDateDisplayControl.Parent == null)
					Controls.Add(mDateDisplayControl);
				mDateDisplayControl.Visible = !string.IsNullOrEmpty(value);
				mDateDisplayControl.BringToFront();
			}
		}

		#endregion

		#region Units

		public UnitsOfMeasurement Units
		{
			get { return mUnits; }
			set
			{
				// Each unit setter stores its value and calls OnUnitsChanged, which copies it into
				// the document, redraws and raises UnitsChanged.
				mUnits = value;
				OnUnitsChanged();
			}
		}

		public int ImperialPrecision
		{
			get { return mImperialPrecision; }
			set
			{
				mImperialPrecision = value;
				OnUnitsChanged();
			}
		}

		public UnitsOfMass UnitsOfMass
		{
			get { return mUnitsOfMass; }
			set
			{
				mUnitsOfMass = value;
				OnUnitsChanged();
			}
		}

		public UnitsOfArea UnitsOfArea
		{
			// Follows the length units: Imperial gives square feet and any other setting square
			// metres. The volume and power units below follow the same rule.
			get { return mUnits == UnitsOfMeasurement.Imperial ? UnitsOfArea.ft2 : UnitsOfArea.m2; }
		}

		public UnitsOfVolume UnitsOfVolume
		{
			get { return mUnits == UnitsOfMeasurement.Imperial ? UnitsOfVolume.ft3 : UnitsOfVolume.m3; }
		}

		public UnitsOfNthPower UnitsOfNthPower
		{
			get { return mUnits == UnitsOfMeasurement.Imperial ? UnitsOfNthPower.Inches : UnitsOfNthPower.Millimetres; }
		}

		public InchDisplayStyle InchesDisplayStyle
		{
			get { return InchDisplayStyle.Standard; }
		}

		private void OnUnitsChanged()
		{
			UpdateDocumentSettings();
			if (mView3DControl != null)
				mView3DControl.Invalidate();
			EventHandler handler = UnitsChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Called from the constructor, OnModelChanged and OnUnitsChanged. The document, even one
		/// just loaded, therefore always holds the control's current units and highlight colour.
		/// </summary>
		private void UpdateDocumentSettings()
		{
			mStruWalkerDocument.Units = mUnits;
			mStruWalkerDocument.ImperialPrecision = mImperialPrecision;
			mStruWalkerDocument.UnitsOfMass = mUnitsOfMass;
			mStruWalkerDocument.UnitsOfArea = UnitsOfArea;
			mStruWalkerDocument.UnitsOfVolume = UnitsOfVolume;
			mStruWalkerDocument.HighlightColor = mHighlightColor;
		}

		#endregion

		#region Scene

		/// <summary>
		/// Each display flag and colour setter stores its value and redraws, and DrawCallback reads
		/// these values on every frame.
		/// </summary>
		public bool DisplayGrid { get { return mDisplayGrid; } set { mDisplayGrid = value; InvalidateView(); } }
		public bool DisplayAxes { get { return mDisplayAxes; } set { mDisplayAxes = value; InvalidateView(); } }
		public bool DisplayClashes { get { return mDisplayClashes; } set { mDisplayClashes = value; InvalidateView(); } }
		public bool DisplayClashResultLabels { get { return mDisplayClashResultLabels; } set { mDisplayClashResultLabels = value; InvalidateView(); } }
		public bool ClashResultsAlwaysOnTop { get { return mClashResultsAlwaysOnTop; } set { mClashResultsAlwaysOnTop = value; InvalidateView(); } }
		public bool DisplayCentreOfGravity { get { return mDisplayCentreOfGravity; } set { mDisplayCentreOfGravity = value; InvalidateView(); } }
		public bool DisplayGroundPlane { get { return mDisplayGroundPlane; } set { mDisplayGroundPlane = value; InvalidateView(); } }
		public bool DisplayPlanes { get { return mDisplayPlanes; } set { mDisplayPlanes = value; InvalidateView(); } }
		/// <summary>Kept for the options and ribbon; the wireframe view draws no shadows or reflections.</summary>
		public bool DisplayShadows { get; set; }
		public bool DisplayReflections { get; set; }

		public bool DisplayTerrain
		{
			get { return mStruWalkerDocument.DisplayTerrain; }
			set
			{
				// The terrain flag lives on the document, so a newly loaded document brings its
				// own. Terrain is regenerated only when it is turned on and no terrain box is
				// defined yet.
				mStruWalkerDocument.DisplayTerrain = value;
				if (value && !mStruWalkerDocument.TerrainBox.IsDefined)
					mStruWalkerDocument.RegenerateTerrain();
				InvalidateView();
			}
		}
		private bool mDisplayGrid, mDisplayAxes, mDisplayClashes, mDisplayClashResultLabels, mClashResultsAlwaysOnTop;
		private bool mDisplayCentreOfGravity, mDisplayGroundPlane, mDisplayPlanes;

		public Color GridColor { get { return mGridColor; } set { mGridColor = value; InvalidateView(); } }
		public Color AxesColor { get { return mAxesColor; } set { mAxesColor = value; InvalidateView(); } }
		public Color GroundPlaneColor { get { return mGroundPlaneColor; } set { mGroundPlaneColor = value; InvalidateView(); } }
		public Color EdgeColor { get; private set; }
		private Color mGridColor, mAxesColor, mGroundPlaneColor;

		public Color HighlightColor
		{
			get { return mHighlightColor; }
			set
			{
				// Written to the field and the document together. UpdateDocumentSettings copies
				// the field to any later document.
				mHighlightColor = mStruWalkerDocument.HighlightColor = value;
				InvalidateView();
			}
		}
		private Color mHighlightColor;

		public GroundPlane GroundPlane
		{
			get { return mStruWalkerDocument.GroundPlane; }
		}

		public Background Background
		{
			// Read from a fresh snapshot of the document's scene settings each time.
			get { return mStruWalkerDocument.SaveSceneSettings().Background; }
			set { ApplySceneSettings(new SceneSettings(value)); }
		}

		public bool FullScreen
		{
			get { return mFullScreenForm != null; }
		}

		/// <summary>
		/// Shows the 3D view alone on a borderless window over the whole screen, or puts it back.
		/// </summary>
		public void SetFullScreen(bool fullScreen)
		{
			// Nothing happens without a view, or when the view is already in the requested state.
			if (mView3DControl == null || fullScreen == FullScreen)
				return;
			if (fullScreen)
			{
				mFullScreenForm = new Form { FormBorderStyle = FormBorderStyle.None, WindowState = FormWindowState.Maximized, ShowInTaskbar = false };
				// Adding the view to the new form takes it out of this control, since a control
				// has only one parent. Showing the form with ParentForm as owner keeps it above
				// the main window.
				mFullScreenForm.Controls.Add(mView3DControl);
				mFullScreenForm.Show(ParentForm);
			}
			else
			{
				// The view is put back before the form is disposed; disposing the form first would
				// dispose the view with it.
				Controls.Add(mView3DControl);
				mView3DControl.BringToFront();
				mFullScreenForm.Dispose();
				mFullScreenForm = null;
			}
			mView3DControl.Focus();
		}

		public void SetFieldOfView(double fieldOfView, bool animate)
		{
			mView3DControl.Camera.SetFieldOfView(fieldOfView, animate);
			mView3DControl.Invalidate();
		}

		private void InvalidateView()
		{
			if (mView3DControl != null)
				mView3DControl.Invalidate();
		}

		/// <summary>
		/// The stand-in view draws wireframes, so there are no textures to load.
		/// </summary>
		private void LoadTextures()
		{
		}

		#endregion

		#region Entities and selection

		public IEnumerable<Entity> GetAllEntities()
		{
			return mStruWalkerDocument.AllEntities;
		}

		public IEnumerable<Assembly> GetAllAssemblies()
		{
			return mStruWalkerDocument.Models.SelectMany(model => model.Assemblies);
		}

		public IEnumerable<Entity> GetSelectedEntities()
		{
			return mStruWalkerDocument.SelectedEntities;
		}

		public IEnumerable<Assembly> GetSelectedAssemblies()
		{
			return mStruWalkerDocument.SelectedAssemblies;
		}

		public IEnumerable<Body> GetSelectedBodies()
		{
			// Yields one body per selected entity, and duplicates are not removed.
			return GetSelectedEntities().Select(entity => entity.Body);
		}

		public Box GetSelectedBoundingBox()
		{
			// Starts as a new Box and grows by each selected entity's world box. With nothing
			// selected, the box is returned as constructed.
			Box box = new Box();
			foreach (Entity entity in GetSelectedEntities())
				box.Expand(entity.WorldBoundingBox);
			return box;
		}

		public bool SelectionHasAttribute(string key)
		{
			object value;
			// True when any selected entity, or its body, holds the key; the value found is
			// discarded.
			return GetSelectedEntities().Any(entity => entity.GetAttribute(key, out value) || entity.Body.GetAttribute(key, out value));
		}

		/// <summary>
		/// Adds the entities of the assemblies and of all their child assemblies to <paramref name="entities"/>.
		/// </summary>
		public List<Entity> EntityIteration(List<Assembly> assemblies, List<Entity> entities)
		{
			// Walks depth first, so an assembly's entities come before those of its children. The
			// same list is filled and returned with duplicates kept, so callers that need each
			// entity once apply Distinct.
			foreach (Assembly assembly in assemblies)
			{
				entities.AddRange(assembly.Entities);
				EntityIteration(assembly.GetChildAssemblies(false).ToList(), entities);
			}
			return entities;
		}

		/// <summary>
		/// The assemblies with all their parent assemblies, innermost first.
		/// </summary>
		public List<Assembly> AssemblyIteration(List<Assembly> assemblies)
		{
			List<Assembly> result = new List<Assembly>();
			foreach (Assembly assembly in assemblies)
			{
				// Each assembly is followed up to its root: for A inside B inside C, the result
				// gains A, B, C. A parent shared by several assemblies is added once for each of
				// them.
				for (Assembly parent = assembly; parent != null; parent = parent.ParentAssembly)
					result.Add(parent);
			}
			return result;
		}

		/// <summary>
		/// The entities a pick of <paramref name="entity"/> selects in the current selection mode.
		/// </summary>
		private IEnumerable<Entity> GetSelectionFor(Entity entity)
		{
			// Assembly mode takes the entity's direct parent assembly and TopAssembly mode its
			// top-level one. Any other mode, or an entity without such an assembly, selects the
			// entity alone.
			Assembly assembly = CurrentSelectionMode == SelectionMode.Assembly ? entity.ParentAssembly
				: CurrentSelectionMode == SelectionMode.TopAssembly ? entity.TopLevelAssembly : null;
			return assembly == null ? new[] { entity } : (IEnumerable<Entity>)EntityIteration(new List<Assembly> { assembly }, new List<Entity>());
		}

		#endregion

		#region Visibility, isolation and display

		/// <summary>
		/// Shows only the given entities (and those the user has not hidden among them).
		/// </summary>
		public void IsolateEntities(IEnumerable<Entity> entities, bool fitView)
		{
			// A set makes the membership test quick for every entity in the document. Only the On
			// flag changes, so entities with Visible cleared stay hidden.
			HashSet<Entity> shown = new HashSet<Entity>(entities);
			foreach (Entity entity in GetAllEntities())
				entity.SetFlag(Entity.DisplayFlag.On, shown.Contains(entity));
			if (fitView && mView3DControl != null)
			{
				// The fit uses only the shown entities' world boxes. When none of them has a
				// defined box, the camera stays where it is.
				Box box = new Box();
				foreach (Entity entity in shown)
					box.Expand(entity.WorldBoundingBox);
				if (box.IsDefined)
					mView3DControl.Camera.FitBox(box, AnimateViews);
			}
			InvalidateView();
		}

		public void IsolateSelected(bool fitView)
		{
			IsolateEntities(GetSelectedEntities().ToList(), fitView);
		}

		/// <summary>
		/// Ends an isolation: every entity not hidden by the user is shown again, and one left with
		/// neither edges nor faces (as comparison leaves the unchanged ones) gets both back.
		/// </summary>
		public void ResetIsolate(bool fitView)
		{
			foreach (Entity entity in GetAllEntities())
			{
				entity.SetFlag(Entity.DisplayFlag.On, true);
				if (!entity.ShowEdges && !entity.ShowFaces)
					SetDisplay(entity, Entity.DisplayFlag.EdgesAndFaces);
			}
			if (fitView && mView3DControl != null)
				FitViewToTransformedClippedBox();
			InvalidateView();
		}

		public void HideSelected()
		{
			// The selection is copied to a list first, because the loop clears Selected on each
			// entity it walks.
			foreach (Entity entity in GetSelectedEntities().ToList())
			{
				entity.SetFlag(Entity.DisplayFlag.Visible, false);
				entity.Selected = false;
			}
			// OnSelectionChanged both redraws and tells listeners the selection has shrunk.
			OnSelectionChanged();
		}

		/// <summary>Sets how every entity is drawn: edges, faces or both.</summary>
		public void SetAllEntityVisibility(Entity.DisplayFlag display)
		{
			foreach (Entity entity in GetAllEntities())
			{
				// Besides setting the edge and face bits, this undoes any hide or isolation by
				// setting Visible and On on every entity.
				SetDisplay(entity, display);
				entity.SetFlag(Entity.DisplayFlag.Visible, true);
				entity.SetFlag(Entity.DisplayFlag.On, true);
			}
			InvalidateView();
		}

		public void SetDisplayEdgesOnSelected()
		{
			SetSelectedDisplay(Entity.DisplayFlag.Edges);
		}

		public void SetDisplayFacesOnSelected()
		{
			SetSelectedDisplay(Entity.DisplayFlag.Faces);
		}

		public void SetDisplayEdgesAndFacesOnSelected()
		{
			SetSelectedDisplay(Entity.DisplayFlag.EdgesAndFaces);
		}

		private void SetSelectedDisplay(Entity.DisplayFlag display)
		{
			foreach (Entity entity in GetSelectedEntities())
			{
				SetDisplay(entity, display);
				entity.SetFlag(Entity.DisplayFlag.Visible, true);
			}
			InvalidateView();
		}

		private static void SetDisplay(Entity entity, Entity.DisplayFlag display)
		{
			// Clears the edge and face bits, keeps every other flag, and takes only the edge and
			// face bits from the argument. An entity with Visible and Edges, given Faces, ends
			// with Visible and Faces.
			entity.DisplayFlags = (entity.DisplayFlags & ~Entity.DisplayFlag.EdgesAndFaces) | (display & Entity.DisplayFlag.EdgesAndFaces);
		}

		/// <summary>The display states found in the selection, each once.</summary>
		public List<DisplayState> GetSelectedDisplayState()
		{
			// Visibility is tested first, so a hidden entity counts as Hidden whatever its edges
			// and faces. An entity shown with neither edges nor faces also counts as Hidden.
			return GetSelectedEntities().Select(entity =>
				(entity.DisplayFlags & Entity.DisplayFlag.Visible) == 0 ? DisplayState.Hidden
				: entity.ShowEdges && entity.ShowFaces ? DisplayState.EdgesAndFaces
				: entity.ShowEdges ? DisplayState.Edges
				: entity.ShowFaces ? DisplayState.Faces : DisplayState.Hidden).Distinct().ToList();
		}

		public void SetSelectedDisplayColour(Color color)
		{
			foreach (Entity entity in GetSelectedEntities())
				entity.DisplayColor = color;
			InvalidateView();
		}

		public void SetSelectedEdgeDisplayColour(Color color)
		{
			foreach (Entity entity in GetSelectedEntities())
				entity.EdgeDisplayColor = color;
			InvalidateView();
		}

		/// <summary>
		/// Sets the face or edge transparency of the selected entities, or of every entity when
		/// nothing is selected.
		/// </summary>
		public void CombineAllEntityTransparency(byte alpha, bool setEdgeTransparency)
		{
			List<Entity> entities = GetSelectedEntities().ToList();
			// Alpha is used as the colour alpha when drawing, so 255 is opaque and 0 fully clear.
			// With nothing selected, the whole document changes.
			foreach (Entity entity in entities.Count > 0 ? entities : GetAllEntities())
			{
				if (setEdgeTransparency)
					entity.EdgeTransparency = alpha;
				else
					entity.Transparency = alpha;
			}
			InvalidateView();
		}

		/// <summary>Makes every entity opaque again.</summary>
		public void SetAllEntityTransparency()
		{
			foreach (Entity entity in GetAllEntities())
				entity.Transparency = entity.EdgeTransparency = 255;
			InvalidateView();
		}

		public void CacheAllEntityColors()
		{
			// Replaces any earlier cache with the current colour of every entity.
			mCachedColors = GetAllEntities().ToDictionary(entity => entity, entity => entity.DisplayColor);
		}

		public void RestoreAllCachedEntityColors()
		{
			// Only entities present at the last cache are restored; entities loaded since then
			// keep their colours.
			foreach (KeyValuePair<Entity, Color> pair in mCachedColors)
				pair.Key.DisplayColor = pair.Value;
			InvalidateView();
		}

		/// <summary>
		/// Works out the centre of gravity of the selected entities, or of the whole top-level
		/// assemblies they belong to, and adds it to the model of the first of them. Each entity
		/// counts with its "Weight" (or its box volume when it has none) at its own centre of
		/// gravity attribute (or its box centre).
		/// </summary>
		public void DisplaySelectedEntitiesCentreOfGravity(bool assembly)
		{
			List<Entity> entities = GetSelectedEntities().ToList();
			if (assembly)
			{
				// Each top-level assembly is counted once even when several selected entities
				// share it. Distinct on the entities then drops repeats from the walk.
				List<Assembly> assemblies = entities.Select(entity => entity.TopLevelAssembly).Where(a => a != null).Distinct().ToList();
				entities = EntityIteration(assemblies, new List<Entity>()).Distinct().ToList();
			}
			if (entities.Count == 0)
				return;

			Vector3 sum = Vector3.Zero;
			double total = 0;
			foreach (Entity entity in entities)
			{
				Vector3 centre = entity.WorldCentre;
				Vector3 local = Vector3.Zero;
				// The attribute is read under either spelling. It is a point in the entity's own
				// frame, so WorldTransform carries it into world space.
				if (entity.GetAttributeRecursive("CentreOfGravity", out local) || entity.GetAttributeRecursive("Centre Of Gravity", out local))
					centre = entity.WorldTransform * local;
				Mass mass;
				double weight = entity.GetAttributeRecursive("Weight", out mass) ? mass.Kilograms : BoxVolume(entity.BoundingBox);
				sum += centre * weight;
				total += weight;
			}
			// This is the weighted mean: weights 1 at x = 0 and 3 at x = 4 give (0×1 + 4×3) / 4 =
			// 3. With a total of zero, the first entity's centre is used. Each call adds one more
			// point to the first entity's model.
			entities[0].ParentModel.CentresOfGravity.Add(total > 0 ? sum / total : entities[0].WorldCentre);
			// Setting this flag also redraws, so the new point appears at once.
			DisplayCentreOfGravity = true;
		}

		private static double BoxVolume(Box box)
		{
			Vector3 size = box.Size;
			// An undefined box gives a volume of 0, so an entity with such a box and no Weight
			// adds nothing to the mean.
			return box.IsDefined ? size.X * size.Y * size.Z : 0;
		}

		#endregion

		#region Drawings

		/// <summary>The drawing kinds the selection has stored drawings of.</summary>
		public List<DrawingType> GetSelectionDrawings()
		{
			List<DrawingType> types = new List<DrawingType>();
			foreach (DrawingType type in Enum.GetValues(typeof(DrawingType)))
			{
				// GetSelectedDrawings is lazy, so Any stops at the first drawing found for each
				// kind.
				if (GetSelectedDrawings(type).Any())
					types.Add(type);
			}
			return types;
		}

		public void ShowSelectedDrawings(DrawingType type)
		{
			IStruWalkerFormInterface form = ParentForm as IStruWalkerFormInterface;
			// Each extracted path goes to the host form, which must implement
			// IStruWalkerFormInterface to show it.
			foreach (string path in ExtractSelectedDrawingFiles(type))
			{
				if (form != null)
					form.ShowDrawing(path);
			}
		}

		public void PrintSelectedDrawings(DrawingType type)
		{
			IStruWalkerFormInterface form = ParentForm as IStruWalkerFormInterface;
			foreach (string path in ExtractSelectedDrawingFiles(type))
			{
				if (form != null)
					form.PrintDrawing(path, true);
			}
		}

		/// <summary>
		/// The stored drawings of the selection of one kind, with the model holding each: the
		/// fabrication and shaft drawings of the selected bodies, the drawings of the fittings
		/// under the selected entities, and the drawings of the selected assemblies.
		/// </summary>
		private IEnumerable<KeyValuePair<StruWalkerModel, DrawingFile>> GetSelectedDrawings(DrawingType type)
		{
			HashSet<DrawingFile> found = new HashSet<DrawingFile>();
			List<KeyValuePair<StruWalkerModel, AttributeOwner>> owners = new List<KeyValuePair<StruWalkerModel, AttributeOwner>>();
			// Shaft drawings are stored under their own attribute key; every other kind uses
			// Drawing.
			string key = type == DrawingType.Shaft ? "ShaftDrawing" : "Drawing";
			// A kind without a case adds no owners and so yields nothing.
			switch (type)
			{
				case DrawingType.Fabrication:
				case DrawingType.Shaft:
					owners.AddRange(GetSelectedEntities().Select(e => new KeyValuePair<StruWalkerModel, AttributeOwner>(e.ParentModel, e.Body)));
					break;
				case DrawingType.Fitting:
					// Fittings are the child entities of each selected entity, taken with
					// GetChildEntities(true); their bodies hold the drawing names.
					owners.AddRange(GetSelectedEntities().SelectMany(e => e.GetChildEntities(true)).Select(e => new KeyValuePair<StruWalkerModel, AttributeOwner>(e.ParentModel, e.Body)));
					break;
				case DrawingType.Assembly:
					owners.AddRange(GetSelectedAssemblies().Select(a => new KeyValuePair<StruWalkerModel, AttributeOwner>(a.ParentModel, a)));
					break;
			}
			foreach (KeyValuePair<StruWalkerModel, AttributeOwner> owner in owners)
			{
				string drawing = null;
				DrawingFile file;
				// The attribute holds a drawing name, which is looked up in the owning model's
				// drawings container. The set yields each file only once, even when several owners
				// name it.
				if (owner.Value.GetAttribute(key, ref drawing) && drawing != null &&
					owner.Key.DrawingsContainer.DrawingFiles.TryGetValue(drawing, out file) && found.Add(file))
				{
					// As an iterator this runs only when enumerated, so each caller walks the
					// selection afresh.
					yield return new KeyValuePair<StruWalkerModel, DrawingFile>(owner.Key, file);
				}
			}
		}

		/// <summary>Writes the drawings of one kind to a temporary folder and returns their paths.</summary>
		private List<string> ExtractSelectedDrawingFiles(DrawingType type)
		{
			// A fixed folder under the temp path is reused, so files from earlier calls are
			// overwritten at the same paths.
			string folder = Path.Combine(Path.GetTempPath(), "StruWalkerDrawings");
			Directory.CreateDirectory(folder);
			List<string> paths = new List<string>();
			foreach (KeyValuePair<StruWalkerModel, DrawingFile> drawing in GetSelectedDrawings(type))
			{
				// Dependencies are written before the drawing that needs them, and only the
				// drawings' own paths are returned.
				foreach (DrawingFile dependency in drawing.Value.Dependencies)
				{
					string dependencyPath = GetPathInsideFolder(folder, dependency.RelativePath);
					// A null from GetPathInsideFolder skips that file. CreateDirectory makes any
					// missing subfolders of the relative path and does nothing for ones that
					// exist.
					if (dependencyPath != null)
					{
						Directory.CreateDirectory(Path.GetDirectoryName(dependencyPath));
						File.WriteAllBytes(dependencyPath, dependency.Data);
					}
				}
				string path = GetPathInsideFolder(folder, drawing.Value.RelativePath);
				if (path != null)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllBytes(path, drawing.Value.Data);
					paths.Add(path);
				}
			}
			return paths;
		}

		#endregion

		#region Markups and annotations

		public void AddMarkUp(MarkUp markUp)
		{
			mStruWalkerDocument.MarkUps.Add(markUp);
			OnMarkUpAdded(markUp);
		}

		public void RemoveMarkUp(MarkUp markUp)
		{
			// The event and redraw happen only for a markup that was in the list, and a markup
			// being edited stops being the active one.
			if (mStruWalkerDocument.MarkUps.Remove(markUp))
			{
				if (mActiveMarkUp == markUp)
					mActiveMarkUp = null;
				OnMarkUpRemoved(markUp);
				InvalidateView();
			}
		}

		/// <summary>Ends the markup being edited without keeping the edit.</summary>
		public void DisableMarkUpControls()
		{
			FinishEditMarkUp(false);
		}

		private void DeleteRedLine()
		{
			EventHandler<MarkUpEventArgs> handler = OnRedLineDeleted;
			// Raised only while a markup is being edited.
			if (handler != null && mActiveMarkUp != null)
				handler(this, new MarkUpEventArgs(mActiveMarkUp));
		}

		private void MarkUpCompleted(bool saveChanges)
		{
			FinishEditMarkUp(saveChanges);
		}

		private void FinishEditMarkUp(bool saveChanges)
		{
			if (mActiveMarkUp == null)
				return;
			// MarkUpChanged is raised only when the edit is kept; either way, the markup stops
			// being active.
			if (saveChanges)
				OnMarkUpChanged(mActiveMarkUp);
			mActiveMarkUp = null;
			InvalidateView();
		}

		public void AddAnnotation(Annotation annotation)
		{
			mStruWalkerDocument.Annotations.Add(annotation);
			OnAnnotationAdded(annotation);
			// The editor opens straight away for the new annotation.
			EditAnnotation(annotation);
		}

		/// <summary>Opens the text and category editor at the annotation's label.</summary>
		public void EditAnnotation(Annotation annotation)
		{
			mActiveAnnotation = annotation;
			// The editor is created once, hooked up and added to this control, then reused for
			// every later annotation.
			if (mAnnotationEditControl == null)
			{
				mAnnotationEditControl = new AnnotationEditControl();
				mAnnotationEditControl.FinishEditEvent += AnnotationEditControl_FinishEditEvent;
				mAnnotationEditControl.CancelEditEvent += AnnotationEditControl_CancelEditEvent;
				mAnnotationEditControl.Leave += AnnotationEditControl_Leave;
				Controls.Add(mAnnotationEditControl);
			}
			// The category choices are the distinct non-empty categories already used in the
			// document.
			mAnnotationEditControl.SetCategories(mStruWalkerDocument.Annotations.Select(a => a.Category).Where(c => c.Length > 0).Distinct());
			mAnnotationEditControl.AnnotationText = annotation.Text;
			mAnnotationEditControl.CategoryText = annotation.Category;
			// The editor is placed at the label's text rectangle in the view, so it covers the
			// text being changed.
			mAnnotationEditControl.Location = annotation.GetTextRectangle(mView3DControl).Location;
			mAnnotationEditControl.Visible = true;
			mAnnotationEditControl.BringToFront();
			mAnnotationEditControl.StartEdit();
		}

		/// <summary>
		/// Closes the editor; a new annotation left without text is removed.
		/// </summary>
		private void FinishEditAnnotation(bool saveChanges)
		{
			if (mActiveAnnotation == null)
				return;
			if (saveChanges)
			{
				mActiveAnnotation.Text = mAnnotationEditControl.AnnotationText;
				mActiveAnnotation.Category = mAnnotationEditControl.CategoryText;
			}
			// Tested after the edits are copied, so saving an empty text deletes the annotation.
			// Cancelling keeps the old text, so an annotation is deleted then only if its text was
			// already empty.
			if (mActiveAnnotation.Text.Length == 0)
			{
				DeleteActiveAnnotation();
				return;
			}
			Annotation annotation = mActiveAnnotation;
			mActiveAnnotation = null;
			mAnnotationEditControl.Visible = false;
			if (saveChanges)
				OnAnnotationChanged(annotation);
			mView3DControl.Focus();
			InvalidateView();
		}

		private void DeleteActiveAnnotation()
		{
			Annotation annotation = mActiveAnnotation;
			// Cleared before removal so nothing treats the annotation as still being edited.
			// AnnotationRemoved is raised only if the annotation was in the list.
			mActiveAnnotation = null;
			if (mAnnotationEditControl != null)
				mAnnotationEditControl.Visible = false;
			if (annotation != null && mStruWalkerDocument.Annotations.Remove(annotation))
				OnAnnotationRemoved(annotation);
			InvalidateView();
		}

		/// <summary>Gives each annotation category its own colour.</summary>
		public void AssignAnnotationColorsByCategory()
		{
			// Categories, in first-seen order, are spread evenly round the hue circle: three
			// categories get 0, 120 and 240 degrees. With no annotations the loop never runs, so
			// the division is never reached.
			List<string> categories = mStruWalkerDocument.Annotations.Select(a => a.Category).Distinct().ToList();
			foreach (Annotation annotation in mStruWalkerDocument.Annotations)
				annotation.Color = StruWalkerDocument.ColorFromHue(360.0 * categories.IndexOf(annotation.Category) / categories.Count);
		}

		#endregion

		#region Erection sequence and tooltip

		public void GenerateErectionSequenceFromAttribute(AttributeDefinition attribute)
		{
			ErectionSequenceAnimator animator = new ErectionSequenceAnimator(this);
			// The new animator replaces the held one only after generation returns, so a failing
			// generation leaves the old animator in place.
			animator.GenerateErectionSequenceFromAttribute(attribute);
			mErectionSequenceAnimator = animator;
		}

		public void HideToolTip()
		{
			// Does nothing before the view exists.
			if (mView3DControl != null)
				mToolTip.Hide(mView3DControl);
		}

		#endregion

		#region Loading

		/// <summary>
		/// Loads a .bswx file: into a new document, into the current one when importing, or into
		/// a separate document handed to <see cref="AlternateModelImportCompleted"/>.
		/// </summary>
		public void LoadDocumentFromFile(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			LoadDocumentFromFile(fileName, importToExistingDocument, waitUntilFinished, useAlternateImportHandling, null);
		}

		public void LoadDocumentFromFile(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling, ImportSelectionResult? selectionResult)
		{
			// Filled by BswxFile.Read, together with cameraPath, which receives the file's key
			// frames.
			CameraSetup? camera;
			CameraPath cameraPath = new CameraPath();
			StruWalkerDocument document;
			try
			{
				document = BswxFile.Read(fileName, out camera, cameraPath);
			}
			catch (Exception exception)
			{
				// A read failure shows its message and raises ModelLoadFailed, leaving the current
				// document as it was.
				MessageBox.Show(this, exception.Message, StruCadSystemStrings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				OnModelLoadFailed();
				return;
			}
			// The import choices are applied to the loaded document before anything else sees it.
			if (selectionResult.HasValue)
				ApplyImportSelection(document, selectionResult.Value);
			if (StruWalkerSettings.Default.FilterModelOnLoad)
			{
				using (Forms.ModelImportFilterForm filter = new Forms.ModelImportFilterForm(document))
				{
					// Cancelling the filter ends the load with nothing changed and no failure
					// event.
					if (filter.ShowDialog(this) != DialogResult.OK)
						return;
					document = filter.FilteredDocument;
				}
			}

			if (useAlternateImportHandling)
			{
				// Listeners receive the loaded document itself; the current document, camera and
				// view are untouched.
				EventHandler<ModelImportCompleteEventArgs> handler = AlternateModelImportCompleted;
				if (handler != null)
					handler(this, new ModelImportCompleteEventArgs(document));
				return;
			}

			// Merging needs a current document with models. An import into an empty document takes
			// the replace branch, but the camera below is still handled as for an import.
			if (importToExistingDocument && mStruWalkerDocument.Models.Count > 0)
			{
				// The models are copied to a list because RemoveModel changes the loaded
				// document's models while the loop moves them one by one.
				foreach (StruWalkerModel model in document.Models.ToList())
				{
					document.RemoveModel(model);
					mStruWalkerDocument.AddModel(model);
				}
				// The remaining collections are appended as they are, and the merge marks the
				// document as changed.
				mStruWalkerDocument.ClashJobs.AddRange(document.ClashJobs);
				mStruWalkerDocument.ClashSelectionSets.AddRange(document.ClashSelectionSets);
				mStruWalkerDocument.ViewPoints.AddRange(document.ViewPoints);
				mStruWalkerDocument.MarkUps.AddRange(document.MarkUps);
				mStruWalkerDocument.Annotations.AddRange(document.Annotations);
				ChangesMade = true;
			}
			else
			{
				bool cancel;
				// When UnloadModel reports a cancel, the load stops and the current document is
				// kept.
				UnloadModel(out cancel);
				if (cancel)
					return;
				// The old document stops reporting box changes before it is dropped;
				// OnModelChanged subscribes the new one.
				mStruWalkerDocument.BoundingBoxChanged -= StruWalkerDocument_BoundingBoxChanged;
				mStruWalkerDocument = document;
				ChangesMade = false;
			}

			// A document saved without clip planes gets the default ones round its models.
			if (mStruWalkerDocument.ClipPlanes.Count == 0)
				mStruWalkerDocument.SetupDefaultClipPlanes();
			// Pushes units and highlight colour into the new document, updates the camera and
			// raises ModelChanged.
			OnModelChanged();
			if (mView3DControl != null)
			{
				// The file's camera is used only when the document was replaced. An import, or a
				// file without a camera, fits the view instead.
				if (camera.HasValue && !importToExistingDocument)
					mView3DControl.Camera.CameraSetup = camera.Value;
				else
					FitViewToTransformedClippedBox();
				if (!importToExistingDocument)
				{
					// The file's camera path replaces the one of the document before.
					mView3DControl.Camera.CameraPath.ClearKeyFrames();
					mView3DControl.Camera.CameraPath.CameraKeyFrames.AddRange(cameraPath.CameraKeyFrames);
					mView3DControl.Camera.CameraPath.Loop = cameraPath.Loop;
				}
			}
			// Runs only after a load has been applied; alternate handling, failed reads and
			// cancelled loads never reach this point.
			if (AutoSave && !string.IsNullOrEmpty(AutoSaveFileName))
				SaveModelNoPrompts(AutoSaveFileName);
		}

		/// <summary>
		/// Leaves out of a loaded document what the import choices exclude (parts by their body
		/// kind), grids and user attributes, colours the parts by kind unless by layer, and applies the display options or the
		/// chosen grid, axes and edge colours.
		/// </summary>
		private void ApplyImportSelection(StruWalkerDocument document, ImportSelectionResult selection)
		{
			if (!selection.ImportClashes)
				document.ClashJobs.Clear();
			if (!selection.ImportAnnotations)
				document.Annotations.Clear();
			if (!selection.ImportFileAttachments)
			{
				foreach (Entity entity in document.AllEntities)
					entity.RemoveAttribute("FileAttachments");
			}
			foreach (StruWalkerModel model in document.Models)
			{
				if (!selection.ImportGrids)
				{
					model.Grid.Lines.Clear();
					model.Grid.GridLevels.Clear();
				}
				// When user attributes are kept, only the grid step applies to this model.
				if (selection.ImportEUAs)
					continue;
				// User attributes are the keys starting "EUA".
				foreach (AttributeDefinition definition in model.AttributeDefinitions.Where(definition => definition.Key != null && definition.Key.StartsWith("EUA")).ToList())
				{
					model.AttributeDefinitions.Remove(definition);
					foreach (AttributeOwner owner in model.Entities.Concat<AttributeOwner>(model.Assemblies))
						owner.RemoveAttribute(definition.Key);
				}
			}
			// Maps each body kind to whether it is imported and to the colour it gets.
			Dictionary<Body.BodyType, KeyValuePair<bool, Color>> kinds = new Dictionary<Body.BodyType, KeyValuePair<bool, Color>>
			{
				{ Body.BodyType.Member, new KeyValuePair<bool, Color>(selection.ImportMembers, selection.MemberColor) },
				{ Body.BodyType.Plate, new KeyValuePair<bool, Color>(selection.ImportPlates, selection.PlateColor) },
				{ Body.BodyType.Cleat, new KeyValuePair<bool, Color>(selection.ImportCleats, selection.CleatColor) },
				{ Body.BodyType.Bolt, new KeyValuePair<bool, Color>(selection.ImportBolts, selection.BoltColor) },
				{ Body.BodyType.Weld, new KeyValuePair<bool, Color>(selection.ImportWelds, selection.WeldColor) }
			};
			// Copied to a list because removing an entity changes the document's entities.
			// Entities without a BodyType attribute, or of a kind not in the table, stay as
			// loaded.
			foreach (Entity entity in document.AllEntities.ToList())
			{
				Body.BodyType kind;
				KeyValuePair<bool, Color> choice;
				if (!entity.Body.GetAttribute("BodyType", out kind) || !kinds.TryGetValue(kind, out choice))
					continue;
				// An excluded kind is removed from its model. An imported kind takes the chosen
				// colour as both display and initial colour, unless layer colours are kept.
				if (!choice.Key)
					entity.ParentModel.RemoveEntity(entity);
				else if (!selection.UseLayerColor)
					entity.DisplayColor = entity.InitialColor = choice.Value;
			}
			// These display flags and colours are this control's own properties, so they last
			// beyond the load. Either the option flags or the colours are applied, never both.
			if (selection.UseOptions)
			{
				DisplayAxes = selection.DisplayAxes;
				DisplayGrid = selection.DisplayModelGrid;
				DisplayClashes = selection.DisplayClashes;
				DisplayGroundPlane = selection.DisplayGroundPlane;
				DisplayShadows = selection.DisplayShadows;
				DisplayReflections = selection.DisplayReflections;
				DisplayTerrain = selection.DisplayTerrain;
			}
			else
			{
				GridColor = selection.GridColor;
				AxesColor = selection.AxesColor;
				foreach (Entity entity in document.AllEntities)
					entity.EdgeDisplayColor = selection.EdgeColor;
			}
		}

		/// <summary>
		/// Hands a file of another format to the maker's importer, which can't read it in this
		/// build, so nothing is loaded.
		/// </summary>
		private void ImportForeignFile(string fileName)
		{
			ModelImporter.Import(fileName);
			OnModelLoadFailed();
		}

		private void OnModelLoadFailed()
		{
			EventHandler handler = ModelLoadFailed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>The older binary .bsw format is read by the maker's importer.</summary>
		public void LoadDocumentFromBsw(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling, ImportSelectionResult? selectionResult = null)
		{
			ImportForeignFile(fileName);
		}

		/// <summary>
		/// Like the .bsw loader, every loader below passes only a file name to ImportForeignFile.
		/// The Sellario loaders receive text or a stream rather than a path, so they pass a fixed
		/// name.
		/// </summary>
		public void LoadDocumentFromVrml(string fileName, StruWalkerModel targetModel, bool importToExistingDocument, double scale, bool waitUntilFinished, bool useAlternateImportHandling, ImportSelectionResult? selectionResult = null)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromCis2(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromSTEP(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromIFC(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromSdsXml(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromBocadXml(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromMbsXml(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromIGES(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromIModel(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromOpenDWG(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromGtc(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromSat(string fileName, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromSharedProject(string fileName, bool waitUntilFinished)
		{
			ImportForeignFile(fileName);
		}

		public void LoadDocumentFromSellarioTextXml(string textXml, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile("Sellario.xml");
		}

		public void LoadDocumentFromSellarioMemoryStream(MemoryStream stream, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
		{
			ImportForeignFile("Sellario.xml");
		}

		#endregion

		#region 3D view callbacks

		/// <summary>
		/// Draws the scene background, the visible entities of the visible models (the edges of
		/// their boxes), then the annotations, clashes, centres of gravity, ground, terrain and
		/// axes, inside the document's clip planes and sectioning box.
		/// </summary>
		private View3DControl.DrawResult DrawCallback(View3DControl view)
		{
			// The background and clip-plane display are read from the document and the control on
			// every frame, so a change needs only a redraw.
			view.Background = mStruWalkerDocument.SaveSceneSettings().Background;
			view.DisplayClipPlanes = DisplayPlanes;
			// Clip planes and the section box are set before any geometry, so the entities and
			// overlays below are cut by them.
			Render.Impl.SetClipPlanes(mStruWalkerDocument.EnabledClipPlanes.Select(clipPlane => clipPlane.Plane));
			if (mStruWalkerDocument.SectioningBox.IsDefined)
				Render.Impl.SetSectionBox(mStruWalkerDocument.SectioningBox, mStruWalkerDocument.SectioningInverted);

			foreach (StruWalkerModel model in mStruWalkerDocument.Models.Where(m => m.Visible))
			{
				foreach (Entity entity in model.GetVisibleEntities().Where(e => e.ShowEdges || e.ShowFaces))
				{
					// The wireframe shows a body in its display colour; one shown by its edges alone
					// takes its edge colour.
					Color color = entity.Selected || entity.Highlighted ? HighlightColor
						: entity.ShowFaces ? Color.FromArgb(entity.Transparency, entity.DisplayColor)
						: Color.FromArgb(entity.EdgeTransparency, entity.EdgeDisplayColor);
					// Selected or highlighted entities take HighlightColor. Otherwise the alpha
					// comes from the face or edge transparency: a face transparency of 128 draws
					// the body at half alpha in its display colour.
					entity.Body.GetHighDetailSolid().Draw(entity.WorldTransform, color, Color.Empty);
				}
				if (DisplayCentreOfGravity)
				{
					// Each model's centres of gravity, added by
					// DisplaySelectedEntitiesCentreOfGravity, are drawn as coordinate systems.
					foreach (Vector3 centre in model.CentresOfGravity)
						Render.Impl.DrawCoordinateSystem(new CoordinateSystem { Origin = centre });
				}
			}

			// Document annotations and the attribute annotations of visible models are drawn
			// together, each given the background brightness.
			foreach (Annotation annotation in mStruWalkerDocument.Annotations.Concat(mStruWalkerDocument.Models.Where(m => m.Visible).SelectMany(m => m.AttributeAnnotations)))
				annotation.Draw(view, mStruWalkerDocument.BackgroundBrightness);
			if (!mStruWalkerDocument.HideMeasurements)
			{
				// Distinct draws a measurement group shared by several models only once.
				foreach (Measurements.Measurement_Group group in mStruWalkerDocument.Models.SelectMany(m => m.MeasurementGroups).Distinct())
					group.Draw(Units, ImperialPrecision);
			}
			foreach (MarkUps.MarkUp markUp in mStruWalkerDocument.MarkUps.Where(m => m.Visible))
				markUp.Draw(view);
			if (DisplayGrid)
			{
				// Each visible model's grid lines are drawn at its grid's current level, placed by
				// the model transform.
				foreach (StruWalkerModel model in mStruWalkerDocument.Models.Where(m => m.Visible))
					foreach (Measurements.GridLine line in model.Grid.Lines)
						line.Draw(model.ModelTransform, model.Grid.CurrentLevel, true, GridColor);
			}

			if (DisplayClashes)
			{
				// Only visible results of active clash jobs are drawn, as red points. A label is
				// added when labels are on and the result has notes.
				foreach (ClashResult result in mStruWalkerDocument.ClashJobs.Where(job => job.Active).SelectMany(job => job.Results).Where(r => r.Visible))
				{
					Render.Impl.SetColor(Color.Red);
					Render.Impl.DrawPoint(result.Location);
					if (DisplayClashResultLabels && result.Notes.Length > 0)
						Render.Impl.DrawTextWithBox(result.Location, result.Notes, FontManager.HorizontalAlignment.Left, FontManager.VerticalAlignment.Centre, Color.Black, Color.White, Color.Red, false);
				}
			}

			if (DisplayGroundPlane)
			{
				// The ground is outlined as the document's footprint at the ground plane's
				// elevation; an undefined footprint draws nothing.
				Box ground = mStruWalkerDocument.GetFootprint(GroundPlane.Elevation);
				if (ground.IsDefined)
					Render.Impl.DrawBoxOutline(ground, GroundPlaneColor);
			}
			if (DisplayTerrain && mStruWalkerDocument.TerrainBox.IsDefined)
				Render.Impl.DrawBoxOutline(mStruWalkerDocument.TerrainBox, Color.SaddleBrown);
			if (DisplayAxes)
				Render.Impl.DrawCoordinateSystem(new CoordinateSystem(), AxesColor);
			// The cut is the scene's: what the tool draws after it (a section box's arrows lie outside the box) is not cut.
			Render.Impl.SetClipPlanes(null);
			Render.Impl.SetSectionBox(null, false);
			// DrawComplete is raised only after the clipping has been turned off.
			EventHandler handler = DrawComplete;
			if (handler != null)
				handler(this, EventArgs.Empty);
			return View3DControl.DrawResult.Completed;
		}

		/// <summary>Draws the document's entities for a pick (see <see cref="StruWalkerDocument.PickDraw"/>).</summary>
		private void PickDrawCallback()
		{
			// The same clip planes and section box as the scene are set, so the pick is cut the
			// way the drawn scene is.
			Render.Impl.SetClipPlanes(mStruWalkerDocument.EnabledClipPlanes.Select(clipPlane => clipPlane.Plane));
			if (mStruWalkerDocument.SectioningBox.IsDefined)
				Render.Impl.SetSectionBox(mStruWalkerDocument.SectioningBox, mStruWalkerDocument.SectioningInverted);
			mStruWalkerDocument.PickDraw();
		}

		/// <summary>
		/// Selects what a pick of the selection tools hit: a click the nearest entity, a window
		/// every entity in it; in assembly modes the whole assembly. Ctrl adds to (or, for a click,
		/// toggles in) the selection; a click on nothing without Ctrl clears it.
		/// </summary>
		private void PickResultCallback(PickResultEventArgs e)
		{
			// Ctrl is read from the keyboard state at the moment the result arrives.
			bool add = (ModifierKeys & Keys.Control) == Keys.Control;
			PickResult entities;
			e.PickResult.Children.TryGetValue(PickResult.KEY_ENTITY, out entities);

			List<Entity> picked = new List<Entity>();
			// A click keeps only the entity GetPickedEntity reports. A window takes every hit,
			// with its result keyed by model index and then by entity index into the document's
			// lists.
			if (entities != null && e.PickType == View3DControl.PickType.Pick)
			{
				Vector3 point;
				Entity entity;
				if (mStruWalkerDocument.GetPickedEntity(entities, out point, out entity))
					picked.Add(entity);
			}
			else if (entities != null)
			{
				foreach (KeyValuePair<int, PickResult> model in entities.Children)
				{
					foreach (int index in model.Value.Children.Keys)
						picked.Add(mStruWalkerDocument.Models[model.Key].Entities[index]);
				}
			}

			// Every hit ends up selected, except when Ctrl-clicking one already selected: add
			// true, a Pick and Selected true give !(true), so that entity is deselected. A Ctrl
			// window only adds.
			if (!add)
				mStruWalkerDocument.DeselectAllEntities();
			// In assembly modes each hit widens to its assembly. Distinct and ToList fix the set
			// before any Selected flag changes, so no entity is toggled twice.
			foreach (Entity entity in picked.SelectMany(GetSelectionFor).Distinct().ToList())
				entity.Selected = !(add && e.PickType == View3DControl.PickType.Pick && entity.Selected);
			OnSelectionChanged();
		}

		/// <summary>
		/// When the mouse rests over an entity in enquire mode, shows its name and the attributes
		/// marked for the tooltip.
		/// </summary>
		private void IdleCallback(object sender, EventArgs e)
		{
			if (!EnquireEnabled || mView3DControl == null)
				return;
			// The mouse position is taken in the view's client coordinates, and a mouse outside
			// the view shows nothing new.
			Point mouse = mView3DControl.PointToClient(MousePosition);
			if (!mView3DControl.ClientRectangle.Contains(mouse))
				return;
			// The pick point counts Y from the bottom, hence Height minus Y. A 3 by 3 pixel area
			// around the cursor is tested.
			mView3DControl.CustomPick(new Vector2(mouse.X, mView3DControl.Height - mouse.Y), new Vector2(3, 3), PickDrawCallback, result =>
			{
				PickResult entities;
				Vector3 point;
				Entity entity;
				if (!result.PickResult.Children.TryGetValue(PickResult.KEY_ENTITY, out entities) ||
					!mStruWalkerDocument.GetPickedEntity(entities, out point, out entity))
				{
					HideToolTip();
					return;
				}
				// The tooltip starts with the entity's Name, or its InstanceID when Name is null.
				// One line follows for each non-null attribute marked VisibleInToolTip, the
				// entity's first and then its body's. The tooltip sits 16 pixels right of and
				// below the cursor.
				List<string> lines = new List<string>();
				foreach (KeyValuePair<AttributeDefinition, object> attribute in entity.Attributes.Concat(entity.Body.Attributes))
				{
					if (attribute.Key.VisibleInToolTip && attribute.Value != null)
						lines.Add(attribute.Key.Name + ": " + attribute.Value);
				}
				mToolTip.Show(string.Join(Environment.NewLine, new[] { entity.Name ?? entity.InstanceID }.Concat(lines)), mView3DControl, mouse.X + 16, mouse.Y + 16);
			});
		}

		/// <summary>Draws the document's logo in the bottom-right corner of the view.</summary>
		private View3DControl.DrawResult ScreenDrawCallback(View3DControl view)
		{
			Texture logo = mStruWalkerDocument.Logo;
			// X is the view width less the logo width less 8, so a 100-pixel logo in an 800-pixel
			// view starts at 692.
			if (logo != null && logo.Image != null)
				Render.Impl.DrawImage(logo, new Rectangle(view.ClientRectangle.Width - logo.Image.Width - 8, 8, logo.Image.Width, logo.Image.Height));
			return View3DControl.DrawResult.Completed;
		}

		#endregion
	}
}
