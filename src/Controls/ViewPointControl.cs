using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls 
{
   /// <summary>
   /// Outlines functions pertaining to the <see cref="ViewPointControl"/>.
   /// </summary>
   /// <seealso cref="TALLENEX.Applications.StruWalker.Controls.BaseToolControl" />
   public class ViewPointControl : BaseToolControl 
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ViewPointControl" /> class.
      /// </summary>
      /// <param name="viewPoints">The view points.</param>
      public ViewPointControl(List<ViewPoint> viewPoints) 
      {
         InitializeComponent();

         AssignButtonIcons();

         mViewPoints = viewPoints;
         mModelVPExplorerBar.CreationFilter = new BorderSidesCreationFilter();
         mModelVPExplorerBar.ShowDefaultContextMenu = false;

         //Set default view point explorer bar colour if colour scheme known
         SetExplorerBarColour(mModelVPExplorerBar);

         // Office2007ColorTable is static, so this handler runs for scheme changes made anywhere
         // in the application.
         Office2007ColorTable.ColorSchemeChanged += Office2007ColorTable_ColorSchemeChanged;
      }

      #region Private Methods

      /// <summary>
      /// Gets <see cref="Dictionary{String,StruWalkerModel}"/> with <see cref="StruWalkerModel"/> keyed by its identifier to
      /// which there is an attached <see cref="ViewPoint" />.
      /// </summary>
      /// <returns>Dictionary of <see cref="StruWalkerModel"/> keyed by model identifier.</returns>
      private Dictionary<string, StruWalkerModel> GetViewPointModels() 
      {
         Dictionary<string, StruWalkerModel> results = new Dictionary<string, StruWalkerModel>();
         foreach (StruWalkerModel model in StruWalkerControl.StruWalkerDocument.Models)
         {
            // A model gets its own group only when at least one viewpoint lists its identifier.
            // The key check stops Dictionary.Add from throwing when the document lists the same
            // identifier twice.
            if (mViewPoints.Any(viewPoint => viewPoint.ParentModelIdentifiers.Contains(model.Identifier)) &&  
               !results.Keys.Contains(model.Identifier))
            {
               results.Add(model.Identifier, model);
            }
         }

         return results;
      }

      /// <summary>
      /// Assigns the button's icon for it based on <see cref="SystemImageHandler" />.
      /// </summary>
      private void AssignButtonIcons()
      {
         try
         {
            Dictionary<string, string[]> buttonImageKeyMapping = new Dictionary<string, string[]>();
            buttonImageKeyMapping.Add("AddViewPoint", new [] { "ViewPointAdd", "ViewPointAdd" });
            buttonImageKeyMapping.Add("DeleteViewPoint", new [] { "ViewPointDelete", "ViewPointDelete" });
            buttonImageKeyMapping.Add("ViewViewPoint", new [] { "ViewPoint", "ViewPoint" });
            buttonImageKeyMapping.Add("UpdateViewPoint", new[] { "ViewPointUpdate", "ViewPointUpdate" });
            buttonImageKeyMapping.Add("ResetView", new[] { "ResetView", "ResetView" });

            foreach (KeyValuePair<string, string[]> pair in buttonImageKeyMapping)
            {
               ToolBase supportButton = mViewPointToolbarsManager.Tools[pair.Key];
               if (supportButton != null)
               {
                  supportButton.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                  // Both entries for each key are the same, and only the small-image index is read
                  // here.
                  supportButton.SharedProps.AppearancesSmall.Appearance.Image =  
                     SystemImageHandler.GetImage(pair.Value[Constants.UserInterface.IconMappingSmallImageIndex] + SystemImageHandler.SmallImage);
               }
               else
               {
                  // The tool key becomes the exception message so the log line names it. The throw
                  // also ends the loop, so later buttons get no icon.
                  throw new Exception(pair.Key);
               }
            }
         }
         catch (Exception ex)
         {
            EventLog.LogError(this, "Unable to find tool or image with " + ex.Message);
         }
      }

      /// <summary>
      /// Clears all existing data off the Explorer Bar in preparation for repopulation.
      /// </summary>
      /// <param name="explorerBar"><see cref="UltraExplorerBar"/> that requires clearance.</param>
      private void ClearExistingData(UltraExplorerBar explorerBar) 
      {
         // The groups are cleared, then the bar's containers leave it and are disposed with their
         // tile panels: a panel left undisposed still hears the mouse and would call this control's
         // tile handlers after the control is gone.
         Control[] containers = explorerBar.Controls.Cast<Control>().ToArray();
         explorerBar.Groups.Clear();
         explorerBar.Controls.Clear();
         foreach (Control container in containers)
         {
            container.Dispose();
         }
      }

      /// <summary>
      /// Finds the active/selected ViewPoint from the ExploreBar based on which Tile is active in explorer bar.
      /// </summary>
      /// <param name="tile">The <see cref="UltraTile"/> containing the ViewPoint object in its Tag.</param>
      /// <returns>
      /// Return the view point that is selected or null if none found to be selected or active.
      /// </returns>
      private ViewPoint FindActiveViewPoint(out UltraTile tile)
      {
         tile = null;
         if (mModelVPExplorerBar.ActiveGroup != null
            && mModelVPExplorerBar.ActiveGroup.Container != null
            && mModelVPExplorerBar.ActiveGroup.Container.Controls.Count > 0)
         {
            // Find the active tile
            UltraTilePanel activeTilePanel = mModelVPExplorerBar.ActiveGroup.Container.Controls[0] as UltraTilePanel;
            // A viewpoint counts as active only when the panel has exactly one large tile or
            // exactly one tile in all. A lone tile is returned even in normal state. With several
            // tiles and none of them large, nothing is active and callers do nothing.
            if (activeTilePanel.LargeTiles.Count == 1 || activeTilePanel.Tiles.Count == 1)
            {
               tile = activeTilePanel.Tiles[0];
               // When both conditions hold, the large tile takes precedence over Tiles[0].
               if (activeTilePanel.LargeTiles.Count == 1)
               {
                  tile = activeTilePanel.LargeTiles[0];
               }

               return tile.Tag as ViewPoint;
            }
         }

         return null;
      }

      /// <summary>
      /// Removes the selected ViewPoint from the ExplorerBar and
      /// also from the list of view points that is saved in the document.
      /// </summary>
      private void RemoveViewPoint()
      {
         UltraTile tile;
         ViewPoint activeViewPoint = FindActiveViewPoint(out tile);
         if (activeViewPoint != null)
         {
            // Removal goes through mViewPoints, which PopulateViewPoints reads back below.
            mViewPoints.Remove(activeViewPoint);
            StruWalkerControl.ChangesMade = true;

            // Also remove selected ViewPoint from UltraTilePanel
            if (tile != null)
            {
               // The tile's control is unhooked and disposed before the rebuild discards the
               // panel.
               UltraPanel oldTilePanel = tile.Control as UltraPanel;
               IDisposable tileControl = tile.Control;
               if (oldTilePanel != null)
               {
                  oldTilePanel.MouseClickClient -= PanelMode_Click;
               }

               if (tileControl != null)
               {
                  tileControl.Dispose();
               }
            }

            // The panel is rebuilt from mViewPoints, so group 0 becomes active again.
            PopulateViewPoints();
            StruWalkerForm.RefreshResultGridRowsAfterDelete(activeViewPoint.Identifier);
         }
      }

      /// <summary>
      /// View viewpoint from the currently selected VP on VPExplorer empty always apply to all models.  
      /// </summary>
      public void ViewViewPoint(ViewPoint viewPoint)
      {
         // A null argument means the viewpoint of the active tile in the active group. The toolbar
         // and the data control's view event both pass null.
         if (viewPoint == null)
         {
            UltraTile tile;
            viewPoint = FindActiveViewPoint(out tile);
         }

         if (viewPoint != null && viewPoint.Viewpoint != null)
         {
            // Restore all ViewPoint object visual settings
            Entity.DisplayFlag baseOpacity;
            // This sets the base state for every entity: Tekla models start ghosted, others start
            // displayed. Only the first model's source decides, and the result applies to all
            // models.
            if (StruWalkerControl.StruWalkerDocument.Models[0].Source == StruWalkerModel.ModelSource.Tekla)
            {
               baseOpacity = Entity.DisplayFlag.Ghost;
            }
            else
            {
               baseOpacity = Entity.DisplayFlag.Displayed;
            }

            // Every entity is reset before the viewpoint's hidden list is applied, so parts hidden
            // by a previous view do not stay hidden.
            StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities).ToList().ForEach(entity => entity.DisplayFlags = baseOpacity);
            StruWalkerControl.ResetIsolate(true);
            viewPoint.HiddenEntities.ForEach(entity => entity.DisplayFlags = Entity.DisplayFlag.Hidden);

            List<Entity> isolatedClashEntities = new List<Entity>();
            // The clash pair holds up to two entities, and either may be null.
            if (viewPoint.IsolatedClashEntities.First != null)
            {
               isolatedClashEntities.Add(viewPoint.IsolatedClashEntities.First);
            }

            if (viewPoint.IsolatedClashEntities.Second != null)
            {
               isolatedClashEntities.Add(viewPoint.IsolatedClashEntities.Second);
            }

            // Isolation runs only when the stored clash pair has at least one entity. Otherwise
            // the model stays as the reset above left it.
            if (isolatedClashEntities.Count > 0)
            {
               StruWalkerControl.IsolateEntities(isolatedClashEntities, true);
            }

            // Reset ClipPlanes and then activate the required ones
            StruWalkerControl.StruWalkerDocument.SetupDefaultClipPlanes();
            // After the defaults are restored, each stored plane replaces the default plane of its
            // own face (the one facing the same way), so the Clip menu's ticks name the right faces.
            foreach (var clipPlane in viewPoint.EnabledClipPlanes)
            {
               StruWalkerControl.StruWalkerDocument.ClipPlanes[StruWalkerControl.StruWalkerDocument.ClipPlanes.FindIndex(plane => plane.Plane.Normal == clipPlane.Plane.Normal)] = clipPlane;
            }

            if (StruWalkerControl.AnimateViews)
            {
               StruWalkerControl.View3DControl.Camera.AnimateCameraTo(viewPoint.Viewpoint.Value.Target, viewPoint.Viewpoint.Value.Rotation, 
                  viewPoint.Viewpoint.Value.Scale, viewPoint.Viewpoint.Value.Fov);
            }
            else
            {
               // This branch runs only when AnimateViews is false, so every setter is called with
               // false.
               StruWalkerControl.View3DControl.Camera.SetTarget(viewPoint.Viewpoint.Value.Target, StruWalkerControl.AnimateViews);
               StruWalkerControl.View3DControl.Camera.SetRotation(viewPoint.Viewpoint.Value.Rotation, StruWalkerControl.AnimateViews);
               StruWalkerControl.View3DControl.Camera.SetScale(viewPoint.Viewpoint.Value.Scale, StruWalkerControl.AnimateViews);
               StruWalkerControl.View3DControl.Camera.SetFieldOfView(viewPoint.Viewpoint.Value.Fov, StruWalkerControl.AnimateViews);
            }

            // Applied last so the viewpoint's stored per-entity settings take effect over the base
            // opacity set above.
            viewPoint.ApplyEntityVisualSettings(StruWalkerControl.StruWalkerDocument);
         }
      }

      /// <summary>
      /// Update seleted ViewPoint in explorer bar.
      /// </summary>
      private void UpdateViewPoint()
      {
         UltraTile tile;
         ViewPoint activeViewPoint = FindActiveViewPoint(out tile);
         if (activeViewPoint != null)
         {
            // When the viewpoint has no stored camera, no confirmation is asked and nothing
            // changes.
            if (activeViewPoint.Viewpoint != null && MessageBox.Show(StruCadSystemStrings.ConfirmViewpointUpdateCaption,
               StruCadSystemStrings.ConfirmUpdateCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
               activeViewPoint.Viewpoint = StruWalkerControl.View3DControl.Camera.CameraSetup;
               activeViewPoint.ViewPointImage = StruWalkerControl.View3DControl.GetScreenshotThumbnail(256, 256, true);
               // An update relinks the viewpoint to every model now loaded, whatever models it was
               // created for.
               activeViewPoint.ParentModelIdentifiers = StruWalkerControl.StruWalkerDocument.Models.Select(model => model.Identifier).ToList();
               activeViewPoint.EnabledClipPlanes = StruWalkerControl.StruWalkerDocument.EnabledClipPlanes;
               activeViewPoint.HiddenEntities = StruWalkerControl.StruWalkerDocument.HiddenEntities;
               activeViewPoint.SetEntityVisualSettings(StruWalkerControl.StruWalkerDocument);
               // The tile keeps its current kind of control but is rebuilt so the new thumbnail
               // shows.
               SetViewPointTileControl(activeViewPoint, tile, tile.Control is UltraPanel ? TileControlMode.Panel : TileControlMode.DataView);

               StruWalkerControl.ChangesMade = true;

               // Update tile in other ExplorerBar groups if this was the active tile
               foreach (UltraExplorerBarGroup group in mModelVPExplorerBar.Groups)
               {
                  if (group.Container.Controls.Count > 0 && group.Container.Controls[0] is UltraTilePanel)
                  {
                     foreach (UltraTile inTile in (group.Container.Controls[0] as UltraTilePanel).Tiles)
                     {
                        if (inTile != tile && inTile.Tag == activeViewPoint)
                        {
                           SetViewPointTileControl(activeViewPoint, inTile, inTile.Control is UltraPanel ? TileControlMode.Panel : TileControlMode.DataView);
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Populates view points associated with the current document already instantiated.
      /// </summary>
      public void PopulateViewPoints() 
      {
         // Get models with viewpoints
         Dictionary<string, StruWalkerModel> viewPointModels = GetViewPointModels();
         Office2007ColorScheme colorScheme = Office2007ColorTable.ColorScheme;

         ClearExistingData(mModelVPExplorerBar);
         
         // Create Groups by models
         for (int modelCounter = 0; modelCounter <= viewPointModels.Count; modelCounter++)
         {
            StruWalkerModel viewPointModel = modelCounter > 0 ? viewPointModels.ElementAt(modelCounter - 1).Value : null;
            string modelName = StruCadSystemStrings.AllCaption;
            if (viewPointModel != null)
            {
               modelName = viewPointModel.Name;
            }

            // The counter is appended to the key so groups stay distinct when two models share a
            // name. The header text shows the name alone.
            UltraExplorerBarGroup group = new UltraExplorerBarGroup(modelName + modelCounter);
            group.Text = modelName;
            group.Settings.Style = GroupStyle.ControlContainer;

            // Create new tile panel to attach to group
            UltraTilePanel tilePanel = CreateContainedTilePanel(viewPointModel, modelCounter);

            // Get all VP elements that are linked to current model - all VPs if no model is specified
            IEnumerable<ViewPoint> modelViewPoints = mViewPoints.Where(viewPoint => viewPointModel == null || viewPoint.ParentModelIdentifiers.Contains(viewPointModel.Identifier));

            // Populate the tile panel for the model
            PopulateModelTilePanel(tilePanel, null, modelViewPoints, colorScheme);

            // The container name uses the same counter as the group key, keeping container names
            // unique.
            UltraExplorerBarContainerControl container = CreateContainer("cat" + modelCounter, tilePanel);

            mModelVPExplorerBar.Controls.Add(container);

            group.Container = container;
            // This pairs with the SuspendLayout in CreateContainer and runs once the container is
            // attached to the group.
            container.ResumeLayout();

            mModelVPExplorerBar.Groups.Add(group);

            if (modelCounter == 0)
            {
               // The All group is active after every rebuild.
               group.Active = true;
            }
         }
      }

      /// <summary>
      /// Populates the model <see cref="UltraTilePanel"/> containing all view point objects.
      /// </summary>
      /// <param name="tilePanel">Target <see cref="UltraTilePanel" />.</param>
      /// <param name="selectedViewPoint">The selected <see cref="ViewPoint" />.</param>
      /// <param name="modelViewPoints">Collection of <see cref="ViewPoint" /> objects associated with target <see cref="StruWalkerModel" />.</param>
      /// <param name="colorScheme">The color scheme.</param>
      private void PopulateModelTilePanel(UltraTilePanel tilePanel, ViewPoint selectedViewPoint, IEnumerable<ViewPoint> modelViewPoints, Office2007ColorScheme colorScheme)
      {
         tilePanel.Tiles.Clear();
         // A panel allows at most one large tile. FindActiveViewPoint relies on this to identify
         // the selection.
         tilePanel.MaximumVisibleLargeTiles = 1;

         int count = 0;
         int viewpointCount = modelViewPoints.Count();
         foreach (ViewPoint viewPoint in modelViewPoints)
         {
            UltraTile tile = new UltraTile();
            tile.SizeChanged += Tile_SizeChanged;
            tile.Settings.ShowCloseButton = DefaultableBoolean.False;
            // A lone viewpoint is shown straight away as full data in a large tile. With several
            // viewpoints, each starts as a thumbnail panel.
            SetViewPointTileControl(viewPoint, tile, viewpointCount == 1 ? TileControlMode.DataView : TileControlMode.Panel);

            tile.Tag = viewPoint;
            tilePanel.Tiles.Add(tile);

            // Ensure that the tile will animate and revert to small once another is clicked by disabling
            // the state change button
            tile.Settings.ShowStateChangeButton = tilePanel.Tiles.Count > 1 ? DefaultableBoolean.True : DefaultableBoolean.False;

            // As tiles are being populated check that the currently selected explorer tile not be the
            // selected view point.  Attempts to select large tile even if already selected
            if ((selectedViewPoint != null && selectedViewPoint == viewPoint) || 
                 viewpointCount == 1)
            {
               tile.State = TileState.Large;
            }

            ++count;
         }

         tilePanel.Refresh();
      }

      /// <summary>
      /// Creates the control to contain individual model view points elements.
      /// </summary>
      /// <param name="viewPoint">The view point.</param>
      /// <returns></returns>
      private ViewPointDataControl CreateViewPointData(ViewPoint viewPoint)
      {
         ViewPointDataControl control = new ViewPointDataControl(viewPoint);
         control.ViewPointEditMadeEvent += Control_ViewPointEditMadeEvent;
         control.ViewPointViewEvent += Control_ViewPointViewEvent;
         return control;
      }

      /// <summary>
      /// Sets the tile's control based on current tile state.
      /// </summary>
      /// <param name="viewPoint">The <see cref="ViewPoint" />.</param>
      /// <param name="tile">The <see cref="UltraTile"/>.</param>
      /// <param name="mode">The tile mode.</param>
      private void SetViewPointTileControl(ViewPoint viewPoint, UltraTile tile, TileControlMode mode)
      {
         // The old control is captured before the new one is assigned and is disposed only at the
         // end. The tile therefore never holds a disposed control.
         UltraPanel previousControl = tile.Control as UltraPanel;
         IDisposable tileControl = tile.Control;

         // Set all other tiles large tile generating button off whilst a tile is expanded
         if (tile.Owner != null)
         {
            // While one tile is expanded, the normal tiles lose their state button.
            foreach (UltraTile othertile in tile.Owner.Tiles)
            {
               if (othertile.State == TileState.Normal)
               {
                  othertile.Settings.ShowStateChangeButton = DefaultableBoolean.False;
               }
            }
         }

         // Remove panel mouse click for big image tile state change
         if (previousControl != null)
         {
            // The click is unhooked before disposal so a replaced panel no longer toggles the tile
            // state.
            previousControl.MouseClickClient -= PanelMode_Click;         
         }

         if (mode == TileControlMode.Panel)
         {
            // Allows changing large view point image into a smaller view showing model name above (small) or below (big) the image
            UltraPanel tilePanel = new UltraPanel();
            tilePanel.MouseClickClient += PanelMode_Click;
            tile.Control = tilePanel;

            tilePanel.Appearance.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
            tilePanel.Appearance.BackGradientStyle = GradientStyle.Vertical;
            SetTilePanelImage(tile, tilePanel, viewPoint.ViewPointImage);

            // Inhibit batting of the state changing button when a new viewpoint is selected as large
            tile.Settings.ShowStateChangeButton = DefaultableBoolean.False;
         }
         else
         {
            // The big tile option of a ViewPointDataControl sends us here again to change state.  change
            // state on small tile causes control change
            ViewPointDataControl control = CreateViewPointData(viewPoint);
            tile.Control = control;

            if (tile.Owner != null)
            {
               // In data view the state button is offered only on a large tile that has siblings,
               // so it can collapse back.
               tile.Settings.ShowStateChangeButton = tile.Owner.Tiles.Count > 1 && tile.State == TileState.Large ? DefaultableBoolean.True : DefaultableBoolean.False;
            }
         }

         // Destroy old control
         if (tileControl != null)
         {
            tileControl.Dispose();
         }
      }

      /// <summary>
      /// Creates the container control containing the model tile panel.
      /// </summary>
      /// <param name="controlName">The identifier used for creating name.</param>
      /// <param name="control">The <see cref="Control"/> to contain.</param>
      /// <returns>Contained control.</returns>
      private UltraExplorerBarContainerControl CreateContainer(string controlName, Control control)
      {
         UltraExplorerBarContainerControl result = new UltraExplorerBarContainerControl();
         result.SuspendLayout();
         result.Controls.Add(control);
         result.Name = "ultraExplorerBarContainerControl" + controlName;
         result.Size = new System.Drawing.Size(194, 152);
         result.TabIndex = 0;
         result.Visible = false;
         return result;
      }

      /// <summary>
      /// Creates the <see cref="UltraTilePanel"/> to contain the tiles of tags of particular object type.
      /// </summary>
      /// <param name="tagObject">Object to be attached as the tag to this tile panel.</param>
      /// <param name="count">The counter used for creating name.</param>
      /// <returns>The contained <see cref="UltraTilePanel" />.</returns>
      private UltraTilePanel CreateContainedTilePanel(object tagObject, int count)
      {
         UltraTilePanel tilePanel = new UltraTilePanel();
         tilePanel.Dock = DockStyle.Fill;
         tilePanel.Location = new System.Drawing.Point(0, 0);
         // CreateNewViewPoint reads this tag back: it holds the model, or null for the All group.
         tilePanel.Tag = tagObject;
         tilePanel.LargeTileOrientation = TileOrientation.Horizontal;
         tilePanel.LargeTilePosition = LargeTilePosition.Top;
         tilePanel.MaximumVisibleLargeTiles = 1;
         tilePanel.Name = "TilePanel" + count;
         tilePanel.MaximumColumns = 4;
         tilePanel.TileSettings.HeaderPosition = TileHeaderPosition.Right;
         tilePanel.TileSettings.HeaderPosition = TileHeaderPosition.Bottom;
         tilePanel.TileSettings.ShowStateChangeButton = DefaultableBoolean.False;
         tilePanel.TileStateChanging += TilePanel_TileStateChanging;
         tilePanel.TileStateChanged += TilePanel_TileStateChanged;

         tilePanel.MouseEnterElement += TilePanel_MouseEnterElement;
         tilePanel.MouseLeaveElement += TilePanel_MouseLeaveElement;

         return tilePanel;
      }
      #endregion

      #region Static Methods

      /// <summary>
      /// Updates the explorer bar colour according to color scheme in use.
      /// </summary>
      /// <param name="explorerBar">The explorer bar.</param>
      private static void SetExplorerBarColour(UltraExplorerBar explorerBar)
      {
         string themePrefix = Constants.UserInterface.BlueThemePrefix;

         if (Office2007ColorTable.ColorScheme == Office2007ColorScheme.Blue ||
            Office2007ColorTable.ColorScheme == Office2007ColorScheme.BlueGrey)
         {
            explorerBar.GroupSettings.AppearancesSmall.HeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;
            explorerBar.GroupSettings.AppearancesSmall.ActiveHeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;
         }
         else
         {
            explorerBar.GroupSettings.AppearancesSmall.HeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;
            explorerBar.GroupSettings.AppearancesSmall.ActiveHeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;
            themePrefix = Office2007ColorTable.ColorScheme == Office2007ColorScheme.Silver ? Constants.UserInterface.SilverThemePrefix : Constants.UserInterface.BlackThemePrefix;
         }

         explorerBar.GroupSettings.AppearancesSmall.ActiveHeaderAppearance.Image = SystemImageHandler.GetImage(themePrefix + "Expanded16");
         explorerBar.GroupSettings.AppearancesSmall.HeaderAppearance.Image = SystemImageHandler.GetImage(themePrefix + "Collapsed16");
      }

      #endregion

      /// <summary>
      /// Create new view point with the current camera view and notes as the name of view point
      /// </summary>
      private void CreateNewViewPoint(List<StruWalkerModel> models)
      {
         ViewPoint newViewPoint = new ViewPoint();
         // A null argument links the new viewpoint to every model in the document.
         if (models == null)
         {
            models = StruWalkerControl.StruWalkerDocument.Models.ToList();
         }

         newViewPoint.Viewpoint = StruWalkerControl.View3DControl.Camera.CameraSetup;
         newViewPoint.ViewPointImage = StruWalkerControl.View3DControl.GetScreenshotThumbnail(256, 256, true);
         newViewPoint.ParentModelIdentifiers = models.Select(model => model.Identifier).ToList();
         newViewPoint.EnabledClipPlanes = StruWalkerControl.StruWalkerDocument.EnabledClipPlanes;
         newViewPoint.HiddenEntities = StruWalkerControl.StruWalkerDocument.HiddenEntities;
         newViewPoint.SetEntityVisualSettings(StruWalkerControl.StruWalkerDocument);

         // The new viewpoint is added to the document's list. It appears in the panel only when
         // mViewPoints refers to that same list, as it does after ModelChanged.
         StruWalkerControl.StruWalkerDocument.ViewPoints.Add(newViewPoint);

         StruWalkerControl.ChangesMade = true;

         // After this rebuild the first group, All, is active, so the new viewpoint is normally
         // enlarged there.
         PopulateViewPoints();
         
         // Trying to manually create the tile selection and state
         // Check if there's an explorer bar group selected
         if (mModelVPExplorerBar.ActiveGroup != null && mModelVPExplorerBar.ActiveGroup.Container != null
             && mModelVPExplorerBar.ActiveGroup.Container.Controls != null && mModelVPExplorerBar.ActiveGroup.Container.Controls.Count > 0
             && mModelVPExplorerBar.ActiveGroup.Container.Controls[0] is UltraTilePanel)
         {
            StruWalkerModel tilePanelModel = (mModelVPExplorerBar.ActiveGroup.Container.Controls[0] as UltraTilePanel).Tag as StruWalkerModel;
               
            // If active explorer bar group selected model is "All" or the new viewpoint's model matches then the new viewpoint should become active
            if (tilePanelModel == null || newViewPoint.ParentModelIdentifiers.Contains(tilePanelModel.Identifier))
            {
               // Find the new viewpoint in the tile panel and set its state to large
               SetViewPointTileLarge(newViewPoint, mModelVPExplorerBar.ActiveGroup);                    
            }
         }
      }

      /// <summary>
      /// Activate the viewpoint and update explorerbar active tile accordingly
      /// </summary>
      /// <param name="viewPoint">The <see cref="ViewPoint"/> which to activate, null if not populated.</param>
      /// <param name="bNew">bool value indicate if control should be repopulated</param>
      public void ActivateViewPoint(ViewPoint viewPoint, bool bNew)
      {
         if (bNew)
         {
            PopulateViewPoints();
         }
        
         // Groups are searched in order and only the first matching tile is enlarged. The All
         // group comes first, so it is chosen whenever it holds the viewpoint.
         foreach (UltraExplorerBarGroup group in mModelVPExplorerBar.Groups)
         {
            if (SetViewPointTileLarge(viewPoint, group))
            {
               break;
            }
         }
      }

      /// <summary>
      /// Sets the view point tile large.
      /// </summary>
      /// <param name="viewPoint">The view point.</param>
      /// <param name="group">The group.</param>
      private static bool SetViewPointTileLarge(ViewPoint viewPoint, UltraExplorerBarGroup group)
      {

         if (group != null && group.Container != null && group.Container.Controls != null
            && viewPoint != null && group.Container.Controls.Count > 0
            && group.Container.Controls[0] is UltraTilePanel)
         {
            foreach (UltraTile tile in (group.Container.Controls[0] as UltraTilePanel).Tiles)
            {
               // Tags are matched by reference, so the viewpoint must be the same object held in
               // mViewPoints.
               if (tile.Tag == viewPoint)
               {
                  tile.State = TileState.Large;

                  // The tile may still hold a thumbnail panel, in which case nothing is refreshed.
                  ViewPointDataControl viewPointDataControl = tile.Control as ViewPointDataControl;
                  if (viewPointDataControl != null)
                  {
                     viewPointDataControl.RefreshData();
                  }

                  return true;
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Sets the tile panel image.
      /// </summary>
      /// <param name="tile">The tile.</param>
      /// <param name="panel">The panel.</param>
      /// <param name="viewPointImage">The view point image.</param>
      private void SetTilePanelImage(UltraTile tile, UltraPanel panel, Image viewPointImage)
      {
         // Resize image to prevent scrolling bars
         Size resizeImage = Size.Empty;
         // The thumbnail is squeezed to a square whose side is the smaller tile side, but only
         // when that side is smaller than the image. A 300×200 tile with a 256×256 thumbnail gets
         // a 200×200 copy. A 300×300 tile uses the thumbnail as it is.
         if (tile.Control.Width >= tile.Control.Height)
         {
            if (tile.Control.Height < viewPointImage.Height)
            {
               resizeImage = new Size(tile.Control.Height, tile.Control.Height);
            }
         }
         else
         {
            if (tile.Control.Width < viewPointImage.Width)
            {
               resizeImage = new Size(tile.Control.Width, tile.Control.Width);
            }
         }

         // Resize and redraw if required
         if (resizeImage != Size.Empty)
         {
            // A new bitmap is made on every resize. Tile_SizeChanged calls this each time a panel
            // tile changes size.
            Image resizedImage = new Bitmap(resizeImage.Width, resizeImage.Height);
            using (Graphics graphics = Graphics.FromImage(resizedImage))
            {
               graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
               graphics.DrawImage(viewPointImage, 0, 0, resizeImage.Width, resizeImage.Height);
            }

            panel.Appearance.ImageBackground = resizedImage;
         }
         else
         {
            panel.Appearance.ImageBackground = viewPointImage;
         }
      }

      #region Event Handlers

      /// <summary>
      /// Handles the Load event of the ViewPointControl control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void ViewPointControl_Load(object sender, EventArgs e)
      {
         // StruWalkerControl is hooked only at run time, not in the designer.
         if (!DesignMode)
         {
            StruWalkerControl.ModelChanged += StruWalkerControl_ModelChanged;
         }

         PopulateViewPoints();
      }

      /// <summary>
      /// Handles the ToolClick event of the ViewPointToolbarsManager control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="ToolClickEventArgs"/> instance containing the event data.</param>
      private void ViewPointToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
      {
         switch (e.Tool.Key)
         {
            case "AddViewPoint":
               CreateNewViewPoint(null);
               break;
            case "UpdateViewPoint":
               UpdateViewPoint();
               break;
            case "ViewViewPoint":
               ViewViewPoint(null);
               break;
            case "DeleteViewPoint":
               RemoveViewPoint();
               break;
            case "ResetView":
               StruWalkerControl.ResetIsolate(true);
               StruWalkerControl.View3DControl.Camera.FitBox(StruWalkerControl.StruWalkerDocument.BoundingBox, StruWalkerControl.AnimateViews);
               StruWalkerControl.View3DControl.Invalidate();
               StruWalkerForm.ResetIsolateClashResult();
               break;
         }
      }

      /// <summary>
      /// Handles the ModelChanged event of the StruWalkerControl control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
      {
         // Rebinds to the document's current list so later edits act on it.
         mViewPoints = StruWalkerControl.StruWalkerDocument.ViewPoints;
         // With no models loaded, the panel is left as it is.
         if(StruWalkerControl.StruWalkerDocument.Models.Count > 0 )
         {
            PopulateViewPoints();
         }
      }

      /// <summary>
      /// Handles the ColorSchemeChanged event of the Office2007ColorTable control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void Office2007ColorTable_ColorSchemeChanged(object sender, EventArgs e)
      {
         Office2007ColorScheme colorScheme = Office2007ColorTable.ColorScheme;
         foreach (UltraExplorerBarGroup group in mModelVPExplorerBar.Groups)
         {
            if (group.Container.Controls.Count > 0 && group.Container.Controls[0] is UltraTilePanel)
            {
               foreach (UltraTile tile in (group.Container.Controls[0] as UltraTilePanel).Tiles)
               {
                  if (colorScheme == Office2007ColorScheme.Blue ||
                      colorScheme == Office2007ColorScheme.BlueGrey)
                  {
                     tile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;
                  }
                  else
                  {
                     tile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;
                  }
               }
            }
         }

         // Update the default explorer bar chosen colour
         SetExplorerBarColour(mModelVPExplorerBar);
      }

      /// <summary>
      /// Handles the TileStateChanged event of the TilePanel control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="TileStateChangedEventArgs"/> instance containing the event data.</param>
      private void TilePanel_TileStateChanged(object sender, TileStateChangedEventArgs e)
      {
         ViewPoint viewPoint = e.Tile.Tag as ViewPoint;
         // The mode is chosen by flipping the current control type, not by reading the new state.
         // A panel becomes a data view, and a data view becomes a panel.
         SetViewPointTileControl(viewPoint, e.Tile, e.Tile.Control is UltraPanel ? TileControlMode.DataView : TileControlMode.Panel);

         // This is cleared after the control swap. Tooltips are suppressed while it is set.
         mTilesAnimating = false;
      }

      /// <summary>
      /// Handles the TileStateChanging event of the TilePanel control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="TileStateChangingEventArgs"/> instance containing the event data.</param>
      private void TilePanel_TileStateChanging(object sender, TileStateChangingEventArgs e)
      {
         // Set at the start of a state change so TilePanel_MouseEnterElement shows no tooltip
         // mid-change.
         mTilesAnimating = true;
      }

      /// <summary>
      /// Handles the Click event of the Panel control.
      /// used when there is one viewpoint only.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void PanelMode_Click(object sender, MouseEventArgs e)
      {
         UltraPanel panel = sender as UltraPanel;
         if (panel != null)
         {
            UltraTile parent = panel.Parent as UltraTile;
            if (parent != null)
            {
               // The state change is handled by TilePanel_TileStateChanged, which swaps the tile's
               // control.
               parent.State = parent.State == TileState.Normal ? TileState.Large : TileState.Normal;
            }
         }
      }

      /// <summary>
      /// Handles the <see cref="ViewPointDataControl.ViewPointEditMadeEvent"/> event.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void Control_ViewPointEditMadeEvent(object sender, EventArgs e)
      {
         ViewPointDataControl control = sender as ViewPointDataControl;
         if (control != null)
         {
            foreach (UltraExplorerBarGroup group in mModelVPExplorerBar.Groups)
            {
               if (group.Container.Controls.Count > 0 && group.Container.Controls[0] is UltraTilePanel)
               {
                  foreach (UltraTile tile in (group.Container.Controls[0] as UltraTilePanel).Tiles)
                  {
                     // Because the tiles used by UltraExplorerBar is always fresh copies and if an 
                     // edit is made to a single viewpoint we will have to refresh all views containing the viewpoint 
                     // since we don't have the pointers to other tiles.
                     if (tile.Tag == control.ViewPoint && tile.Control is ViewPointDataControl)
                     {
                        ViewPointDataControl controlEdited = tile.Control as ViewPointDataControl;
                        // The sender already shows the edit, so only the other copies are
                        // refreshed.
                        if (controlEdited != control)
                        {
                           controlEdited.RefreshData();
                        }

                        // Changes are flagged only when some tile shows the edited viewpoint in
                        // data view.
                        StruWalkerControl.ChangesMade = true;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Handles the <see cref="UltraExplorerBar.ActiveGroupChanging"/> event of the mModelVPExplorerBar control.
      /// Exit the current editing control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="CancelableGroupEventArgs"/> instance containing the event data.</param>
      private void ModelVPExplorerBar_ActiveGroupChanging(object sender, CancelableGroupEventArgs e)
      {
         // Any edit open in the active group's data control is ended before another group becomes
         // active.
         if (!e.Cancel)
         {
            UltraTile tile;
            ViewPoint viewPoint = FindActiveViewPoint(out tile);
            if (viewPoint != null && tile.Control is ViewPointDataControl)
            {
               ViewPointDataControl control = tile.Control as ViewPointDataControl;
               if (control.IsEditing)
               {
                  control.ExitEditing();
               }
            }
         }
      }

      /// <summary>
      /// Handles the SizeChanged event of the Tile control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void Tile_SizeChanged(object sender, EventArgs e)
      {
         UltraTile tile = sender as UltraTile;
         if (tile != null && tile.Control is UltraPanel)
         {
            ViewPoint viewPoint = tile.Tag as ViewPoint;
            SetTilePanelImage(tile, tile.Control as UltraPanel, viewPoint.ViewPointImage);
         }
      }

      /// <summary>
      /// Handles the <see cref="ViewPointDataControl.ViewPointViewEvent"/> event.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void Control_ViewPointViewEvent(object sender, EventArgs e)
      {
         // The view request uses the active tile rather than the sender's viewpoint.
         ViewViewPoint(null);
      }

      /// <summary>
      /// Handles the MouseEnterElement event of the TilePanel control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="UIElementEventArgs"/> instance containing the event data.</param>
      private void TilePanel_MouseEnterElement(object sender, UIElementEventArgs e)
      {
         UltraTileControlUIElement element = e.Element as UltraTileControlUIElement;
         if (element != null)
         {
            UltraTile tile = null;
            if (element != null)
            {
               tile = element.GetContext(typeof(UltraTile)) as UltraTile;
            }

            if (tile != null && !mTilesAnimating)
            {
               // Do not show tooltips for selected tiles and if there's only one viewpoint left
               if (tile.State == TileState.Normal && tile.Owner.Tiles.Count > 1)
               {
                  ViewPoint viewPoint = tile.Tag as ViewPoint;
                  if (viewPoint != null)
                  {
                     UltraToolTipInfo toolTipInfo = new UltraToolTipInfo();
                     StringBuilder toolTip = new StringBuilder("<span style=\"font-weight:bold;\">" + StruCadSystemStrings.NameCaption + "</span>");
                     toolTip.AppendLine(": " + viewPoint.Name);
                     toolTip.Append("  <span style=\"font-weight:bold;\">" + StruCadSystemStrings.DateCaption + "</span>");
                     toolTip.Append(": " + viewPoint.ModifiedDateTime.ToString());
                     toolTip.Append("  <span style=\"font-weight:bold;\">" + StruCadSystemStrings.NotesCaption + "</span>");
                     toolTip.Append(": " + viewPoint.Notes.ToString());

                     // Each double space before a tag becomes a line break, putting the date and
                     // the notes on their own lines. For example, "  <span" turns into
                     // "<br/><span".
                     toolTip.Replace("  <", "<br/><");
                     toolTipInfo.ToolTipTextFormatted = toolTip.ToString();
                     // The tooltip is set on the owning tile panel, because the manager works per
                     // control. It is cleared on leave and for tiles that get none.
                     mViewPointsToolTipManager.SetUltraToolTip(tile.Owner, toolTipInfo);
                     mViewPointsToolTipManager.ShowToolTip(tile.Owner);
                     return;
                  }
               }
               else
               {
                  mViewPointsToolTipManager.SetUltraToolTip(tile.Owner, null);
               }
            }
         }
         // Reached whenever no tooltip was shown above.
         mViewPointsToolTipManager.HideToolTip();
      }

      /// <summary>
      /// Handles the MouseLeaveElement event of the TilePanel control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="UIElementEventArgs"/> instance containing the event data.</param>
      private void TilePanel_MouseLeaveElement(object sender, UIElementEventArgs e)
      {
         mViewPointsToolTipManager.HideToolTip();

         // Clear association with control if leaving control area
         UltraTileControlUIElement element = e.Element as UltraTileControlUIElement;
         if (element != null)
         {
            UltraTile tile = null;
            if (element != null)
            {
               tile = element.GetContext(typeof(UltraTile)) as UltraTile;
            }

            if (tile != null)
            {
               mViewPointsToolTipManager.SetUltraToolTip(tile.Owner, null);
            }
         }
      }

      /// <summary>
      /// Handles the BeforeToolbarListDropdown event of the ViewPointToolbarsManager control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="BeforeToolbarListDropdownEventArgs"/> instance containing the event data.</param>
      private void ViewPointToolbarsManager_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
      {
         // Cancelling stops the toolbar's list dropdown from opening.
         e.Cancel = true;
      } 
      #endregion  

      #region IDisposable Pattern

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            Office2007ColorTable.ColorSchemeChanged -= Office2007ColorTable_ColorSchemeChanged;
         }

         if (disposing && components != null)
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }
      #endregion

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         Infragistics.Win.UltraWinToolbars.UltraToolbar mViewPointToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mViewPointToolbar");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpdateViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetView");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpdateViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteViewPoint");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetView");
         Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TALLENEX.Applications.StruWalker.Controls.ViewPointControl));
         this.mViewPointToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
         this.BaseToolControl_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
         this.mModelVPExplorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
         this._BaseToolControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this._BaseToolControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this._BaseToolControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this._BaseToolControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this.mViewPointsToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.mViewPointToolbarsManager)).BeginInit();
         this.BaseToolControl_Fill_Panel.ClientArea.SuspendLayout();
         this.BaseToolControl_Fill_Panel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mModelVPExplorerBar)).BeginInit();
         this.SuspendLayout();
         // 
         // mViewPointToolbarsManager
         // 
         this.mViewPointToolbarsManager.DesignerFlags = 1;
         this.mViewPointToolbarsManager.DockWithinContainer = this;
         this.mViewPointToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
         this.mViewPointToolbarsManager.ShowFullMenusDelay = 500;
         this.mViewPointToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
         mViewPointToolbar.DockedColumn = 0;
         mViewPointToolbar.DockedRow = 0;
         mViewPointToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool8,
            buttonTool7,
            buttonTool9,
            buttonTool10});
         mViewPointToolbar.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
         resources.ApplyResources(mViewPointToolbar, "ultraToolbar1");
         this.mViewPointToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            mViewPointToolbar});
         this.mViewPointToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Sizable;
         resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
         buttonTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
         buttonTool2.ForceApplyResources = "SharedPropsInternal";
         resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
         buttonTool3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
         buttonTool3.ForceApplyResources = "SharedPropsInternal";
         resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool7.SharedPropsInternal");
         buttonTool13.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
         buttonTool13.ForceApplyResources = "SharedPropsInternal";
         resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
         buttonTool18.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
         buttonTool18.ForceApplyResources = "SharedPropsInternal";
         resources.ApplyResources(buttonTool24.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
         buttonTool24.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
         buttonTool24.ForceApplyResources = "SharedPropsInternal";
         this.mViewPointToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool3,
            buttonTool13,
            buttonTool18,
            buttonTool24});
         this.mViewPointToolbarsManager.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.ViewPointToolbarsManager_BeforeToolbarListDropdown);
         this.mViewPointToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ViewPointToolbarsManager_ToolClick);
         // 
         // BaseToolControl_Fill_Panel.ClientArea
         // 
         this.BaseToolControl_Fill_Panel.ClientArea.Controls.Add(this.mModelVPExplorerBar);
         this.BaseToolControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
         resources.ApplyResources(this.BaseToolControl_Fill_Panel, "BaseToolControl_Fill_Panel");
         this.BaseToolControl_Fill_Panel.Name = "BaseToolControl_Fill_Panel";
         // 
         // mModelVPExplorerBar
         // 
         this.mModelVPExplorerBar.AcceptsFocus = Infragistics.Win.DefaultableBoolean.True;
         resources.ApplyResources(this.mModelVPExplorerBar, "mModelVPExplorerBar");
         appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.None;
         resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
         appearance11.ImageHAlign = Infragistics.Win.HAlign.Right;
         resources.ApplyResources(appearance11, "appearance11");
         appearance11.ForceApplyResources = "FontData|";
         this.mModelVPExplorerBar.GroupSettings.AppearancesSmall.HeaderAppearance = appearance11;
         this.mModelVPExplorerBar.GroupSettings.BorderStyleItemArea = Infragistics.Win.UIElementBorderStyle.None;
         this.mModelVPExplorerBar.GroupSettings.HeaderButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3DAlways;
         this.mModelVPExplorerBar.GroupSettings.ItemAreaOuterMargins.Bottom = 0;
         this.mModelVPExplorerBar.GroupSettings.ItemAreaOuterMargins.Left = 0;
         this.mModelVPExplorerBar.GroupSettings.ItemAreaOuterMargins.Right = 0;
         this.mModelVPExplorerBar.GroupSettings.ItemAreaOuterMargins.Top = 0;
         this.mModelVPExplorerBar.GroupSettings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.True;
         this.mModelVPExplorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
         this.mModelVPExplorerBar.Name = "mModelVPExplorerBar";
         this.mModelVPExplorerBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Listbar;
         this.mModelVPExplorerBar.UseLargeGroupHeaderImages = Infragistics.Win.DefaultableBoolean.False;
         this.mModelVPExplorerBar.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Outlook;
         this.mModelVPExplorerBar.ActiveGroupChanging += new Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangingEventHandler(this.ModelVPExplorerBar_ActiveGroupChanging);
         // 
         // _BaseToolControl_Toolbars_Dock_Area_Left
         // 
         this._BaseToolControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._BaseToolControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
         this._BaseToolControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
         this._BaseToolControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
         resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Left, "_BaseToolControl_Toolbars_Dock_Area_Left");
         this._BaseToolControl_Toolbars_Dock_Area_Left.Name = "_BaseToolControl_Toolbars_Dock_Area_Left";
         this._BaseToolControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mViewPointToolbarsManager;
         // 
         // _BaseToolControl_Toolbars_Dock_Area_Right
         // 
         this._BaseToolControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._BaseToolControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
         this._BaseToolControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
         this._BaseToolControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
         resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Right, "_BaseToolControl_Toolbars_Dock_Area_Right");
         this._BaseToolControl_Toolbars_Dock_Area_Right.Name = "_BaseToolControl_Toolbars_Dock_Area_Right";
         this._BaseToolControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mViewPointToolbarsManager;
         // 
         // _BaseToolControl_Toolbars_Dock_Area_Top
         // 
         this._BaseToolControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._BaseToolControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
         this._BaseToolControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
         this._BaseToolControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
         resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Top, "_BaseToolControl_Toolbars_Dock_Area_Top");
         this._BaseToolControl_Toolbars_Dock_Area_Top.Name = "_BaseToolControl_Toolbars_Dock_Area_Top";
         this._BaseToolControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mViewPointToolbarsManager;
         // 
         // _BaseToolControl_Toolbars_Dock_Area_Bottom
         // 
         this._BaseToolControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._BaseToolControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
         this._BaseToolControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
         this._BaseToolControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
         resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Bottom, "_BaseToolControl_Toolbars_Dock_Area_Bottom");
         this._BaseToolControl_Toolbars_Dock_Area_Bottom.Name = "_BaseToolControl_Toolbars_Dock_Area_Bottom";
         this._BaseToolControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mViewPointToolbarsManager;
         // 
         // mViewPointsToolTipManager
         // 
         resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
         resources.ApplyResources(appearance1, "appearance1");
         appearance1.ForceApplyResources = "FontData|";
         this.mViewPointsToolTipManager.Appearance = appearance1;
         this.mViewPointsToolTipManager.AutoPopDelay = 3000;
         this.mViewPointsToolTipManager.ContainingControl = this;
         this.mViewPointsToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
         this.mViewPointsToolTipManager.InitialDelay = 200;
         this.mViewPointsToolTipManager.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Formatted;
         // 
         // ViewPointControl
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackgroundImage = null;
         this.Controls.Add(this.BaseToolControl_Fill_Panel);
         this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Left);
         this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Right);
         this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Top);
         this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Bottom);
         this.Name = "ViewPointControl";
         this.Load += new System.EventHandler(this.ViewPointControl_Load);
         ((System.ComponentModel.ISupportInitialize)(this.mViewPointToolbarsManager)).EndInit();
         this.BaseToolControl_Fill_Panel.ClientArea.ResumeLayout(false);
         this.BaseToolControl_Fill_Panel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.mModelVPExplorerBar)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      #region Fields

      /// <summary>
      /// The view points collection.
      /// </summary>
      private List<ViewPoint> mViewPoints;

      /// <summary>
      /// Bool to control tile state changed events
      /// </summary>
      private bool mTilesAnimating;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mViewPointToolbarsManager;
      private Infragistics.Win.Misc.UltraPanel BaseToolControl_Fill_Panel;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Left;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Right;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Top;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Bottom;
      private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar mModelVPExplorerBar;
      private Infragistics.Win.UltraWinToolTip.UltraToolTipManager mViewPointsToolTipManager;

      #endregion

      #region Other definitions

      /// <summary>
      /// This is always fixed in one form or other and is based on how many models are in the document.  Changes only relate to the
      /// amount of information shown, each tag always assumes to be a VP however.
      /// </summary>
      public enum TileControlMode
      {
         /// <summary>
         /// Panel shows the thumbnail in an UltraPanel; DataView shows a ViewPointDataControl.
         /// </summary>
         Panel = 0,
         DataView = 1
      }

      #endregion
   }
}
