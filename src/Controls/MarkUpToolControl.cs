/*
 * Shows the document's markups as tiles in an explorer bar, drives the shape tool of the active 3D
 * MarkUpTool from a toolbar, and imports or exports markups as zipped BCF topics. PopulateMarkUps
 * rebuilds the tile groups, and most actions then treat the one large tile, or the only tile, in
 * the active group as the active markup. Tiles swap between an image panel and a MarkUpDataControl
 * as they change state, and the old control is disposed each time. BCF reading and writing go
 * through a temporary work directory. Both also switch the live 3D camera to the markup's
 * viewpoint to map points, then restore it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Ionic.Zip;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class MarkUpToolControl : BaseToolControl
    {
        /// <summary>
        /// Chooses what a tile hosts. Panel is a clickable panel showing the markup's snapshot
        /// image. DataView is a MarkUpDataControl editor, used for the large tile or for a lone
        /// tile.
        /// </summary>
        public enum TileControlMode
        {
            Panel = 0,
            DataView,
        }

        #region Fields

        /// <summary>
        /// Entry names inside each topic folder of a BCF zip. Import looks them up beneath the
        /// topic folder, and export writes them beneath a folder named after the markup identifier.
        /// </summary>
        private const string BCF_MARKUP_FILE_NAME = "markup.bcf";
        private const string BCF_VIEWPOINT_FILE_NAME = "viewpoint.bcfv";
        private const string BCF_IMAGE_FILE_NAME = "snapshot.png";

        /// <summary>
        /// This is the list handed to the constructor. It is used to find models that have markups,
        /// and to detect markups that already exist on import. When it is null, load, search and
        /// create skip populating. The tiles themselves are built from StruWalkerDocument.MarkUps,
        /// not from this list.
        /// </summary>
        private List<MarkUps.MarkUp> mMarkUps;

        /// <summary>
        /// Set true by TileStateChanging and false by TileStateChanged. While it is true,
        /// MouseEnterElement shows no tooltip, so no tooltip appears during a tile resize
        /// animation.
        /// </summary>
        private bool mTilesAnimating;
        /// <summary>
        /// Set only by the Search tool, and nothing here sets it back to false. From then on, every
        /// PopulateMarkUps adds a second, active search group.
        /// </summary>
        private bool mSearchModeOn;

        /// <summary>
        /// Cached from View3DControl.CurrentUserTool by DrawMarkUp, SendEmail and AddViewPoint.
        /// PopulateMarkUps sets it to null, so it can be null between those calls.
        /// </summary>
        private MarkUpTool mMarkUpTool;

        /// <summary>
        /// Remembers the last mode given to AddViewPoint. This lets VisibleChanged push the same
        /// mode back onto the tool when the control is shown again.
        /// </summary>
        private bool mAddViewPointEnabled = false;

        #endregion

        #region Properties
        /// <summary>
        /// Exposes the cached tool. PopulateMarkUps clears it through this setter.
        /// </summary>
        public MarkUpTool MarkUpTool
        {
            get { return mMarkUpTool; }
            set { mMarkUpTool = value; }
        }

        /// <summary>
        /// Returns the markup of the single large tile in the active group, or of the only tile
        /// when there is just one. Otherwise it returns null.
        /// </summary>
        public MarkUps.MarkUp ActiveMarkup
        {
            get
            {
                UltraTile ultraTile;
                return FindActiveMarkUp(out ultraTile);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MarkUpToolControl class
        /// </summary>
        /// <param name="markUps"></param>
        public MarkUpToolControl(List<MarkUps.MarkUp> markUps)
        {
            // Must run first, because the explorer bar it creates is configured in the lines
            // below.
            InitializeComponent();

            // Only the list reference is kept. Markups the caller later adds to or removes from
            // the same list are therefore seen here.
            mMarkUps = markUps;

            //Set the Creation Filter used to cancel the explorerbar Border Painting 
            //so that our border styles get drawn
            mModelVPExplorerBar.CreationFilter = new BorderSidesCreationFilter();

            // Turns off the explorer bar's built-in context menu on the group area.
            mModelVPExplorerBar.ShowDefaultContextMenu = false;
            // Set the Explorer Bar colors depending on the selected Office2007 Colour scheme
            SetExplorerBarColour(mModelVPExplorerBar);
            // This subscribes to a static event, which keeps a reference to this control. The
            // Dispose override in the designer part unhooks it.
            Office2007ColorTable.ColorSchemeChanged += Office2007ColorTable_ColorSchemeChanged;
        }

        /// <summary>
        /// Builds a map from identifier to model, holding only the document models named in at
        /// least one markup's ParentModelIdentifiers. For example, with models A, B, C and markups
        /// referencing A and B, the result is {A, B}. It is empty when mMarkUps is null.
        /// </summary>
        private Dictionary<string, StruWalkerModel> GetMarkUpModels()
        {
            Dictionary<string, StruWalkerModel> models = new Dictionary<string, StruWalkerModel>();
            foreach (StruWalkerModel model in StruWalkerControl.StruWalkerDocument.Models)
            {

                // The key check below guards against a model list holding two entries with the
                // same identifier, because Dictionary.Add would throw on the second.
                if (mMarkUps != null && mMarkUps.Any(markUp => markUp.ParentModelIdentifiers.Contains(model.Identifier)))
                {
                    if (!models.Keys.Contains(model.Identifier))
                        models.Add(model.Identifier, model);
                }
            }
            return models;
        }

        /// <summary>
        /// Tints the group headers from the current Office 2007 scheme. Blue and Default use the
        /// blue back colour and blue image prefix. Every other scheme uses the silver/black back
        /// colour, and the image prefix depends on whether that scheme is Silver.
        /// </summary>
        private static void SetExplorerBarColour(UltraExplorerBar explorerBar)
        {
            string imagePrefix = Constants.UserInterface.BlueThemePrefix;

            if (Office2007ColorTable.ColorScheme == Office2007ColorScheme.Blue
                || Office2007ColorTable.ColorScheme == Office2007ColorScheme.Default)
            {
                explorerBar.GroupSettings.AppearancesSmall.HeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;
                explorerBar.GroupSettings.AppearancesSmall.ActiveHeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;
            }
            else
            {
                explorerBar.GroupSettings.AppearancesSmall.HeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;
                explorerBar.GroupSettings.AppearancesSmall.ActiveHeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;

                // Any scheme that is not Blue, Default or Silver falls to the black prefix.
                imagePrefix = Office2007ColorTable.ColorScheme == Office2007ColorScheme.Silver ? Constants.UserInterface.SilverThemePrefix : Constants.UserInterface.BlackThemePrefix;

            }

            // Header images are looked up as prefix plus "Expanded16" for the active header and
            // prefix plus "Collapsed16" for the others. For example, with the Silver prefix both
            // names begin with the Silver theme prefix.
            explorerBar.GroupSettings.AppearancesSmall.ActiveHeaderAppearance.Image = SystemImageHandler.GetImage(imagePrefix + "Expanded16");
            explorerBar.GroupSettings.AppearancesSmall.HeaderAppearance.Image = SystemImageHandler.GetImage(imagePrefix + "Collapsed16");
        }

        /// <summary>
        /// Re-tints the header of every tile in every group's tile panel to match the new scheme,
        /// then re-tints the explorer bar itself. Only the first control of each group container is
        /// checked for a tile panel.
        /// </summary>
        private void Office2007ColorTable_ColorSchemeChanged(object sender, EventArgs e)
        {
            Office2007ColorScheme colourscheme = Office2007ColorTable.ColorScheme;

            foreach (var group in mModelVPExplorerBar.Groups)
            {
                if (group.Container.Controls.Count > 0 && group.Container.Controls[0] as UltraTilePanel != null)
                {
                    foreach (UltraTile markupTile in (group.Container.Controls[0] as UltraTilePanel).Tiles)
                    {
                        if (colourscheme == Office2007ColorScheme.Blue
                            || colourscheme == Office2007ColorScheme.Default)
                        {
                            markupTile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;
                        }
                        else
                        {
                            markupTile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;
                        }
                    }
                }
            }

            SetExplorerBarColour(mModelVPExplorerBar);
        }

        #endregion Constructors

        #region Methods

        #region Display & ToolBar Buttons

        /// <summary>
        /// Dispatches toolbar clicks by tool key. Every shape key follows one pattern, so the shape
        /// buttons act as a radio group. UpdateState clears all shape buttons and marks the clicked
        /// one, Checked is then set on it, and DrawMarkUp switches the active 3D tool to that
        /// shape.
        /// </summary>
        private void MarkupToolbar_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Add":
                    // With a null markUp, CreateNewMarkUp just rebuilds the tiles. Its enlarge
                    // step then finds no tile whose Tag matches, so no tile changes state.
                    CreateNewMarkUp(null, null);
                    break;
                case "Email":
                    SendEmail();
                    break;
                case "Show":
                    // A null argument makes ViewMarkUp use the active tile's markup.
                    ViewMarkUp(null);
                    break;
                case "Hide":
                    break;
                case "Delete":
                    RemoveMarkUp();
                    break;
                case "ResetView":
                    ViewMarkUp(null);
                    break;
                case "Undo":
                    break;
                case "Redo":
                    break;
                case "Search":
                    // Search mode turns on here and stays on. SearchHighLight only rebuilds, and
                    // the rebuild now adds and activates the search group.
                    mSearchModeOn = true;
                    SearchHighLight();
                    break;
                case "Triangle":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Triangle"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Triangle);
                    break;
                case "Circle":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Circle"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Circle);

                    break;
                case "Line":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Line"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Line);
                    break;
                case "Rectangle":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Rectangle"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Rectangle);
                    break;
                case "Freehand":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Freehand"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.FreeHand);
                    break;
                case "Cloud":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Cloud"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Cloud);
                    break;
                case "Text":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Text"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Text);
                    break;
                case "Arrow":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Arrow"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Arrow);
                    break;
                case "Edit":
                    UpdateState(e.Tool.Key);
                    ((StateButtonTool)MarkupToolbar.Tools["Edit"]).Checked = true;

                    DrawMarkUp(MarkUps.Shapes.Edit);
                    break;
                case "Auto Shape Recognition":
                    break;
                case "Add To Viewpoints":
                    // The tool behind this key must be a StateButtonTool. Its Checked value after
                    // the click becomes the new add-viewpoint mode.
                    AddViewPoint(((StateButtonTool)e.Tool).Checked);
                    break;
                case "ImportBCF":
                    // Import can change existing markups in place, so afterwards the active tile's
                    // editor is refreshed with the current data.
                    ImportBCFFile();

                    UltraTile activeTile;
                    var activeMarkup = FindActiveMarkUp(out activeTile);
                    // Null when there is no active markup. Otherwise it is the markup in mMarkUps
                    // with the same Identifier.
                    var existingMarkup = activeMarkup == null ? null : mMarkUps.Where(markup => markup.Identifier == activeMarkup.Identifier).FirstOrDefault();

                    // Only a tile in DataView mode hosts a MarkUpDataControl, so an active tile in
                    // panel mode is left unchanged.
                    if (activeTile != null && activeTile.Control is MarkUpDataControl && existingMarkup != null)
                    {
                        var mu = activeTile.Control as MarkUpDataControl;
                        mu.UpdateData(activeMarkup);
                    }
                    break;
                case "ExportBCF":
                    ExportBCFFile();
                    break;
            }
        }

        /// <summary>
        /// Unchecks all nine shape state buttons, then checks the one for key. The key must name a
        /// StateButtonTool in MarkupToolbar.Tools, or the cast fails.
        /// </summary>
        private void UpdateState(string key)
        {
            // Reset button coor
            ((StateButtonTool)MarkupToolbar.Tools["Rectangle"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Triangle"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Arrow"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Line"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Circle"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Freehand"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Text"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Cloud"]).InitializeChecked(false);
            ((StateButtonTool)MarkupToolbar.Tools["Edit"]).InitializeChecked(false);
            // Set Key
            ((StateButtonTool)MarkupToolbar.Tools[key]).InitializeChecked(true);
        }

        /// <summary>
        /// Resolves the active markup and casts the current 3D user tool straight to MarkUpTool.
        /// This assumes the markup tool is the current one. The snapshot is taken before the
        /// markup's SendEmail runs, and nothing happens when no markup is active.
        /// </summary>
        private void SendEmail()
        {
            UltraTile sendTile;
            MarkUps.MarkUp sendMarkUp = FindActiveMarkUp(out sendTile);

            mMarkUpTool = ((MarkUpTool)mStruWalkerControl.View3DControl.CurrentUserTool);

            if (sendMarkUp != null)
            {
                mMarkUpTool.TakeSnapShot();

                sendMarkUp.SendEmail();
            }
        }

        #endregion

        #region Mark Up Search & Create

        /// <summary>
        /// Has no filtering of its own. Because mSearchModeOn is already set, the rebuild also
        /// creates the search group.
        /// </summary>
        private void SearchHighLight()
        {
            if (mMarkUps != null)
            {
                PopulateMarkUps();
            }
        }

        /// <summary>
        /// Rebuilds all tiles, then enlarges markUp's tile in the active group. It does this only
        /// when that group's panel has no model in its Tag, or when the Tag model is one of
        /// markUp's parents.
        /// </summary>
        private void CreateNewMarkUp(List<StruWalkerModel> models, MarkUps.MarkUp markUp)
        {
            if (models == null)
                models = StruWalkerControl.StruWalkerDocument.Models.ToList();

            if (mMarkUps != null)
            {
                PopulateMarkUps();
                // Get the models tile panel
                if (mModelVPExplorerBar.ActiveGroup != null && mModelVPExplorerBar.ActiveGroup.Container != null
                    && mModelVPExplorerBar.ActiveGroup.Container.Controls != null
                    && mModelVPExplorerBar.ActiveGroup.Container.Controls.Count > 0
                    && mModelVPExplorerBar.ActiveGroup.Container.Controls[0] as UltraTilePanel != null)
                {
                    // The panel's Tag is the model it was built for. PopulateMarkUps always passes
                    // null, so model is null here and the tile is enlarged unconditionally.
                    StruWalkerModel model = ((mModelVPExplorerBar.ActiveGroup.Container.Controls[0] as UltraTilePanel).Tag as StruWalkerModel);

                    // The markup is dereferenced only when model is non-null. In that case markUp
                    // must not be null.
                    if (model == null || markUp.ParentModelIdentifiers.Contains(model.Identifier))
                        SetMarkUpTileLarge(markUp, mModelVPExplorerBar.ActiveGroup);
                }
            }
        }

        /// <summary>
        /// Finds the tile whose Tag is this markup (by reference) and sets it Large. Setting the
        /// state raises TileStateChanged, which swaps the tile to the data editor. It returns true
        /// on the first match, and false when the group has no tile panel or no tile matches.
        /// </summary>
        private static bool SetMarkUpTileLarge(MarkUps.MarkUp markUp, UltraExplorerBarGroup group)
        {
            if (group != null && group.Container != null
                    && group.Container.Controls != null && markUp != null
                    && group.Container.Controls.Count > 0
                    && group.Container.Controls[0] as UltraTilePanel != null)
            {
                foreach (UltraTile markupTile in (group.Container.Controls[0] as UltraTilePanel).Tiles)
                {
                    if (markupTile.Tag == markUp)
                    {
                        markupTile.State = TileState.Large;
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Mark Ups Explorer Bar Methods

        /// <summary>
        /// At run time, hooks the document events that keep the tiles in sync, then builds the
        /// tiles once.
        /// </summary>
        private void MarkUpToolControl_Load(object sender, EventArgs e)
        {

            // In the designer there is no live StruWalkerControl to subscribe to.
            if (!DesignMode)
            {
                StruWalkerControl.ModelChanged += StruWalkerControl_ModelChanged;

                StruWalkerControl.MarkUpAdded += StruWalkerControl_MarkUpAdded;
                StruWalkerControl.MarkUpChanged += StruWalkerControl_MarkUpChanged;
                StruWalkerControl.MarkUpRemoved += StruWalkerControl_MarkUpRemoved;
            }

            if (mMarkUps != null)
            {
                PopulateMarkUps();
            }
        }

        /// <summary>
        /// Rebuilds only when the document holds at least one model. With zero models the old tiles
        /// stay on screen.
        /// </summary>
        private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
        {
            if (StruWalkerControl.StruWalkerDocument.Models.Count > 0)
            {
                PopulateMarkUps();
            }
        }

        /// <summary>
        /// Empties the children of the first container control, then removes every group and every
        /// child control from the bar. After this the bar is blank for PopulateMarkUps to refill.
        /// </summary>
        private void ClearExistingData(UltraExplorerBar explorerBar)
        {

            if (explorerBar.Controls.Count > 0)
            {
                //Ultraexplorerbar container control cleaned out
                UltraExplorerBarContainerControl uebcc = explorerBar.Controls[0] as UltraExplorerBarContainerControl;
                if (uebcc != null)
                    uebcc.Controls.Clear();
            }

            //Remove all groups from explorerbar 
            explorerBar.Groups.Clear();
            //Remove all controls from explorerbar (mModelVPExplorerBar) control
            explorerBar.Controls.Clear();
        }

        /// <summary>
        /// Builds the view point groups and models tiles for the selected mark up
        /// </summary>
        public void PopulateMarkUps()
        {
            // Models with markups
            Dictionary<string, StruWalkerModel> models = GetMarkUpModels();
            // Reads the colour scheme once so every tile built in this pass uses the same header
            // tint.
            Office2007ColorScheme colourscheme = Office2007ColorTable.ColorScheme;
            // Every rebuild discards all tiles, so which tile was large is lost. Callers such as
            // CreateNewMarkUp enlarge a tile again afterwards.
            ClearExistingData(mModelVPExplorerBar);

            // Runs once with i = 0. The panel is therefore named TilePanel0 and its container
            // ultraExplorerBarContainerControlcat0.
            for (int i = 0; i <= 0; i++)
            {
                if (i == 0)
                {
                    string caption = StruCadSystemStrings.AllCaption;

                    // Add a group to the explorer bar for each category type
                    var catGroup = new UltraExplorerBarGroup(caption);
                    // The "All" group shows its content through a container control rather than as
                    // a list of items.
                    catGroup.Text = caption;
                    catGroup.Settings.Style = GroupStyle.ControlContainer;

                    //Create a new tilepanel with count number (used to set the tilepanel name)
                    var tilePanel = CreateContainedTilePanel(null, i);
                    // The tiles list every markup in the document, including when there are none;
                    // an empty enumerable yields an empty panel.
                    IEnumerable<MarkUps.MarkUp> modelMarkUps = StruWalkerControl.StruWalkerDocument.MarkUps;
                    //this method handles the scenario of the markup count equal to zero
                    PopulateModelTilePanel(tilePanel, null, modelMarkUps, colourscheme);
                    // Create a container to add our  control later
                    var container = CreateContainer("cat" + i.ToString(), tilePanel);
                    // The container is added to the bar's own controls before it is attached to
                    // the group, as a ControlContainer group needs.
                    mModelVPExplorerBar.Controls.Add(container);
                    catGroup.Container = container;
                    // Undoes the SuspendLayout in CreateContainer now that the container has its
                    // parent.
                    container.ResumeLayout();

                    // The group is added to the bar only after its container is set, so the group
                    // never appears without content.
                    mModelVPExplorerBar.Groups.Add(catGroup);

                    // Always true inside this branch, so "All" becomes the active group. In search
                    // mode the search group then takes over.
                    if (i == 0)
                        catGroup.Active = true;
                }

                //Only show the search results container when search mode is on
                if (mSearchModeOn)
                {
                    // Built the same way as "All", but its panel is named TilePanel1. Its
                    // container is also named with cat0, because i is still 0.
                    string searchCaption = StruCadSystemStrings.SearchCommandsCaption;

                    var searchGroup = new UltraExplorerBarGroup(searchCaption);
                    searchGroup.Text = searchCaption;
                    searchGroup.Settings.Style = GroupStyle.ControlContainer;
                    var searchPanel = CreateContainedTilePanel(null, 1);

                    // Lists the same document markups as the "All" group. No filter is applied
                    // here.
                    IEnumerable<MarkUps.MarkUp> modelMarkUps = StruWalkerControl.StruWalkerDocument.MarkUps;

                    PopulateModelTilePanel(searchPanel, null, modelMarkUps, colourscheme);
                    var container = CreateContainer("cat" + i.ToString(), searchPanel);

                    mModelVPExplorerBar.Controls.Add(container);
                    searchGroup.Container = container;
                    container.ResumeLayout();

                    mModelVPExplorerBar.Groups.Add(searchGroup);

                    // The later activation wins. In search mode, FindActiveMarkUp and
                    // HideAllMarkups therefore work on the search group's panel.
                    searchGroup.Active = true;
                }
            }

            // After a rebuild, the cached tool is forgotten. The next DrawMarkUp, SendEmail or
            // AddViewPoint fetches it again from the 3D view.
            MarkUpTool = null;

            // Repaints any invalidated regions right away rather than waiting for the message
            // loop.
            Update();
        }

        /// <summary>
        /// Rescales the snapshot when a tile in panel mode changes size. Tiles in data mode and
        /// markups without an image are skipped.
        /// </summary>
        private void Tile_SizeChanged(object sender, EventArgs e)
        {
            UltraTile tile = sender as UltraTile;
            if (tile != null && tile.Control is UltraPanel && (tile.Tag as MarkUps.MarkUp).ViewPointImage != null)
            {
                SetTilePanelImage(tile, tile.Control as UltraPanel, (tile.Tag as MarkUps.MarkUp).ViewPointImage);
            }
        }

        /// <summary>
        /// Clears the panel and adds one tile per markup, with the markup reference as the tile's
        /// Tag. A lone markup gets a large data-editor tile. Otherwise every tile starts as an
        /// image panel, and only selectedMarkUp's tile is enlarged.
        /// </summary>
        private void PopulateModelTilePanel(UltraTilePanel tilePanel, MarkUps.MarkUp selectedMarkUp,
            IEnumerable<MarkUps.MarkUp> modelMarkUps, Office2007ColorScheme colorScheme)
        {

            tilePanel.Tiles.Clear();
            // Allowing only one large tile is what lets FindActiveMarkUp treat the large tile as
            // the active one.
            tilePanel.MaximumVisibleLargeTiles = 1;
            int tileCount = 0;
            // The count decides the layout. For example, 1 markup gives one tile in DataView and
            // Large state, while 3 markups give three image tiles, none of them large unless one
            // matches selectedMarkUp.
            int count = modelMarkUps.Count();
            foreach (var markUp in modelMarkUps)
            {
                UltraTile mTile = new UltraTile();
                // Hooked before the tile gets its control, so resizes during layout also rescale
                // the image.
                mTile.SizeChanged += Tile_SizeChanged;
                mTile.Settings.ShowCloseButton = DefaultableBoolean.False;

                // The tile is not in a panel yet, so its Owner is null and SetMarkUpTileControl
                // skips its steps that work across all tiles.
                SetMarkUpTileControl(markUp, mTile, (count == 1 ? TileControlMode.DataView : TileControlMode.Panel));

                // Tooltips, SetMarkUpTileLarge and the edit handler all find a tile's markup
                // through this reference.
                mTile.Tag = markUp;
                tilePanel.Tiles.Add(mTile);

                // Tiles.Count counts the tiles added so far. For example, with 3 markups the first
                // tile gets False and the second and third get True. A later SetMarkUpTileControl
                // resets every tile in Normal state to False.
                mTile.Settings.ShowStateChangeButton = (tilePanel.Tiles.Count) > 1
                                                           ? DefaultableBoolean.True : DefaultableBoolean.False;
                // PopulateMarkUps passes a null selectedMarkUp, so during a rebuild only a lone
                // markup is enlarged here.
                if ((selectedMarkUp != null && selectedMarkUp == markUp) || count == 1)
                    mTile.State = TileState.Large;

                ++tileCount;
            }
            tilePanel.Refresh();
        }

        /// <summary>
        /// Wraps one control in a new explorer-bar container. The container is returned hidden and
        /// with layout suspended, so the caller must add it to the bar and call ResumeLayout.
        /// </summary>
        private UltraExplorerBarContainerControl CreateContainer(string controlName, Control control)
        {
            var container = new UltraExplorerBarContainerControl();
            container.SuspendLayout();
            container.Controls.Add(control);
            container.Name = "ultraExplorerBarContainerControl" + controlName;
            container.Size = new System.Drawing.Size(194, 152);
            container.TabIndex = 0;
            container.Visible = false;
            return container;
        }

        /// <summary>
        /// Creates a docked tile panel. Its one large tile is placed at the bottom in a vertical
        /// orientation, with at most four columns of normal tiles. State and mouse handlers are
        /// wired here.
        /// </summary>
        private UltraTilePanel CreateContainedTilePanel(object tagObject, int count)
        {
            UltraTilePanel container = new UltraTilePanel();
            container.Dock = DockStyle.Fill;
            container.Location = new System.Drawing.Point(0, 0);
            container.Tag = tagObject;
            container.LargeTileOrientation = TileOrientation.Vertical;
            container.LargeTilePosition = LargeTilePosition.Bottom;
            container.MaximumVisibleLargeTiles = 1;
            // The count only affects the panel's name.
            container.Name = "TilePanel" + count.ToString();
            container.MaximumColumns = 4;
            container.TileSettings.HeaderPosition = TileHeaderPosition.Left;
            // This later assignment overrides the one above, so tile headers sit on top.
            container.TileSettings.HeaderPosition = TileHeaderPosition.Top;

            // This is the panel-wide default. PopulateModelTilePanel and SetMarkUpTileControl set
            // the button per tile.
            container.TileSettings.ShowStateChangeButton = DefaultableBoolean.False;

            // The changing/changed pair brackets each state animation through mTilesAnimating.
            container.TileStateChanging += TilePanel_TileStateChanging;
            container.TileStateChanged += TilePanel_TileStateChanged;

            container.MouseEnterElement += TilePanel_MouseEnterElement;
            container.MouseLeaveElement += TilePanel_MouseLeaveElement;

            return container;
        }

        /// <summary>
        /// After a tile changes state, its control is swapped. A tile holding an image panel gets
        /// the data editor, and any other tile gets an image panel. For example, clicking a normal
        /// image tile enlarges it into an editor, and shrinking it again brings the image back.
        /// </summary>
        private void TilePanel_TileStateChanged(object sender, TileStateChangedEventArgs e)
        {
            MarkUps.MarkUp markUp = e.Tile.Tag as MarkUps.MarkUp;
            UltraTile tile = e.Tile;

            SetMarkUpTileControl(markUp, tile, (e.Tile.Control is UltraPanel ? TileControlMode.DataView : TileControlMode.Panel));
            // Animation is over, so hovering may show tooltips again.
            mTilesAnimating = false;
        }

        private void TilePanel_TileStateChanging(object sender, TileStateChangingEventArgs e)
        {
            mTilesAnimating = true;
        }

        /// <summary>
        /// Shows a formatted tooltip of the markup's details only for a tile in Normal state, when
        /// its panel has more than one tile and no animation is running. A large tile already shows
        /// the editor. Every other case clears or hides the tooltip.
        /// </summary>
        private void TilePanel_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            UltraTileControlUIElement element = e.Element as UltraTileControlUIElement;
            if (element != null)
            {
                UltraTile tile = null;
                if (element != null)
                    tile = element.GetContext(typeof(UltraTile)) as UltraTile;

                if (tile != null && !mTilesAnimating)
                {
                    // A lone tile or a large tile gets no tooltip, and its owner's tooltip is
                    // cleared in the else branch.
                    if (tile.State == TileState.Normal && tile.Owner.Tiles.Count > 1)
                    {
                        MarkUps.MarkUp markUp = tile.Tag as MarkUps.MarkUp;

                        if (markUp != null)
                        {
                            UltraToolTipInfo ultraToolTipInfo = new UltraToolTipInfo();
                            // Each caption after the first is preceded by two spaces, which the
                            // Replace below turns into a line break. The first caption has no
                            // leading spaces, so it stays on the first line.
                            StringBuilder tip = new StringBuilder("<span style=\"font-weight:bold;\">" + StruCadSystemStrings.OverviewCaption + "</span>");
                            // AppendLine also adds a newline after the overview text.
                            tip.AppendLine(": " + markUp.Overview);
                            tip.Append("  <span style=\"font-weight:bold;\">" + StruCadSystemStrings.CreatedByCaption + "</span>");
                            tip.Append(": " + markUp.CreatedBy.ToString());
                            tip.Append("  <span style=\"font-weight:bold;\">" + StruCadSystemStrings.DateCaption + "</span>");
                            tip.Append(": " + markUp.MarkUpDateTime.ToString());
                            tip.Append("  <span style=\"font-weight:bold;\">" + StruCadSystemStrings.StatusCaption + "</span>");
                            tip.Append(": " + markUp.Status.ToString());
                            tip.Append("  <span style=\"font-weight:bold;\">" + StruCadSystemStrings.NotesCaption + "</span>");
                            tip.Append(": " + markUp.Notes.ToString());

                            // For example, "  <span…>Created By" becomes "<br/><span…>Created By",
                            // so Created By, Date, Status and Notes each start a new tooltip line.
                            tip.Replace("  <", "<br/><");

                            ultraToolTipInfo.ToolTipTextFormatted = tip.ToString();

                            // Tiles are shown inside their owner panel, so the tooltip is attached
                            // to and shown on that panel.
                            mMarkUpToolTipManager.SetUltraToolTip(tile.Owner, ultraToolTipInfo);
                            mMarkUpToolTipManager.ShowToolTip(tile.Owner);
                            // Returning here skips the HideToolTip call at the end.
                            return;
                        }
                    }
                    else
                        mMarkUpToolTipManager.SetUltraToolTip(tile.Owner, null);
                }
            }
            // Reached for elements that are not tiles, during animation, for large or lone tiles,
            // and for tiles without a markup.
            mMarkUpToolTipManager.HideToolTip();
        }

        /// <summary>
        /// Builds a new control for the requested mode and places it in the tile, then disposes the
        /// control it replaced. Before that it hides the state-change button on every tile in
        /// Normal state, so that only a large tile in data mode can show one.
        /// </summary>
        private void SetMarkUpTileControl(MarkUps.MarkUp markUp, UltraTile tile, TileControlMode mode)
        {
            // When the tile currently holds an image panel, its click handler is removed below.
            UltraPanel currentPanel = tile.Control as UltraPanel;

            // Keep track of panel for later disposal
            IDisposable existingControl = tile.Control;

            //Change back State Change buttons on all tiles
            if (tile.Owner != null)
                foreach (UltraTile utile in tile.Owner.Tiles)
                {
                    // For example, in a panel of four tiles, the three in Normal state lose their
                    // buttons. The tile being switched then sets its own button.
                    if (utile.State == TileState.Normal)
                        utile.Settings.ShowStateChangeButton = DefaultableBoolean.False;
                }

            if (currentPanel != null)
            {
                // Unhooked before the panel is replaced so the old panel stops calling
                // PanelMode_Click.
                currentPanel.MouseClickClient -= PanelMode_Click;
            }

            if (mode == TileControlMode.Panel)
            {
                // A new panel is created even when the tile already held one, and the old panel is
                // disposed at the end.
                currentPanel = new UltraPanel();

                // A click toggles the tile's state, which leads back here through TileStateChanged
                // with the other mode.
                currentPanel.MouseClickClient += PanelMode_Click;

                // The panel must be in the tile before SetTilePanelImage runs, because that method
                // sizes the image from tile.Control.
                tile.Control = currentPanel;

                currentPanel.Appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
                currentPanel.Appearance.BackGradientStyle = GradientStyle.GlassRight37;

                // Without a snapshot, the panel shows only its gradient background.
                if (markUp.ViewPointImage != null)
                {
                    SetTilePanelImage(tile, currentPanel, markUp.ViewPointImage);
                }

                tile.Settings.ShowStateChangeButton = Infragistics.Win.DefaultableBoolean.False;
            }
            else
            {
                // The editor's edit and view events are wired in CreateMarkUpData.
                MarkUpDataControl tileData = CreateMarkUpData(markUp);
                tile.Control = tileData;

                // Owner is null while PopulateModelTilePanel builds a tile that has not been added
                // yet. The caller sets the button in that case.
                if (tile.Owner != null)
                {
                    // always force button visibility on currently selected tile
                    tile.Settings.ShowStateChangeButton = tile.Owner.Tiles.Count > 1 &&
                                                          tile.State == TileState.Large ?
                                                          DefaultableBoolean.True : DefaultableBoolean.False;
                }
            }

            // The previous control is a panel or an editor. It is null only for a new tile, and
            // then nothing is disposed.
            if (existingControl != null)
            {
                // Because the Dispose pattern is being used to clean up stuff (i.e. unhooking their handlers to, for example, commands),
                // we must explicitly dispose of previous control
                existingControl.Dispose();
            }
        }

        /// <summary>
        /// Flips the hosting tile between Normal and Large. The resulting TileStateChanged then
        /// swaps the control. If the panel's parent is not an UltraTile, nothing happens.
        /// </summary>
        private void PanelMode_Click(object sender, MouseEventArgs e)
        {
            UltraPanel panel = sender as UltraPanel;
            if (panel != null)
            {
                UltraTile tile = panel.Parent as UltraTile;
                if (tile != null)
                {
                    tile.State = tile.State == TileState.Normal ? TileState.Large : TileState.Normal;
                }
            }
        }

        /// <summary>
        /// Shrinks the snapshot to a square with the side of the control's shorter edge, but only
        /// when the image is larger than that edge. For example, a 300×200 control with a 640×480
        /// image gets a 200×200 bitmap. A 150×400 control with a 100×100 image shows the original
        /// image.
        /// </summary>
        private void SetTilePanelImage(UltraTile tile, UltraPanel panel, Image markUpImage)
        {
            // Need to resize image if we have left the aspect ratio to 1:1
            Size newImageSize = Size.Empty;

            // A landscape or square control compares its height with the image height. A portrait
            // control compares its width with the image width.
            if (tile.Control.Width >= tile.Control.Height)
            {
                // Size image to height
                if (tile.Control.Height < markUpImage.Height)
                {
                    newImageSize = new Size(tile.Control.Height, tile.Control.Height);

                }
            }
            else
            {
                // Size image to width
                if (tile.Control.Width < markUpImage.Width)
                {
                    newImageSize = new Size(tile.Control.Width, tile.Control.Width);
                }
            }

            // Size.Empty is (0,0). A control of zero height or width therefore also ends up here,
            // and the original image is used instead of an empty bitmap.
            if (newImageSize != Size.Empty)
            {
                // Resize image
                Image newImage = new Bitmap(newImageSize.Width, newImageSize.Height);
                // Each resize creates a new bitmap that becomes the panel's background. The source
                // image itself is never changed.
                using (Graphics graphicsHandle = Graphics.FromImage(newImage))
                {
                    graphicsHandle.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphicsHandle.DrawImage(markUpImage, 0, 0, newImageSize.Width, newImageSize.Height);
                }

                panel.Appearance.ImageBackground = newImage;
            }
            else
                panel.Appearance.ImageBackground = markUpImage;
        }

        /// <summary>
        /// Always hides the tooltip. When the element left is a tile, the owner panel's tooltip is
        /// also cleared, so the old text is not shown again.
        /// </summary>
        private void TilePanel_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            mMarkUpToolTipManager.HideToolTip();

            UltraTileControlUIElement element = e.Element as UltraTileControlUIElement;
            if (element != null)
            {
                UltraTile tile = null;
                if (element != null)
                    tile = element.GetContext(typeof(UltraTile)) as UltraTile;

                if (tile != null)
                {
                    mMarkUpToolTipManager.SetUltraToolTip(tile.Owner, null);
                }
            }
        }

        /// <summary>
        /// Creates the editor for one markup and wires its edit and view events back to this
        /// control.
        /// </summary>
        private MarkUpDataControl CreateMarkUpData(MarkUps.MarkUp controlMarkUp)
        {
            MarkUpDataControl tileControl = new MarkUpDataControl(controlMarkUp);

            tileControl.MarkUpEditMadeEvent += Control_MarkUptEditMadeEvent;
            tileControl.MarkUpViewEvent += Control_MarkUpViewEvent;

            return tileControl;
        }

        /// <summary>
        /// Marks the document as changed, but only while the edited markup is still shown in a tile
        /// that hosts a data editor. Every group is scanned, because the search group may show the
        /// same markup.
        /// </summary>
        private void Control_MarkUptEditMadeEvent(object sender, EventArgs e)
        {
            MarkUpDataControl currentMarkUpDataControl = sender as MarkUpDataControl;
            if (currentMarkUpDataControl != null)
            {
                //Once you have found the correct explorer bar group you can find and update the correct tile
                foreach (var group in mModelVPExplorerBar.Groups)
                {
                    // Only the first control of each container is checked for a tile panel.
                    if (group.Container.Controls.Count > 0 && group.Container.Controls[0] as UltraTilePanel != null)
                    {
                        foreach (UltraTile markupTile in (group.Container.Controls[0] as UltraTilePanel).Tiles)
                        {
                            // Tiles are matched by reference to the editor's markup.
                            if (markupTile.Tag == currentMarkUpDataControl.MarkUp)
                            {
                                var ctl = markupTile.Control as MarkUpDataControl;
                                if (ctl != null)
                                    StruWalkerControl.ChangesMade = true;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// The view request is resolved through FindActiveMarkUp rather than through the sender.
        /// </summary>
        private void Control_MarkUpViewEvent(object sender, EventArgs e)
        {
            ViewMarkUp(null);
        }

        /// <summary>
        /// Rebuilds the tiles and enlarges the new markup's tile in the active group, making it the
        /// active markup.
        /// </summary>
        private void StruWalkerControl_MarkUpAdded(object sender, MarkUpEventArgs e)
        {
            CreateNewMarkUp(null, e.MarkUp);
        }

        /// <summary>
        /// A change rebuilds every tile, and Invalidate then schedules a repaint.
        /// </summary>
        private void StruWalkerControl_MarkUpChanged(object sender, MarkUpEventArgs e)
        {
            PopulateMarkUps();
            Invalidate();
        }

        /// <summary>
        /// Removal also rebuilds everything, so the deleted markup's tile disappears.
        /// </summary>
        private void StruWalkerControl_MarkUpRemoved(object sender, MarkUpEventArgs e)
        {
            PopulateMarkUps();
            Invalidate();
        }

        /// <summary>
        /// Removes the active markup through StruWalkerControl and flags unsaved changes. It then
        /// disposes the removed tile's control and refreshes result-grid rows for that identifier.
        /// Nothing happens when no markup is active.
        /// </summary>
        private void RemoveMarkUp()
        {

            UltraTile deleteTile;
            MarkUps.MarkUp deleteMarkUp = FindActiveMarkUp(out deleteTile);

            if (deleteMarkUp != null)
            {
                mStruWalkerControl.RemoveMarkUp(deleteMarkUp);
                StruWalkerControl.ChangesMade = true;

                if (deleteTile != null)
                {
                    UltraPanel deletePanel = deleteTile.Control as UltraPanel;
                    IDisposable prePanel = deleteTile.Control;
                    if (deletePanel != null)
                    {
                        // Unhooked before disposal, matching the order used in
                        // SetMarkUpTileControl.
                        deletePanel.MouseClickClient -= PanelMode_Click;
                    }

                    // Because the Dispose pattern is being used to clean up stuff (i.e. unhooking their handlers to, for example, commands),
                    // we must explicitly dispose of previous control
                    if (prePanel != null)
                    {
                        prePanel.Dispose();
                    }
                }

                //Update mark up results data (if the data tabs are open on the results grid on a delete event)
                StruWalkerForm.RefreshResultGridRowsAfterDelete(deleteMarkUp.Identifier);
            }
        }

        /// <summary>
        /// Sets Visible to false on the markup of every tile in the active group. There are no null
        /// checks, so an active group whose first control is a tile panel must exist.
        /// </summary>
        private void HideAllMarkups()
        {
            UltraTilePanel markUpTilePanel = mModelVPExplorerBar.ActiveGroup.Container.Controls[0] as UltraTilePanel;
            for (int i = 0; i < markUpTilePanel.Tiles.Count(); i++)
            {
                (markUpTilePanel.Tiles[i].Tag as MarkUps.MarkUp).Visible = false;
            }
        }

        /// <summary>
        /// A markup is active when it is in the panel's single large tile, or in the panel's only
        /// tile. For example, 3 tiles with one large gives that tile; 3 tiles with none large gives
        /// null and a null tile; 1 tile gives that tile.
        /// </summary>
        private MarkUps.MarkUp FindActiveMarkUp(out UltraTile tile)
        {
            tile = null;

            if (mModelVPExplorerBar.ActiveGroup != null && mModelVPExplorerBar.ActiveGroup.Container != null
                && mModelVPExplorerBar.ActiveGroup.Container.Controls.Count > 0)
            {
                UltraTilePanel markUpTilePanel = mModelVPExplorerBar.ActiveGroup.Container.Controls[0] as UltraTilePanel;
                if (markUpTilePanel.LargeTiles.Count == 1 || markUpTilePanel.Tiles.Count == 1)
                {
                    // Starts from the first tile and is replaced by the large tile when there is
                    // one.
                    tile = markUpTilePanel.Tiles[0];
                    if (markUpTilePanel.LargeTiles.Count == 1)
                    {
                        tile = markUpTilePanel.LargeTiles[0];
                    }
                    return tile.Tag as MarkUps.MarkUp;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same rule without the tile output. Export uses it.
        /// </summary>
        private MarkUps.MarkUp FindActiveMarkUp()
        {
            if (mModelVPExplorerBar.ActiveGroup != null && mModelVPExplorerBar.ActiveGroup.Container != null
                && mModelVPExplorerBar.ActiveGroup.Container.Controls.Count > 0)
            {
                UltraTilePanel markUpTilePanel = mModelVPExplorerBar.ActiveGroup.Container.Controls[0] as UltraTilePanel;

                if (markUpTilePanel.LargeTiles.Count == 1)
                {
                    return markUpTilePanel.LargeTiles[0].Tag as MarkUps.MarkUp;
                }
                else if (markUpTilePanel.Tiles.Count == 1)
                {
                    return markUpTilePanel.Tiles[0].Tag as MarkUps.MarkUp;
                }
            }

            return null;
        }

        #endregion Mark Ups Explorer Bar Methods 

        #region Event Handling 

        /// <summary>
        /// Runs on every change to visible. It pushes the stored add-viewpoint mode back onto the
        /// cached tool, then resets the shape buttons and the 3D tool to Circle. DrawMarkUp changes
        /// nothing unless the current user tool is a MarkUpTool.
        /// </summary>
        private void MarkUpToolControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // The cached tool is null after PopulateMarkUps clears it, and then the mode is
                // not pushed.
                if (mMarkUpTool != null)
                {
                    mMarkUpTool.AddViewPointEnabled = mAddViewPointEnabled;
                }

                // When first enabled, set the default markUp tool to circle
                UpdateState("Circle");
                ((StateButtonTool)MarkupToolbar.Tools["Circle"]).Checked = true;

                DrawMarkUp(MarkUps.Shapes.Circle);
            }
        }

        #endregion

        #region Import/Export

        /// <summary>
        /// Lets the user pick one .bcfzip file and parses it. Cancelling does nothing.
        /// </summary>
        private void ImportBCFFile()
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter = "BCFzip file (*.bcfzip)|*.bcfzip";
                fileDialog.Multiselect = false;
                if (fileDialog.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    ParseBCFFile(fileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Treats each distinct folder in the archive as one topic. For example, entries
        /// "abc/markup.bcf", "abc/viewpoint.bcfv" and "def/markup.bcf" give the topics "abc" and
        /// "def". A file that is not a valid zip is ignored.
        /// </summary>
        private void ParseBCFFile(string bcfFilePath)
        {
            if (ZipFile.IsZipFile(bcfFilePath))
            {
                // A read handle on the file stays open while the archive is parsed.
                using (System.IO.File.OpenRead(bcfFilePath))
                {
                    using (ZipFile zip = new ZipFile(bcfFilePath))
                    {
                        string[] distinctTopics = (from zipEntry in zip
                                       select System.IO.Path.GetDirectoryName(zipEntry.FileName)).Distinct().ToArray();

                        foreach (string bcfTopic in distinctTopics)
                        {
                            // Folders that are rooted, or that have any ".." segment, are skipped.
                            // Only relative folder names reach ParseBCFFileTopic.
                            if (Path.IsPathRooted(bcfTopic) || bcfTopic.Split('\\', '/').Contains(".."))
                                continue;
                            ParseBCFFileTopic(zip, bcfTopic);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads one topic folder. If mMarkUps already holds a markup whose Identifier equals the
        /// folder name, only the markup file is merged into it. Otherwise a new markup is filled
        /// from the markup, viewpoint and snapshot files and passed to AddMarkUp. The work
        /// directory is removed afterwards.
        /// </summary>
        private void ParseBCFFileTopic(ZipFile bcfZipFile, string bcfTopic)
        {
            // This instance is replaced on both branches below.
            MarkUps.MarkUp newMarkup = new MarkUps.MarkUp();
            //Check the identifier against the models markups, to find out if we are adding the same markup

            MarkUps.MarkUp existingMarkup = mMarkUps.Where(markup => markup.Identifier == bcfTopic).FirstOrDefault();

            if (existingMarkup != null)
            {
                newMarkup = existingMarkup;
            }
            else
            {
                // A new markup is linked to every model in the document and takes the 3D view's
                // display rectangle.
                newMarkup = new MarkUps.MarkUp((from model in mStruWalkerControl.StruWalkerDocument.Models
                                                select model.Identifier).ToList(),
                                                StruWalkerControl.View3DControl.DisplayRectangle);
            }

            // This is the temporary work directory under the common application data folder. It is
            // shared by import and export and deleted after each use.
            string bcfDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Example Software\BIMReview\BCF\");
            string currentTopicDirectoryPath = System.IO.Path.Combine(bcfDirectory, bcfTopic);

            // The entry is looked up by topic folder plus file name. A missing entry gives null,
            // and that file is skipped.
            ZipEntry markupEntry = bcfZipFile[System.IO.Path.Combine(bcfTopic, BCF_MARKUP_FILE_NAME)];

            if (markupEntry != null)
            {
                // Extraction keeps the entry's folder, so the file lands under
                // currentTopicDirectoryPath, which is where the next line reads it.
                markupEntry.Extract(bcfDirectory, ExtractExistingFileAction.OverwriteSilently);

                // Parsing may also replace the markup's Identifier with the Topic Guid from the
                // file.
                ParseBCFMarkupFile(System.IO.Path.Combine(currentTopicDirectoryPath, BCF_MARKUP_FILE_NAME), ref newMarkup);
            }

            newMarkup.MarUpReplies.OrderBy(comment => comment.CommentDateAndTime);

            // An existing markup keeps its own viewpoint, snapshot and redlines. Only new markups
            // read those files.
            if (existingMarkup == null)
            {
                // Only read in viewpoint and snapshot if this is first markup in
                ZipEntry viewpointEntry = bcfZipFile[System.IO.Path.Combine(bcfTopic, BCF_VIEWPOINT_FILE_NAME)];
                if (viewpointEntry != null)
                {
                    viewpointEntry.Extract(bcfDirectory, ExtractExistingFileAction.OverwriteSilently);

                    ParseBCFViewpointFile(System.IO.Path.Combine(currentTopicDirectoryPath, BCF_VIEWPOINT_FILE_NAME), ref newMarkup);
                }

                ZipEntry imageEntry = bcfZipFile[System.IO.Path.Combine(bcfTopic, BCF_IMAGE_FILE_NAME)];
                if (imageEntry != null)
                {
                    imageEntry.Extract(bcfDirectory, ExtractExistingFileAction.OverwriteSilently);

                    ParseBCFImageFile(System.IO.Path.Combine(currentTopicDirectoryPath, BCF_IMAGE_FILE_NAME), ref newMarkup);
                }

                // Only new markups are added, because existing ones were changed in place.
                StruWalkerControl.AddMarkUp(newMarkup);
            }

            // The whole work directory is deleted recursively after each topic, so the next topic
            // extracts into an empty directory.
            System.IO.Directory.Delete(bcfDirectory, true);
        }

        /// <summary>
        /// Topic Guid becomes Identifier and Title becomes Overview. The Comment whose Guid equals
        /// the topic Guid supplies Notes, CreatedBy and MarkUpDateTime. Every other Comment becomes
        /// a reply, updated when one with that Guid exists and appended otherwise. This mirrors
        /// WriteCommentElements, which gives the first comment the topic Guid.
        /// </summary>
        private void ParseBCFMarkupFile(string bcfMarkupFilePath, ref MarkUps.MarkUp markup)
        {
            if (File.Exists(bcfMarkupFilePath))
            {
                XElement markupElement = System.Xml.Linq.XElement.Load(bcfMarkupFilePath);

                XElement topicElement = markupElement.Element("Topic");
                // The Topic element and its Guid attribute must be present for this line to
                // succeed.
                markup.Identifier = topicElement.Attribute("Guid").Value;

                XElement titleElement = topicElement.Element("Title");
                if (titleElement != null && !titleElement.IsEmpty)
                {
                    markup.Overview = titleElement.Value;
                }

                foreach (XElement commentElement in markupElement.Elements("Comment"))
                {
                    // Every Comment element needs a Guid attribute here, while ParseCommentElement
                    // tolerates it missing.
                    string guid = commentElement.Attribute("Guid").Value;
                    if (markup.Identifier == guid)
                    {//this is the scenario of the defaut comment becuase current guid matches that of the entry one
                        XElement fullCommentElement = commentElement.Element("Comment");
                        if (fullCommentElement != null && !fullCommentElement.IsEmpty)
                        {
                            markup.Notes = fullCommentElement.Value;
                        }

                        XElement commentAuthorElement = commentElement.Element("Author");
                        if (commentAuthorElement != null && !commentAuthorElement.IsEmpty)
                        {
                            markup.CreatedBy = commentAuthorElement.Value;
                        }

                        XElement commentDateElement = commentElement.Element("Date");
                        if (commentDateElement != null && !commentDateElement.IsEmpty)
                        {
                            // Dates exported with the "o" format parse back to the same value.
                            markup.MarkUpDateTime = DateTime.Parse(commentDateElement.Value);
                        }
                    }
                    else
                    {//this is the scenario of a comment (reply) belonging to the defaut comment
                        // Matching on the reply Guid means importing the same file twice updates
                        // replies instead of duplicating them.
                        MarkUps.MarkUpCommentInfo existingCommentInfo = markup.MarUpReplies.Where(comment => comment.Guid == guid).FirstOrDefault();
                        MarkUps.MarkUpCommentInfo commentInfo;
                        if (existingCommentInfo != null)
                        {
                            // Only the Comment, Author and Date elements present in the file
                            // overwrite the matching reply's fields.
                            ParseCommentElement(commentElement, ref existingCommentInfo);
                        }
                        else
                        {
                            commentInfo = ParseCommentElement(commentElement);
                            markup.MarUpReplies.Add(commentInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new reply from the Guid attribute and the Comment, Author and Date children.
        /// Missing or empty parts keep their default values.
        /// </summary>
        private MarkUps.MarkUpCommentInfo ParseCommentElement(XElement commentElement)
        {
            MarkUps.MarkUpCommentInfo commentInfo = new MarkUps.MarkUpCommentInfo();
            XAttribute commentGuidAttribute = commentElement.Attribute("Guid");
            if (commentGuidAttribute != null)
                commentInfo.Guid = commentGuidAttribute.Value;
            XElement fullCommentElement = commentElement.Element("Comment");
            if (fullCommentElement != null && !fullCommentElement.IsEmpty)
            {
                commentInfo.Comment = fullCommentElement.Value;
            }

            XElement commentAuthorElement = commentElement.Element("Author");
            if (commentAuthorElement != null && !commentAuthorElement.IsEmpty)
            {
                commentInfo.Commentor = commentAuthorElement.Value;
            }

            XElement commentDateElement = commentElement.Element("Date");
            if (commentDateElement != null && !commentDateElement.IsEmpty)
            {
                commentInfo.CommentDateAndTime = DateTime.Parse(commentDateElement.Value);
            }
            return commentInfo;
        }

        /// <summary>
        /// Overwrites only the fields whose elements are present and non-empty. The reply's Guid is
        /// left alone.
        /// </summary>
        private void ParseCommentElement(XElement commentElement, ref MarkUps.MarkUpCommentInfo markupComment)
        {
            XElement fullCommentElement = commentElement.Element("Comment");
            if (fullCommentElement != null && !fullCommentElement.IsEmpty)
            {
                markupComment.Comment = fullCommentElement.Value;
            }

            XElement commentAuthorElement = commentElement.Element("Author");
            if (commentAuthorElement != null && !commentAuthorElement.IsEmpty)
            {
                markupComment.Commentor = commentAuthorElement.Value;
            }

            XElement commentDateElement = commentElement.Element("Date");
            if (commentDateElement != null && !commentDateElement.IsEmpty)
            {
                markupComment.CommentDateAndTime = DateTime.Parse(commentDateElement.Value);
            }
        }

        /// <summary>
        /// Reads a perspective camera if there is one, and otherwise an orthogonal camera. Lines
        /// are read only when a camera set Viewpoint, because ParseLinesElement maps points through
        /// that viewpoint.
        /// </summary>
        private void ParseBCFViewpointFile(string bcfViewpointFilePath, ref MarkUps.MarkUp markup)
        {
            if (File.Exists(bcfViewpointFilePath))
            {
                XElement viewpointElement = System.Xml.Linq.XElement.Load(bcfViewpointFilePath);
                XElement cameraElement = null;

                if (viewpointElement.Element("PerspectiveCamera") != null)
                {
                    cameraElement = viewpointElement.Element("PerspectiveCamera");
                    ParsePerspectiveCameraElement(cameraElement, ref markup);
                }
                else if (viewpointElement.Element("OrthogonalCamera") != null)
                {
                    cameraElement = viewpointElement.Element("OrthogonalCamera");
                    ParseOrthgraphicCameraElement(cameraElement, ref markup);
                }

                XElement linesElement = viewpointElement.Element("Lines");
                if (linesElement != null)
                {
                    if (markup.Viewpoint != null)  // Must have camera details if on lines will contain redlines
                    {
                        ParseLinesElement(linesElement, ref markup);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a CameraSetup from the BCF camera. The view point, given in metres, becomes
        /// Target; field of view defaults to 45; scale is 1. For example, a view point of (1.5, 2,
        /// 0.3) gives a Target of (1500, 2000, 300).
        /// </summary>
        private void ParsePerspectiveCameraElement(XElement perspectiveElement, ref MarkUps.MarkUp markup)
        {
            Vector3 eye = ParseVectorElement(perspectiveElement.Element("CameraViewPoint"));
            Vector3 direction = ParseVectorElement(perspectiveElement.Element("CameraDirection"));
            Vector3 up = ParseVectorElement(perspectiveElement.Element("CameraUpVector"));

            double fieldOfView = 45.0;
            XElement fovElement = perspectiveElement.Element("FieldOfView");
            if (fovElement != null && !fovElement.IsEmpty)
            {
                // Invariant culture makes "45.5" parse the same under any locale.
                fieldOfView = double.Parse(fovElement.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            CameraSetup cameraSetup = default(CameraSetup);
            cameraSetup.Fov = fieldOfView;
            cameraSetup.Scale = 1.0;
            cameraSetup.Target = eye * 1000; // Convert to mm

            // Set rotation quaternion
            direction = -direction;   // Flip cam direction to get forward
            // The right axis is taken from the raw vectors. All three axes are then normalized so
            // AxesRotation receives unit vectors.
            var right = up * direction;

            direction.Normalize();
            right.Normalize();
            up.Normalize();

            cameraSetup.Rotation = Quaternion.AxesRotation(right, up, direction);

            markup.Viewpoint = cameraSetup;
        }

        /// <summary>
        /// Same as the perspective case, except that Fov is set to 0, which is how
        /// WriteCameraElement recognises an orthogonal view. For example, ViewToWorldScale 2.5
        /// becomes Scale 1250, and export divides by 500 to write 2.5 again. When no scale is
        /// given, the live camera's scale is used.
        /// </summary>
        private void ParseOrthgraphicCameraElement(XElement orthographicElement, ref MarkUps.MarkUp markup)
        {
            Vector3 eye = ParseVectorElement(orthographicElement.Element("CameraViewPoint"));
            Vector3 direction = ParseVectorElement(orthographicElement.Element("CameraDirection"));
            Vector3 up = ParseVectorElement(orthographicElement.Element("CameraUpVector"));

            double cameraScale = this.StruWalkerControl.View3DControl.Camera.CameraSetup.Scale; // Must set a value.

            XElement scaleElement = orthographicElement.Element("ViewToWorldScale");
            if (scaleElement != null && !scaleElement.IsEmpty)
            {
                cameraScale = double.Parse(scaleElement.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            CameraSetup cameraSetup = default(CameraSetup);
            cameraSetup.Scale = cameraScale * 500; // Convert to mm
            cameraSetup.Fov = 0;
            cameraSetup.Target = eye * 1000; // Convert to mm

            // Set rotation quaternion
            direction = -direction;   // Flip cam direction to get forward
            var right = up * direction;

            direction.Normalize();
            right.Normalize();
            up.Normalize();

            cameraSetup.Rotation = Quaternion.AxesRotation(right, up, direction);

            markup.Viewpoint = cameraSetup;
        }

        /// <summary>
        /// Joins consecutive Line elements into polylines when a line's start equals the previous
        /// line's end. For example, A→B, B→C, D→E gives [A,B,C] and [D,E]. Each polyline is
        /// projected to screen points under the markup's viewpoint and stored as a freehand
        /// RedLine, and then the previous camera is restored.
        /// </summary>
        private void ParseLinesElement(XElement linesElement, ref MarkUps.MarkUp markup)
        {
            int lineIndex = -1;
            List<List<Vector3>> p = new List<List<Vector3>>();

            foreach (XElement lineElement in linesElement.Elements("Line"))
            {

                // Converted from metres to the millimetres used by camera targets.
                Vector3 p1 = ParseVectorElement(lineElement.Element("StartPoint")) * 1000;
                Vector3 p2 = ParseVectorElement(lineElement.Element("EndPoint")) * 1000;

                // The comparison is exact. Points that differ only by rounding start a new
                // polyline.
                if (p.Count == 0 || p[lineIndex].Last() != p1)
                {
                    lineIndex += 1;

                    p.Add(new List<Vector3>());
                    p[lineIndex].Add(p1);
                    p[lineIndex].Add(p2);
                }
                else
                {
                    p[lineIndex].Add(p2);
                }
            }

            // Must set as freehand shapes need the camera set correctly to follow structure
            CameraSetup existingSetup = StruWalkerControl.View3DControl.Camera.CameraSetup;

            // The caller has already checked that Viewpoint is non-null.
            StruWalkerControl.View3DControl.Camera.CameraSetup = (CameraSetup)markup.Viewpoint;

            // Refreshed so the camera mapping below uses the markup's viewpoint.
            StruWalkerControl.View3DControl.Refresh();

            foreach (List<Vector3> lineList in p)
            {
                MarkUps.Markup_FreeHandShape freeHand = new MarkUps.Markup_FreeHandShape(4);
                foreach (Vector3 point in lineList)
                {
                    Vector2 screenPoint = StruWalkerControl.View3DControl.Camera.MapPoint(point);
                    // Screen coordinates are truncated to whole pixels.
                    Point xnaPoint = new Point((int)screenPoint.X, (int)screenPoint.Y);

                    freeHand.MousePoints.Add(xnaPoint);
                }
                // Each polyline becomes one freehand redline, sized to the 3D view's client area.
                MarkUps.RedLine newMarkUp = new MarkUps.RedLine(MarkUps.Shapes.FreeHand, StruWalkerControl.View3DControl.ClientRectangle);
                newMarkUp.Shape = freeHand;
                markup.RedLines.Add(newMarkUp);
            }

            // Change back to old camera settings
            StruWalkerControl.View3DControl.Camera.CameraSetup = existingSetup;

            // Redrawn with the restored camera so the user's view is unchanged.
            StruWalkerControl.View3DControl.Refresh();
        }

        /// <summary>
        /// Reads X, Y and Z children as invariant-culture doubles. Missing or empty components stay
        /// 0, so &lt;X&gt;1.5&lt;/X&gt;&lt;Z&gt;2&lt;/Z&gt; gives (1.5, 0, 2). The element itself
        /// must not be null.
        /// </summary>
        private Vector3 ParseVectorElement(XElement vectorElement)
        {
            Vector3 point = default(Vector3);

            XElement xElement = vectorElement.Element("X");
            if (xElement != null && !xElement.IsEmpty)
            {
                point.X = double.Parse(xElement.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            XElement yElement = vectorElement.Element("Y");
            if (yElement != null && !yElement.IsEmpty)
            {
                point.Y = double.Parse(yElement.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            XElement zElement = vectorElement.Element("Z");
            if (zElement != null && !zElement.IsEmpty)
            {
                point.Z = double.Parse(zElement.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            return point;
        }

        /// <summary>
        /// Copies the decoded image into a new Bitmap. An image from Image.FromStream needs its
        /// stream kept open, and this file is closed and its directory deleted soon after.
        /// </summary>
        private void ParseBCFImageFile(string bcfImageFilePath, ref MarkUps.MarkUp markup)
        {
            if (File.Exists(bcfImageFilePath))
            {
                using (System.IO.Stream fileStrem = new FileStream(bcfImageFilePath, FileMode.Open))
                {
                    using (System.Drawing.Image streamImage = System.Drawing.Image.FromStream(fileStrem))
                    {
                        markup.ViewPointImage = new Bitmap(streamImage);
                    }
                    fileStrem.Close();
                }
            }
        }

        /// <summary>
        /// Exports only the active markup. When none is active, WriteBCFFile writes nothing.
        /// </summary>
        private void ExportBCFFile()
        {
            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.Filter = "BCFzip file (*.bcfzip)|*.bcfzip";
                if (fileDialog.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    WriteBCFFile(fileDialog.FileName, FindActiveMarkUp());
                }
            }
        }

        /// <summary>
        /// Writes the markup, viewpoint and optional snapshot files into a work folder named after
        /// the markup identifier. It adds each file to the zip under a folder of the same name and
        /// saves. The result is one topic folder, the layout ParseBCFFile reads back.
        /// </summary>
        private void WriteBCFFile(string bcfFilePath, MarkUps.MarkUp markup)
        {
            if (!String.IsNullOrEmpty(bcfFilePath) && markup != null)
            {
                string bcfDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Example Software\BIMReview\BCF\");
                string currentTopicDirectory = System.IO.Path.Combine(bcfDirectory, markup.Identifier);
                System.IO.Directory.CreateDirectory(currentTopicDirectory);

                using (ZipFile newBCFZip = new ZipFile())
                {
                    // Entry names are stored as Unicode only when they need it.
                    newBCFZip.UseUnicodeAsNecessary = true;

                    string markupFilePath = System.IO.Path.Combine(currentTopicDirectory, BCF_MARKUP_FILE_NAME);
                    WriteBCFMarkupFile(markupFilePath, markup);
                    // The second argument is the folder inside the archive, so the file is stored
                    // as identifier/markup.bcf.
                    newBCFZip.AddFile(markupFilePath, markup.Identifier);

                    string viewFilePath = System.IO.Path.Combine(currentTopicDirectory, BCF_VIEWPOINT_FILE_NAME);
                    WriteBCFViewpointFile(viewFilePath, markup);
                    newBCFZip.AddFile(viewFilePath, markup.Identifier);

                    if (markup.ViewPointImage != null)
                    {
                        string imageFilePath = System.IO.Path.Combine(currentTopicDirectory, BCF_IMAGE_FILE_NAME);
                        WriteBCFImageFile(imageFilePath, markup);
                        newBCFZip.AddFile(imageFilePath, markup.Identifier);
                    }

                    // The added files are read when Save runs, so the work directory is deleted
                    // only after the zip is disposed.
                    newBCFZip.Save(bcfFilePath);
                }

                System.IO.Directory.Delete(bcfDirectory, true);
            }
        }

        /// <summary>
        /// Writes the Markup root, a Header with one File entry per document model, and a Topic
        /// with the markup's Guid, an empty ReferenceLink and the Title, followed by the comments.
        /// </summary>
        private void WriteBCFMarkupFile(string bcfMarkupFilePath, MarkUps.MarkUp markup)
        {
            using (XmlTextWriter xmlWriter = new XmlTextWriter(bcfMarkupFilePath, System.Text.Encoding.UTF8))
            {

                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement("Markup");
                // The namespace declarations are written as ordinary attributes on the root
                // element.
                xmlWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                xmlWriter.WriteAttributeString("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");

                xmlWriter.WriteStartElement("Header");
                foreach (StruWalkerModel model in StruWalkerControl.StruWalkerDocument.Models)
                {
                    xmlWriter.WriteStartElement("File");

                    xmlWriter.WriteStartElement("Filename");
                    xmlWriter.WriteValue(model.Name);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("Date");
                    // Each model's date is the time of export, in round-trip "o" format.
                    xmlWriter.WriteValue(DateTime.Now.ToString("o"));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Topic");

                xmlWriter.WriteAttributeString("Guid", markup.Identifier);

                xmlWriter.WriteStartElement("ReferenceLink");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Title");
                xmlWriter.WriteValue(markup.Overview);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                WriteCommentElements(xmlWriter, markup);

                xmlWriter.WriteEndElement();

                xmlWriter.Close();
            }
        }

        /// <summary>
        /// Writes the markup's own notes as the first Comment, carrying the topic Guid so
        /// ParseBCFMarkupFile reads it back as Notes rather than as a reply. Each reply follows
        /// with its own Guid, and every comment refers back to the topic.
        /// </summary>
        private void WriteCommentElements(XmlTextWriter xmlWriter, MarkUps.MarkUp markup)
        {
            //Write first comment element
            xmlWriter.WriteStartElement("Comment");
            xmlWriter.WriteAttributeString("Guid", markup.Identifier);

            xmlWriter.WriteStartElement("VerbalStatus");
            xmlWriter.WriteValue("Comment");
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("Status");
            xmlWriter.WriteValue("Unknown");
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("Author");
            xmlWriter.WriteValue(markup.CreatedBy);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("Date");
            xmlWriter.WriteValue(markup.MarkUpDateTime.ToString("o"));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("Comment");
            xmlWriter.WriteValue(markup.Notes);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("Topic");
            xmlWriter.WriteAttributeString("Guid", markup.Identifier);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            //Write the rest
            foreach (MarkUps.MarkUpCommentInfo comment in markup.MarUpReplies)
            {
                xmlWriter.WriteStartElement("Comment");
                xmlWriter.WriteAttributeString("Guid", comment.Guid);

                xmlWriter.WriteStartElement("VerbalStatus");
                xmlWriter.WriteValue("Comment");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Status");
                xmlWriter.WriteValue("Unknown");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Author");
                xmlWriter.WriteValue(comment.Commentor);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Date");
                xmlWriter.WriteValue(comment.CommentDateAndTime.ToString("o"));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Comment");
                xmlWriter.WriteValue(comment.Comment);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Topic");
                xmlWriter.WriteAttributeString("Guid", markup.Identifier);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Moves the live camera to the markup's viewpoint, because WriteCameraElement reads camera
        /// properties and WriteLinesElement maps screen points through it. It then writes the file
        /// and puts the earlier camera back. Without a viewpoint no camera element is written, and
        /// the lines are mapped with the current camera.
        /// </summary>
        private void WriteBCFViewpointFile(string bcfViewpointFilePath, MarkUps.MarkUp markup)
        {
            // Must set as freehand shapes need the camera set correctly to follow structure
            CameraSetup existingSetup = this.StruWalkerControl.View3DControl.Camera.CameraSetup;

            if (markup.Viewpoint != null)
            {
                StruWalkerControl.View3DControl.Camera.CameraSetup = (CameraSetup)markup.Viewpoint;
                StruWalkerControl.View3DControl.Refresh();
            }

            using (XmlTextWriter xmlWriter = new XmlTextWriter(bcfViewpointFilePath, System.Text.Encoding.UTF8))
            {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("VisualizationInfo");
                xmlWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                xmlWriter.WriteAttributeString("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");

                // Components is written empty, so no model elements are tied to the viewpoint.
                xmlWriter.WriteStartElement("Components");
                xmlWriter.WriteEndElement();

                WriteCameraElement(xmlWriter, markup);
                WriteLinesElement(xmlWriter, markup);

                xmlWriter.WriteEndElement();

                xmlWriter.Close();
            }

            // Change back to old camera settings
            StruWalkerControl.View3DControl.Camera.CameraSetup = (CameraSetup)existingSetup;
            StruWalkerControl.View3DControl.Refresh();
        }

        /// <summary>
        /// Fov 0 selects an orthogonal camera. The values come from the live camera, which the
        /// caller has moved to the viewpoint, not from markup.Viewpoint itself. Positions are
        /// divided by 1000 back to metres, and scale by 500 to match import.
        /// </summary>
        private void WriteCameraElement(XmlTextWriter xmlWriter, MarkUps.MarkUp markup)
        {
            if (markup.Viewpoint != null)
            {
                if (markup.Viewpoint.Value.Fov == 0)
                {
                    xmlWriter.WriteStartElement("OrthogonalCamera");

                    // The orthogonal case writes the camera target as the view point, while the
                    // perspective case writes the eye position.
                    WriteVectorElement(xmlWriter, "CameraViewPoint", StruWalkerControl.View3DControl.Camera.Target / 1000);
                    WriteVectorElement(xmlWriter, "CameraUpVector", StruWalkerControl.View3DControl.Camera.Up);
                    WriteVectorElement(xmlWriter, "CameraDirection", StruWalkerControl.View3DControl.Camera.Forward);

                    xmlWriter.WriteStartElement("ViewToWorldScale");
                    xmlWriter.WriteValue(StruWalkerControl.View3DControl.Camera.Scale / 500);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("FieldOfView");
                    // FieldOfView is written as 0 for orthogonal cameras.
                    xmlWriter.WriteValue(0);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
                else
                {
                    xmlWriter.WriteStartElement("PerspectiveCamera");

                    WriteVectorElement(xmlWriter, "CameraViewPoint", this.StruWalkerControl.View3DControl.Camera.EyePosition / 1000);
                    WriteVectorElement(xmlWriter, "CameraUpVector", StruWalkerControl.View3DControl.Camera.Up);
                    WriteVectorElement(xmlWriter, "CameraDirection", StruWalkerControl.View3DControl.Camera.Forward);

                    xmlWriter.WriteStartElement("FieldOfView");
                    xmlWriter.WriteValue(StruWalkerControl.View3DControl.Camera.FieldOfView);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ViewToWorldScale");
                    xmlWriter.WriteValue(StruWalkerControl.View3DControl.Camera.Scale / 500);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes every segment of every redline as one Line element. Both screen points have Y
        /// flipped, are mapped into the model, are offset by the camera target, and are scaled to
        /// metres. Nothing is written when the markup has no redlines.
        /// </summary>
        private void WriteLinesElement(XmlTextWriter xmlWriter, MarkUps.MarkUp markup)
        {
            if (markup.RedLines.Count > 0)
            {
                xmlWriter.WriteStartElement("Lines");

                foreach (MarkUps.RedLine redLine in markup.RedLines)
                {
                    var lines = redLine.Shape.GetLineList();
                    foreach (Tuple<Point, Point> line in lines)
                    {
                        xmlWriter.WriteStartElement("Line");

                        // Map point back onto 3d model

                        // Invert Y direction back to -ve
                        Point p1 = line.Item1;
                        // For example, in a 600-pixel-high view a point at Y 100 becomes 500
                        // before mapping.
                        p1.Y = StruWalkerControl.View3DControl.Height - p1.Y;
                        Vector3 p1Relative = StruWalkerControl.View3DControl.Camera.MapPoint(p1);
                        p1Relative = StruWalkerControl.View3DControl.Camera.CameraSetup.Target + p1Relative;
                        WriteVectorElement(xmlWriter, "StartPoint", p1Relative / 1000);

                        Point p2 = line.Item2;
                        p2.Y = StruWalkerControl.View3DControl.Height - p2.Y;
                        Vector3 p2Relative = StruWalkerControl.View3DControl.Camera.MapPoint(p2);
                        p2Relative = StruWalkerControl.View3DControl.Camera.CameraSetup.Target + p2Relative;
                        WriteVectorElement(xmlWriter, "EndPoint", p2Relative / 1000);

                        xmlWriter.WriteEndElement();
                    }
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes an element with X, Y and Z children, the inverse of ParseVectorElement.
        /// WriteValue formats doubles independently of culture, which matches the invariant-culture
        /// parse.
        /// </summary>
        private void WriteVectorElement(XmlTextWriter xmlWriter, string elementName, Vector3 vector)
        {
            xmlWriter.WriteStartElement(elementName);
            xmlWriter.WriteStartElement("X");
            xmlWriter.WriteValue(vector.X);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Y");
            xmlWriter.WriteValue(vector.Y);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Z");
            xmlWriter.WriteValue(vector.Z);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Saves ViewPointImage to a new or overwritten file through a stream, using an encoder
        /// taken from the installed encoder list and no encoder parameters. The caller only invokes
        /// it when an image exists.
        /// </summary>
        private void WriteBCFImageFile(string bcfImageFilePath, MarkUps.MarkUp markup)
        {
            // Get an ImageCodecInfo object that represents the PNG codec.
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            ImageCodecInfo info = encoders[4];

            //Save with encoding, through a stream as the import reads it
            using (System.IO.Stream fileStream = new FileStream(bcfImageFilePath, FileMode.Create))
            {
                markup.ViewPointImage.Save(fileStream, info, null);
            }

        }
        #endregion Import/Export

        #region Mark Up Drawing

        /// <summary>
        /// Acts only when the 3D view's current tool is a MarkUpTool. It caches that tool and
        /// switches its drawing shape, and otherwise does nothing.
        /// </summary>
        public void DrawMarkUp(MarkUps.Shapes markUpShape)
        {
            if (mStruWalkerControl.View3DControl.CurrentUserTool is MarkUpTool)
            {
                mMarkUpTool = ((MarkUpTool)mStruWalkerControl.View3DControl.CurrentUserTool);
                if (mMarkUpTool != null)
                {
                    mMarkUpTool.ChangeDrawShapeTool(markUpShape);
                }
            }
        }

        /// <summary>
        /// Calls AllowViewChange on the current tool only when that tool is a MarkUpTool.
        /// </summary>
        public void ClearActiveMarkup()
        {
            if (mStruWalkerControl.View3DControl.CurrentUserTool is MarkUpTool)
            {
                mStruWalkerControl.View3DControl.CurrentUserTool.AllowViewChange();
            }
        }

        /// <summary>
        /// Casts the current tool straight to MarkUpTool, so another tool type makes the cast fail.
        /// The mode is applied and remembered only when a tool is present.
        /// </summary>
        public void AddViewPoint(bool mode)
        {
            mMarkUpTool = ((MarkUpTool)mStruWalkerControl.View3DControl.CurrentUserTool);

            if (mMarkUpTool != null)
            {
                mMarkUpTool.AddViewPointEnabled = mode;
                mAddViewPointEnabled = mode;
            }
        }

        /// <summary>
        /// Hides every markup in the active group, resolves the markup (using the active tile for
        /// null), and, if it has a viewpoint, marks it as editing. It then makes every entity
        /// visible, clears isolation and moves the camera. Finally it shows the markup and sets it
        /// as the tool's active markup. A markup without a viewpoint leaves everything hidden.
        /// </summary>
        public void ViewMarkUp(MarkUps.MarkUp markUp)
        {
            HideAllMarkups();

            if (markUp == null)
            {
                UltraTile tile;
                markUp = FindActiveMarkUp(out tile);
            }

            if (markUp != null && markUp.Viewpoint != null)
            {
                markUp.Editing = true;

                // The display flag depends only on the first model's source, so the document must
                // hold at least one model. The chosen flag is then applied to every entity of
                // every model.
                Entity.DisplayFlag visible = StruWalkerControl.StruWalkerDocument.Models[0].Source == StruWalkerModel.ModelSource.Cad ? Entity.DisplayFlag.ShowStrucadOthers : Entity.DisplayFlag.ShowAll;
                StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities).ToList<Entity>().ForEach(entity => entity.DisplayFlags = visible);
                StruWalkerControl.ResetIsolate(true);

                // Animated views take one combined camera move. Otherwise the target, rotation,
                // scale and field of view are set one after another, with animation off.
                if (StruWalkerControl.AnimateViews)
                {
                    StruWalkerControl.View3DControl.Camera.AnimateCameraTo(markUp.Viewpoint.Value.Target,
                                                         markUp.Viewpoint.Value.Rotation,
                                                         markUp.Viewpoint.Value.Scale,
                                                         markUp.Viewpoint.Value.Fov);
                }
                else
                {
                    StruWalkerControl.View3DControl.Camera.SetTarget(markUp.Viewpoint.Value.Target, StruWalkerControl.AnimateViews);
                    StruWalkerControl.View3DControl.Camera.SetRotation(markUp.Viewpoint.Value.Rotation, StruWalkerControl.AnimateViews);
                    StruWalkerControl.View3DControl.Camera.SetScale(markUp.Viewpoint.Value.Scale, StruWalkerControl.AnimateViews);
                    StruWalkerControl.View3DControl.Camera.SetFieldOfView(markUp.Viewpoint.Value.Fov, StruWalkerControl.AnimateViews);
                }

                // The markup is shown and handed to the tool only after the camera has moved. The
                // cast assumes the markup tool is the current user tool.
                markUp.Visible = true;
                ((MarkUpTool)(StruWalkerControl.View3DControl.CurrentUserTool)).ActiveMarkUp = markUp;
            }
        }
        #endregion Mark Up Drawing

        #endregion Methods
    }
}
