/*
 * Handles three jobs for the main form: repairing cell-beam data after a model loads, recording
 * models imported for comparison, and preparing the entity right-click menu before it opens.
 * FixUpCellBeams works in two stages: it groups assemblies by their assembly number, then
 * reprocesses assemblies whose main part has a matching profile prefix. If the model has no
 * assemblies, it reprocesses matching loose entities instead. The popup handler runs each time the
 * menu is about to drop down. It either cancels the menu, hands over to the clash-result menu, or
 * brings every tool's checked, enabled, visible and caption state into line with the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Imports;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

using TALLENEX.Applications.StruWalker.Controls;

using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Forms;


using Infragistics.Win.UltraWinMaskedEdit;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls.Cell_Beam;
using static TALLENEX.Applications.StruWalker.Controls.LicenseChecker;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {

        /// <summary>
        /// Runs in two stages. Stage one groups assemblies by their "Assembly Number" attribute:
        /// the first assembly with a given number goes into AssemblyDictionary, and later ones go
        /// into DuplicateAssemblyDictionary. For example, three assemblies numbered A1 put one in
        /// AssemblyDictionary and two in the duplicate list under A1.
        /// </summary>
        private void FixUpCellBeams()
        {
            var AllAssemblies = mStruWalkerControl.GetAllAssemblies().ToList();
            var DuplicateAssemblyDictionary = new Dictionary<string, List<Assembly>>();
            var AssemblyDictionary = new Dictionary<string, Assembly>();
            foreach (var Assembly in AllAssemblies)
            {
                // Assemblies without an assembly number take no part in the grouping.
                if (Assembly.GetAttribute("Assembly Number", out string AssemblyNumber))
                {
                    if (!AssemblyDictionary.ContainsKey(AssemblyNumber))
                    {
                        AssemblyDictionary.Add(AssemblyNumber, Assembly);
                    }
                    else if (!DuplicateAssemblyDictionary.ContainsKey(AssemblyNumber))
                    {
                        DuplicateAssemblyDictionary[AssemblyNumber] = new List<Assembly>
                        {
                            Assembly
                        };
                    }
                    else
                    {
                        DuplicateAssemblyDictionary[AssemblyNumber].Add(Assembly);
                    }
                }
            }

            foreach (var Assembly in AllAssemblies)
            {
                // The profile check looks at the assembly's main part, as chosen by
                // AssemblyWelding, not at every part.
                var MainPart = new AssemblyWelding(Assembly).GetMainPart(Assembly);
                // The prefix match ignores case, so a lowercase profile name still qualifies.
                if (MainPart.GetAttribute("Profile", out string Profile) && Profile.StartsWith("WESTOK", StringComparison.InvariantCultureIgnoreCase))
                {
                    // An assembly is skipped only when its main part has the validity attribute
                    // and that attribute is true; a missing or false value means it gets processed
                    // again.
                    if (MainPart.GetAttribute("Westok Beam Valid", out bool DrawingFixed) && DrawingFixed)
                    {
                        continue;
                    }

                    var CellBeam = new CellBeam(Assembly);
                    // Extractor fills both property sets. TidyUpMainDstvFile needs those sets, so
                    // extraction has to come first.
                    CellBeam.Extractor(out var CellProperties, out var BeamProperties);
                    CellBeam.SetBimReviewAttributes();
                    CellBeam.TidyUpMainDstvFile(CellProperties, BeamProperties);
                }
            }

            // Fallback for models that have no assemblies: matching entities get their review
            // attributes set, but there is no main DSTV file to tidy.
            if (AllAssemblies.Count == 0)
            {
                foreach (var Entity in mStruWalkerControl.GetAllEntities().ToList())
                {
                    if (Entity.GetAttribute("Profile", out string Profile) && Profile.StartsWith("WESTOK", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var CellBeam = new CellBeam(Entity);
                        CellBeam.Extractor(out var CellProperties, out var BeamProperties);
                        CellBeam.SetBimReviewAttributes();
                    }
                }
            }
        }

        /// <summary>
        /// The document is added only once, and the list view is rebuilt only when something new
        /// was added, so a repeated completion event for the same document changes nothing.
        /// </summary>
        private void StruWalkerControl_AlternateModelImportCompleted(object sender, ModelImportCompleteEventArgs e)
        {
            if (!mComparisonDocumentList.Contains(e.ImportedDocument))
            {
                mComparisonDocumentList.Add(e.ImportedDocument);
                mComparisonModeControl.RepopulateListView();
            }
        }

        /// <summary>
        /// Passes the chosen template straight to ApplyTemplate.
        /// </summary>
        private void ColourByAttributeTemplateForm_ApplyClicked(object sender, ApplyTemplateEventArgs e)
        {
            ApplyTemplate(e.AttributeTemplate);
        }

        /// <summary>
        /// Number of preset slots filled in the Select Assembly and Select Similar submenus. The
        /// loops index Tools[0] to Tools[24], so each of those menus has to hold at least this many
        /// tools. Entries beyond 25 are not shown.
        /// </summary>
        private readonly static int MaxSubMenuItems = 25;

        private void EntityPopupMenu_BeforeToolDropdown(object sender, CancelableToolEventArgs e)
        {
            // GetKeyState returns a negative value while the key is held down, so holding Shift
            // suppresses the menu. The menu is also suppressed in full screen, in markup or
            // measure mode, and when no model is loaded.
            if (0 > User32_DLL.GetKeyState(User32_DLL.VK_SHIFT) || mStruWalkerControl.FullScreen || ((StateButtonTool)mToolbarsManager.Tools["MarkUp"]).Checked || mStruWalkerControl.StruWalkerDocument.Models.Count == 0 || ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]).Checked)
            {
                e.Cancel = true;
                return;
            }

            // Control.MousePosition is in screen coordinates. It is converted to form client
            // coordinates so it can be hit-tested against the clash result rectangles.
            var MousePosition = PointToClient(Control.MousePosition);

            var ActiveJobs = mStruWalkerControl.StruWalkerDocument.ClashJobs.Where(job => job.Active);
            // Only visible results of active clash jobs are tested. The first rectangle under the
            // cursor wins, its menu replaces the entity menu, and the entity menu is cancelled.
            foreach (var Result in ActiveJobs.SelectMany(activeJob => activeJob.Results).Where(result => result.Visible))
            {
                var Rectangle = Result.GetClashResultRectangle(mStruWalkerControl.View3DControl);
                if (Rectangle.Contains(MousePosition))
                {
                    // The clash tool is created on first use and then reused on later
                    // right-clicks.
                    if (mClashTool == null)
                    {
                        mClashTool = new ClashToolControl(mStruWalkerControl.StruWalkerDocument.ClashJobs);
                        mClashTool.SetStruWalkerControl(this.StruWalkerControl);
                    }

                    mClashTool.DisplayClashResultMenu();
                    e.Cancel = true;
                    return;
                }
            }

            var SelectedDisplayStates = mStruWalkerControl.GetSelectedDisplayState();
            // With nothing selected, the menu opens in its reduced appearance, and all the
            // selection-dependent tools below keep their previous state.
            if (SelectedDisplayStates.Count == 0)
            {
                UpdateStruWalkerControlContextMenuAppearance(false);
                return;
            }
            UpdateStruWalkerControlContextMenuAppearance(true);

            var HiddenTool = (StateButtonTool)mToolbarsManager.Tools["SelectionHidden"];
            var EdgesTool = (StateButtonTool)mToolbarsManager.Tools["SelectionEdges"];
            var FacesTool = (StateButtonTool)mToolbarsManager.Tools["SelectionFaces"];
            var EdgesAndFacesTool = (StateButtonTool)mToolbarsManager.Tools["SelectionEdgesandFaces"];

            // The click handler is detached while the Checked flags are set in code, so these
            // changes are not handled as user clicks. It is attached again once the flags are set.
            mToolbarsManager.ToolClick -= ToolbarsManager_ToolClick;

            // All four flags are cleared first and then set for each state present. A mixed
            // selection, such as some hidden and some edges-only entities, checks more than one
            // tool.
            HiddenTool.Checked = false;
            EdgesTool.Checked = false;
            FacesTool.Checked = false;
            EdgesAndFacesTool.Checked = false;

            foreach (var DisplayState in SelectedDisplayStates)
            {
                switch (DisplayState)
                {
                    case StruWalkerControl.DisplayState.Hidden:
                        HiddenTool.Checked = true;
                        break;
                    case StruWalkerControl.DisplayState.Edges:
                        EdgesTool.Checked = true;
                        break;
                    case StruWalkerControl.DisplayState.Faces:
                        FacesTool.Checked = true;
                        break;
                    case StruWalkerControl.DisplayState.EdgesAndFaces:
                        EdgesAndFacesTool.Checked = true;
                        break;
                }
            }

            mToolbarsManager.ToolClick += ToolbarsManager_ToolClick;

            var DisplayDrawingsTool = (ButtonTool)mToolbarsManager.Tools["ShowDrawings"];
            var DisplayShaftDrawingsTool = (ButtonTool)mToolbarsManager.Tools["ShowShaftDrawings"];
            var DisplayFittingsDrawingsTool = (ButtonTool)mToolbarsManager.Tools["ShowFittingDrawings"];
            var DisplayAssemblyDrawingsTool = (ButtonTool)mToolbarsManager.Tools["ShowAssemblyDrawings"];

            var CoGTool = (ButtonTool)mToolbarsManager.Tools["ShowCentresOfGravity"];
            var AssemblyCoGTool = (ButtonTool)mToolbarsManager.Tools["DisplayAssemblyCentreofGravity"];
            var CamTool = (ButtonTool)mToolbarsManager.Tools["ShowCamFile"];
            var ShopFittingsTool = (ButtonTool)mToolbarsManager.Tools["HighlightShopFittings"];

            var PrintDrawingTool = (ButtonTool)mToolbarsManager.Tools["PrintDrawing"];
            var PrintAssemblyTool = (ButtonTool)mToolbarsManager.Tools["PrintAssembly"];

            var FilesTool = (PopupControlContainerTool)mToolbarsManager.Tools["FileAttachments"];
            // The attachment controls are created once, wired to their change events and placed in
            // their popup containers. Later openings reuse the same instances.
            if (mFileAttributeControl == null)
            {
                mFileAttributeControl = new FileAttributeControl();
                mFileAttributeControl.FilesChanged += new EventHandler(FileAttributeControl_FilesChanged);

                FilesTool.Control = mFileAttributeControl;
            }

            var LinksTool = (PopupControlContainerTool)mToolbarsManager.Tools["LinkAttachments"];
            if (mLinkAttributeControl == null)
            {
                mLinkAttributeControl = new LinkAttributeControl();
                mLinkAttributeControl.LinksChanged += new EventHandler(LinkAttributeControl_LinksChanged);

                LinksTool.Control = mLinkAttributeControl;
            }

            var SelectionDrawings = mStruWalkerControl.GetSelectionDrawings();

            // Each drawing tool is enabled only when the selection has at least one drawing of
            // that type.
            DisplayDrawingsTool.SharedProps.Enabled = SelectionDrawings.Contains(StruWalkerControl.DrawingType.Fabrication);
            DisplayShaftDrawingsTool.SharedProps.Enabled = SelectionDrawings.Contains(StruWalkerControl.DrawingType.Shaft);
            DisplayFittingsDrawingsTool.SharedProps.Enabled = SelectionDrawings.Contains(StruWalkerControl.DrawingType.Fitting);
            DisplayAssemblyDrawingsTool.SharedProps.Enabled = SelectionDrawings.Contains(StruWalkerControl.DrawingType.Assembly);

            // Under a Viewer license, the print tools are not touched here, so they keep whatever
            // enabled state they already had.
            if (mLicenseState != LicenseState.Viewer)
            {
                PrintDrawingTool.SharedProps.Enabled = SelectionDrawings.Contains(StruWalkerControl.DrawingType.Fabrication);
                PrintAssemblyTool.SharedProps.Enabled = SelectionDrawings.Contains(StruWalkerControl.DrawingType.Assembly);
            }

            var SelectAssemblyTool = (PopupMenuTool)mToolbarsManager.Tools["SelectAssembly"];
            // The submenu is enabled as soon as at least one selected entity belongs to an
            // assembly.
            bool SelectAssemblyEnabled = mStruWalkerControl.GetSelectedEntities().Where(entity => entity.ParentAssembly != null).Count() > 0;
            SelectAssemblyTool.SharedProps.Enabled = SelectAssemblyEnabled;

            if (SelectAssemblyTool.SharedProps.Enabled)
            {
                var AssemblyList = new List<Assembly>();
                foreach (var Entity in mStruWalkerControl.GetSelectedEntities())
                {
                    if (Entity.ParentAssembly != null)
                    {
                        AssemblyList.Add(Entity.ParentAssembly);
                    }
                }
                AssemblyList = AssemblyList.Distinct().ToList();

                // Repeats are removed before and after AssemblyIteration, so each assembly fills
                // at most one slot whatever that call returns.
                AssemblyList = StruWalkerControl.AssemblyIteration(AssemblyList);
                AssemblyList = AssemblyList.Distinct().ToList();
                for (int i = 0; i < MaxSubMenuItems; ++i)
                {
                    // The handler is always removed first and added back only for slots in use, so
                    // no slot ever carries it twice.
                    SelectAssemblyTool.Tools[i].ToolClick -= AssemblySelect_ToolClick;
                    if (i < AssemblyList.Count)
                    {
                        string ToolCaption = SelectAssemblyTool.Tools[i].SharedProps.Caption;
                        var AssemblyItem = AssemblyList[i];
                        var ModelItem = AssemblyItem.ParentModel;
                        SetModelSource(ModelItem.Source);
                        var AttributeDefinition = ModelItem.GetAttributeDefinition(MarkAttributeKey);
                        var AttributeValue = string.Empty;
                        // If the assembly has no mark attribute, the slot keeps the caption it
                        // already had.
                        if (AssemblyItem.GetAttribute(AttributeDefinition, out AttributeValue))
                        {
                            if (AssemblyItem.ParentAssembly == null)
                            {
                                ToolCaption = AttributeValue + " (Top Assembly)";
                            }
                            else
                            {
                                // Walks up the parent chain to the top, counting steps. For
                                // example, mark B2 whose parent is a top assembly gets "B2 Rank:
                                // -1", and one more level gives "B2 Rank: -2".
                                bool topAssembly = true;
                                int step = 0;
                                while (topAssembly)
                                {
                                    AssemblyItem = AssemblyItem.ParentAssembly;
                                    step++;
                                    if (AssemblyItem.ParentAssembly == null)
                                    {
                                        topAssembly = false;
                                        ToolCaption = AttributeValue + " Rank: -" + step;
                                    }

                                }
                            }
                        }
                        SelectAssemblyTool.Tools[i].SharedProps.Caption = ToolCaption;
                        // The Tag holds a weak reference to the assembly, which is read back when
                        // the slot is clicked.
                        SelectAssemblyTool.Tools[i].Tag = new TALLENEX.Shared.Utility.WeakReference<Assembly>(AssemblyList[i]);
                        SelectAssemblyTool.Tools[i].SharedProps.Visible = true;
                        SelectAssemblyTool.Tools[i].ToolClick += AssemblySelect_ToolClick;
                    }
                    else
                    {
                        // Unused slots are hidden and lose their Tag, so no entry from an earlier
                        // opening remains clickable.
                        SelectAssemblyTool.Tools[i].Tag = null;
                        SelectAssemblyTool.Tools[i].SharedProps.Visible = false;
                    }
                }
            }

            var SelectSimilarTool = (PopupMenuTool)mToolbarsManager.Tools["SelectSimilar"];
            // With one model loaded, only the User configuration folder is read, and only if it
            // already exists. Otherwise the Select Similar slots keep their state from the
            // previous opening.
            if (mStruWalkerControl.StruWalkerDocument.Models.Count == 1)
            {
                var Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BrivoRix Ltd\\BIMReview\\SimilarEntityConfigs\\User");
                if (Directory.Exists(Folder))
                {
                    var Files = Directory.GetFiles(Folder).ToList();
                    for (int i = 0; i < MaxSubMenuItems; ++i)
                    {
                        SelectSimilarTool.Tools[i].ToolClick -= SimilarSelect_ToolClick;
                        if (i < Files.Count)
                        {
                            string ToolCaption = SelectAssemblyTool.Tools[i].SharedProps.Caption;

                            var SimilarConfig = new SimilarEntityConfiguration();
                            // Each configuration file is read from disk every time the menu opens,
                            // so edits to the files show up without a restart.
                            SimilarConfig.Read(Files[i]);

                            SelectSimilarTool.Tools[i].SharedProps.Caption = SimilarConfig.ConfigurationName;
                            SelectSimilarTool.Tools[i].Tag = new TALLENEX.Shared.Utility.WeakReference<SimilarEntityConfiguration>(SimilarConfig);
                            SelectSimilarTool.Tools[i].SharedProps.Visible = true;
                            SelectSimilarTool.Tools[i].ToolClick += SimilarSelect_ToolClick;
                        }
                        else
                        {
                            SelectSimilarTool.Tools[i].Tag = null;
                            SelectSimilarTool.Tools[i].SharedProps.Visible = false;
                        }
                    }
                }
            }
            else
            {
                // Reached when more than one model is loaded, because the zero-model case was
                // cancelled earlier.
                var DefaultFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BrivoRix Ltd\\BIMReview\\SimilarEntityConfigs\\");

                var Folders = new HashSet<string>();
                foreach (var Entity in mStruWalkerControl.StruWalkerDocument.SelectedEntities)
                {
                    // The folder name comes from the DescriptionAttribute on the ModelSource enum
                    // member, so every source in use must carry one. Otherwise attributes[0]
                    // fails.
                    var Type = typeof(StruWalkerModel.ModelSource);
                    var memInfo = Type.GetMember(Entity.ParentModel.Source.ToString());
                    var attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    var Folder = DefaultFolder + ((DescriptionAttribute)attributes[0]).Description;
                    Folders.Add(Folder);
                }
                // The User folder is always included. The HashSet collapses repeats when many
                // selected entities share a source.
                Folders.Add(DefaultFolder + "User");

                var Files = new List<string>();
                foreach (var Folder in Folders)
                {
                    if (!Directory.Exists(Folder))
                    {
                        // Missing folders are created here, unlike the single-model branch, which
                        // only reads a folder that already exists.
                        Directory.CreateDirectory(Folder);
                    }
                    // Files from all folders are joined in folder order, and only the first 25 in
                    // total fill slots.
                    Files.AddRange(Directory.GetFiles(Folder));
                }

                for (int i = 0; i < MaxSubMenuItems; ++i)
                {
                    SelectSimilarTool.Tools[i].ToolClick -= SimilarSelect_ToolClick;
                    if (i < Files.Count)
                    {
                        string ToolCaption = SelectAssemblyTool.Tools[i].SharedProps.Caption;

                        var SimilarConfig = new SimilarEntityConfiguration();
                        SimilarConfig.Read(Files[i]);

                        SelectSimilarTool.Tools[i].SharedProps.Caption = SimilarConfig.ConfigurationName;
                        SelectSimilarTool.Tools[i].Tag = new TALLENEX.Shared.Utility.WeakReference<SimilarEntityConfiguration>(SimilarConfig);
                        SelectSimilarTool.Tools[i].SharedProps.Visible = true;
                        SelectSimilarTool.Tools[i].ToolClick += SimilarSelect_ToolClick;
                    }
                    else
                    {
                        SelectSimilarTool.Tools[i].Tag = null;
                        SelectSimilarTool.Tools[i].SharedProps.Visible = false;
                    }
                }
            }

            // Either spelling of the centre-of-gravity attribute counts. Viewer licenses never get
            // these tools.
            var HasCoGAttribute = mStruWalkerControl.SelectionHasAttribute("CentreOfGravity") || mStruWalkerControl.SelectionHasAttribute("Centre Of Gravity");
            CoGTool.SharedProps.Enabled = HasCoGAttribute && mLicenseState != LicenseState.Viewer;
            // The assembly centre-of-gravity tool also needs at least one assembly in the
            // selection.
            AssemblyCoGTool.SharedProps.Enabled = HasCoGAttribute && mStruWalkerControl.GetSelectedAssemblies().Count() > 0 && mLicenseState != LicenseState.Viewer;

            // The CAM tool needs CAM files in the selection and is also blocked for Viewer
            // licenses.
            CamTool.SharedProps.Enabled = mStruWalkerControl.SelectionContainsCamFiles() && mLicenseState != LicenseState.Viewer;

            var EntityCount = mStruWalkerControl.GetSelectedEntities().Count();
            ShopFittingsTool.SharedProps.Enabled = mStruWalkerControl.SelectionHasShoppedFittings() && mLicenseState != LicenseState.Viewer;

            var AssemblyWeldingTool = (ButtonTool)mToolbarsManager.Tools["Assembly Welding"];
            var AssemblyList2 = new List<Assembly>();
            // Collects distinct top-level assemblies. Entities with no top-level assembly are
            // ignored.
            foreach (var Entity in mStruWalkerControl.GetSelectedEntities())
            {
                var Assembly = Entity.TopLevelAssembly;
                if (Assembly != null && !AssemblyList2.Contains(Assembly))
                {
                    AssemblyList2.Add(Assembly);
                }
            }
            // Assembly welding is enabled only when the whole selection lies in exactly one
            // top-level assembly. For example, parts of A1 and A2 together give two assemblies and
            // disable it.
            AssemblyWeldingTool.SharedProps.Enabled = AssemblyList2.Count == 1;

            var PopupMenu = e.Tool as PopupMenuTool;

            if (PopupMenu.Tools.Exists("Delete Selected"))
            {
                // "Delete Selected" is shown only while an assembly welding session object exists.
                PopupMenu.Tools["Delete Selected"].InstanceProps.Visible = mAssemblyWelding == null ? DefaultableBoolean.False : DefaultableBoolean.True;
            }
        }
    }
}
