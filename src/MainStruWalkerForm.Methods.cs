/*
 * Sets up and refreshes the ribbon tools of the main form. It attaches handlers, hosts two
 * transparency trackbars in popup containers, and sets icons. It fills galleries and combo boxes
 * from the document's models, the imperial denominator enum, mass units and the predefined scene
 * settings. It also switches which sub-tools of the background and ground-plane groups are
 * visible, based on the checked state buttons. Every method finds its tools by string key in
 * mToolbarsManager. UpdateBackgroundGroup either sets the control's Background straight from the
 * colour pickers or, for textures, rebuilds the gallery through PopulateBackgroundGallery.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.DatabaseAccess;

namespace TALLENEX.Applications.StruWalker
{
	public partial class MainStruWalkerForm : TALLENEX.Shared.Controls.Forms.BaseRibbonForm, IStruWalkerFormInterface
	{
		private void InitialiseContextSensitiveMenu()
		{			
			// The hide button gets a separate image for small and large display, so it looks right
			// at both ribbon sizes.
			this.mToolbarsManager.Tools["SelectionHidden"].SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Hide");
			this.mToolbarsManager.Tools["SelectionHidden"].SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Hide24");
            (this.mToolbarsManager.Tools["SelectedDisplayColour"] as PopupColorPickerTool).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            (this.mToolbarsManager.Tools["SelectedDisplayColour"] as PopupColorPickerTool).BeforeToolDropdown += new BeforeToolDropdownEventHandler(ColorPicker_BeforeToolDropdown);
            (this.mToolbarsManager.Tools["FileAttachments"] as PopupControlContainerTool).BeforeToolDropdown += new BeforeToolDropdownEventHandler(FileAttachmentsContainer_BeforeToolDropdown);
            (this.mToolbarsManager.Tools["LinkAttachments"] as PopupControlContainerTool).BeforeToolDropdown += new BeforeToolDropdownEventHandler(LinkAttachmentsContainer_BeforeToolDropdown);

			// The entity transparency dropdown is not a stock tool: a trackbar built here becomes
			// its popup content. The trackbar runs from 0 to 255, starts at the top of that range,
			// hides minor tick marks, and jumps straight to where the track is clicked.
			var entityTransparency = this.mToolbarsManager.Tools["EntityTransparency"] as PopupControlContainerTool;

			var entityTransparencyTrackBar = new UltraTrackBar()
			{
				Name = "EntityTransparencyTrackbar",
				MinValue = 0,
				MaxValue = 255,
				ViewStyle = TrackBarViewStyle.Office2010,
				TickmarkSettingsMinor =
				{
					Visible = DefaultableBoolean.False,
				},
				Value = 255,
                TrackClickAction = TrackClickAction.MoveToCursor,
			};
			// The trackbar is hosted as the container's popup control, so it only shows when the
			// tool drops down, and its ValueChanged handler receives the user's changes.
			entityTransparency.Control = entityTransparencyTrackBar;
			entityTransparencyTrackBar.ValueChanged += new EventHandler(EntityTransparencyTrackbar_ValueChanged);
			entityTransparency.BeforeToolDropdown += new BeforeToolDropdownEventHandler(EntityTransparencyContainer_BeforeToolDropdown);

			// The edge trackbar has the same range and start value, but keeps the default minor
			// ticks and uses a SmallChange of 10, so one arrow-key step moves 255 to 245.
			var entityEdgeTransparency = (this.mToolbarsManager.Tools["EntityEdgeTransparency"] as PopupControlContainerTool);
			var entityEdgeTransparencyTrackBar = new UltraTrackBar()
			{
				Name = "EntityEdgeTransparencyTrackbar",
				MinValue = 0,
				MaxValue = 255,
				ViewStyle = TrackBarViewStyle.Office2010,
				SmallChange = 10,
				Value = 255,
				TrackClickAction = TrackClickAction.MoveToCursor,
			};
			entityEdgeTransparency.Control = entityEdgeTransparencyTrackBar;
			entityEdgeTransparencyTrackBar.ValueChanged += new EventHandler(EntityEdgeTransparencyTrackbar_ValueChanged);
			// The edge container reuses the same BeforeToolDropdown handler as the entity
			// transparency container.
			entityEdgeTransparency.BeforeToolDropdown += new BeforeToolDropdownEventHandler(EntityTransparencyContainer_BeforeToolDropdown);
		}

        /// <summary>
        /// Each map entry pairs a tool key with small and large image base names, picked by the
        /// Constants.UserInterface indices and suffixed with SystemImageHandler's small or medium
        /// marker. A missing tool, or any failure loading an image, is caught once and logged,
        /// which also stops the entries after it.
        /// </summary>
        private void AssignButtonIcons()
        {
            try
            {
                Dictionary<string, string[]> iconMapping = new Dictionary<string, string[]>();
                iconMapping.Add("ResetView", new string[] { "Monitor", "Monitor" });

                foreach (KeyValuePair<string, string[]> pair in iconMapping)
                {
                    var tool = this.mToolbarsManager.Tools[pair.Key];
                    if (tool != null)
                    {
						tool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                        tool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage(pair.Value[Constants.UserInterface.IconMappingSmallImageIndex] + SystemImageHandler.SmallImage);
                        tool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage(pair.Value[Constants.UserInterface.IconMappingLargeImageIndex] + SystemImageHandler.MediumImage);
                    }
                    else
                    {
                        // The exception message is just the tool key, so the log reads "Unable to
                        // find tool or image with ResetView" for that entry.
                        throw new Exception(pair.Key);
                    }
                }
            }
            catch (Exception exception)
            {
                EventLog.LogError(this, "Unable to find tool or image with " + exception.Message);
            }
        }

        /// <summary>
        /// Rebuilds the grid level gallery from scratch. It adds one group per model identifier,
        /// holding one item per grid level of that model's grid.
        /// </summary>
        private void PopulateGridLevels()
        {
            PopupGalleryTool gridLevelGallery = this.mToolbarsManager.Tools["GridLevel"] as PopupGalleryTool;
            gridLevelGallery.Items.Clear();
            gridLevelGallery.Groups.Clear();

            foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
            {
                //Add a new header if the model doesn't already exist
                if (gridLevelGallery.Groups.Where(group => group.Key == model.Identifier).Count() <= 0)
                {
                    // The group is keyed by the model identifier and shows the model name. The
                    // model itself is kept in the group tag inside the utility WeakReference
                    // wrapper.
                    GalleryToolItemGroup group = gridLevelGallery.Groups.Add(model.Identifier);
                    group.Text = model.Name;
                    group.Tag = new TALLENEX.Shared.Utility.WeakReference<StruWalkerModel>(model);

                    //Add the gridlines to the gallery
                    foreach (KeyValuePair<string, double> gridLine in model.Grid.GridLevels)
                    {
                        // Item keys join the group key and the level name, so model "M1" with
                        // level "L2" gives key "M1L2". The title shows only "L2", and the tag
                        // holds the level's double value.
                        GalleryToolItem item = gridLevelGallery.Items.Add(group.Key + gridLine.Key);
                        item.Title = gridLine.Key;
                        item.Tag = gridLine.Value;
                        group.Items.Add(item.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Lists every ImperialDenominators value as a plain int, in the enum's numeric order, then
        /// selects the control's current precision. The combo is enabled only when the control's
        /// units are Imperial.
        /// </summary>
        private void PopulateImperialPrecision()
        {
            ComboBoxTool precisionComboBox = this.mToolbarsManager.Tools["Denominator"] as ComboBoxTool;

            precisionComboBox.ValueList.ValueListItems.Clear();

            foreach (int value in Enum.GetValues(typeof(ImperialDenominators)))
            {
                precisionComboBox.ValueList.ValueListItems.Add(value);
            }

            precisionComboBox.Value = mStruWalkerControl.ImperialPrecision;
            precisionComboBox.SharedProps.Enabled = (mStruWalkerControl.Units == UnitsOfMeasurement.Imperial);
        }

        /// <summary>
        /// Each item's data value is the UnitsOfMass member and its display text is the localised
        /// caption, so selecting a caption maps straight back to the enum. The current unit is
        /// selected afterwards.
        /// </summary>
        private void PopulateUnitsOfMass()
        {
            ComboBoxTool unitOfMassComboBox = this.mToolbarsManager.Tools["DisplayWeight"] as ComboBoxTool;

            unitOfMassComboBox.ValueList.ValueListItems.Clear();

            unitOfMassComboBox.ValueList.ValueListItems.Add(UnitsOfMass.kg, StruCadSystemStrings.KilogramsCaption);
            unitOfMassComboBox.ValueList.ValueListItems.Add(UnitsOfMass.t, StruCadSystemStrings.MetricTonsCaption);
            unitOfMassComboBox.ValueList.ValueListItems.Add(UnitsOfMass.lb, StruCadSystemStrings.PoundsCaption);
            unitOfMassComboBox.ValueList.ValueListItems.Add(UnitsOfMass.tShort, StruCadSystemStrings.ShortTonsCaption);
            unitOfMassComboBox.ValueList.ValueListItems.Add(UnitsOfMass.tLong, StruCadSystemStrings.LongTonsCaption);

            unitOfMassComboBox.Value = mStruWalkerControl.UnitsOfMass;
        }

		/// <summary>
		/// Rebuilds the background gallery, with textures and sky boxes in separate groups. Preset
		/// loading errors are swallowed per item, and groups and filters that would be empty are
		/// dropped.
		/// </summary>
		private void PopulateBackgroundGallery()
		{
            View3DControl.GetTexturesPath();
			PopupGalleryTool tool = (PopupGalleryTool)this.mToolbarsManager.Tools["BackgroundGallery"];
			tool.Items.Clear();
			tool.Groups.Clear();

			GalleryToolItemGroup texturedGroup = new GalleryToolItemGroup("texture", StruCadSystemStrings.StaticTexturesCaption);
			GalleryToolItemGroup skyBoxGroup = new GalleryToolItemGroup("skyboxes", StruCadSystemStrings.SkyBoxesCaption);

			tool.Groups.Add(texturedGroup);
			tool.Groups.Add(skyBoxGroup);

			// The id increases for every preset, even ones that fail to load, so an item's key is
			// its position in PredefinedSceneSettings. The third preset gets key "2" even if the
			// second one failed.
			int id = 0;
			foreach (SceneSettings sceneSettings in SceneSettings.PredefinedSceneSettings)
			{
                try
                {
                    // The item goes into the tool's Items before its image loads. If loading then
                    // fails, it stays in Items with no group, image or tag.
                    GalleryToolItem item = new GalleryToolItem(id.ToString(), string.Empty);
                    tool.Items.Add(item);

                    Bitmap bitmap;
                    // Sky boxes use their front texture as the preview and textured backgrounds
                    // use their single texture. Any other background type throws
                    // NotSupportedException, which the empty catch swallows, so that preset shows
                    // in neither group.
                    if (sceneSettings.Background is SkyBoxBackground)
                    {
                        bitmap = new Bitmap(((SkyBoxBackground)sceneSettings.Background).FrontTexture.Filename);
                        skyBoxGroup.Items.Add(item.Key);
                    }
                    else if (sceneSettings.Background is TexturedBackground)
                    {
                        bitmap = new Bitmap(((TexturedBackground)sceneSettings.Background).BackgroundTexture.Filename);
                        texturedGroup.Items.Add(item.Key);
                    }
                    else
                    {
                        throw new System.NotSupportedException();
                    }
                    // GetThumbnailImage needs an abort callback and a callback-data pointer; here
                    // they are a lambda returning false and IntPtr.Zero. The 64 by 64 thumbnail is
                    // kept for the item, and the full bitmap is disposed after it is tagged.
                    Image thumbnail = bitmap.GetThumbnailImage(64, 64, () => false, IntPtr.Zero);

                    item.Settings.Appearance.Image = thumbnail;
                    item.Tag = sceneSettings;
                    bitmap.Dispose();
                }
                catch (System.Exception) { }
                id++;
			}


            // Emptiness is recorded before any group is removed, so the same flags drive both the
            // group removal and the filters. If only sky boxes loaded, the filters are the
            // all-textures filter and the sky-box filter, each listing just the sky-box group.
            bool textureGroupHasItems = texturedGroup.Items.Count > 0;
            bool skyboxGroupHasItems = skyBoxGroup.Items.Count > 0;
            if (!textureGroupHasItems)
                tool.Groups.Remove(texturedGroup);
            if (!skyboxGroupHasItems)
                tool.Groups.Remove(skyBoxGroup);
            tool.GroupFilters.Clear();

            GalleryToolItemGroupFilter filter = tool.GroupFilters.Add(StruCadSystemStrings.AllTexturesCaption);
            if (textureGroupHasItems)
                filter.Groups.Add(texturedGroup.Key);
            if (skyboxGroupHasItems)
                filter.Groups.Add(skyBoxGroup.Key);

            if (textureGroupHasItems)
            {
                filter = tool.GroupFilters.Add(StruCadSystemStrings.StaticTexturesCaption);
                filter.Groups.Add(texturedGroup.Key);
            }

            if (skyboxGroupHasItems)
            {
                filter = tool.GroupFilters.Add(StruCadSystemStrings.SkyBoxesCaption);
                filter.Groups.Add(skyBoxGroup.Key);
            }
        }

		/// <summary>
		/// Hides all four background sub-tools first, then shows only those matching toolKey,
		/// according to whether that state button is checked. Solid and graduated choices also set
		/// the control's Background from the pickers' current colours, even when the button is
		/// unchecked. Textured only repopulates the gallery. An unmatched key leaves everything
		/// hidden and the background unchanged.
		/// </summary>
		private void UpdateBackgroundGroup(string toolKey)
		{
			//Do not display the submenus - we will decide on this below
			this.mToolbarsManager.Tools["TopColourPicker"].SharedProps.Visible = false;
			this.mToolbarsManager.Tools["BottomColourPicker"].SharedProps.Visible = false;
			this.mToolbarsManager.Tools["BackgroundColourPicker"].SharedProps.Visible = false;
			this.mToolbarsManager.Tools["BackgroundGallery"].SharedProps.Visible = false;

			//Get the last tool that was clicked
			StateButtonTool pressedTool = this.mToolbarsManager.Tools[toolKey] as StateButtonTool;
			PopupColorPickerTool colorPicker;
			switch (toolKey)
			{
				case "SolidBackground":
					this.mToolbarsManager.Tools["BackgroundColourPicker"].SharedProps.Visible = pressedTool.Checked;
					colorPicker = this.mToolbarsManager.Tools["BackgroundColourPicker"] as PopupColorPickerTool;
					// The solid background takes whatever colour the picker holds now, so changing
					// modes reapplies the previous choice.
					this.mStruWalkerControl.Background = new SolidBackground(colorPicker.SelectedColor);
					break;
				case "GraduatedBackground":
					this.mToolbarsManager.Tools["TopColourPicker"].SharedProps.Visible = pressedTool.Checked;
					this.mToolbarsManager.Tools["BottomColourPicker"].SharedProps.Visible = pressedTool.Checked;
					Color topColor = ((PopupColorPickerTool)this.mToolbarsManager.Tools["TopColourPicker"]).SelectedColor;
					Color bottomColor = ((PopupColorPickerTool)this.mToolbarsManager.Tools["BottomColourPicker"]).SelectedColor;
					this.mStruWalkerControl.Background = new GraduatedBackground(topColor, bottomColor);

					break;
				case "TexturedBackground":
					this.mToolbarsManager.Tools["BackgroundGallery"].SharedProps.Visible = pressedTool.Checked;
					// The gallery is rebuilt every time the textured option is handled, so preset
					// images are reloaded from disk each time.
					this.PopulateBackgroundGallery();
					break;
			}
		}

        /// <summary>
        /// Starts with all terrain-related sub-tools hidden. The ground plane is checked first, so
        /// if both it and terrain are checked, the ground-plane set wins.
        /// </summary>
        private void UpdateGroundPlaneGroup()
        {
            this.mToolbarsManager.Tools["RegenerateTerrain"].SharedProps.Visible = false;
            this.mToolbarsManager.Tools["GroundPlaneColour"].SharedProps.Visible = false;
            this.mToolbarsManager.Tools["GroundPlaneElevation"].SharedProps.Visible = false;
            this.mToolbarsManager.Tools["DisplayReflections"].SharedProps.Visible = false;

            if ((this.mToolbarsManager.Tools["DisplayGroundPlane"] as StateButtonTool).Checked)
            {
                // Elevation appears for both the ground plane and terrain. Colour and reflections
                // appear only for the plane, and regeneration only for terrain.
                this.mToolbarsManager.Tools["GroundPlaneElevation"].SharedProps.Visible = true;
                this.mToolbarsManager.Tools["GroundPlaneColour"].SharedProps.Visible = true;
                this.mToolbarsManager.Tools["DisplayReflections"].SharedProps.Visible = true;
            }
            else if ((this.mToolbarsManager.Tools["DisplayTerrain"] as StateButtonTool).Checked)
            {
                this.mToolbarsManager.Tools["GroundPlaneElevation"].SharedProps.Visible = true;
                this.mToolbarsManager.Tools["RegenerateTerrain"].SharedProps.Visible = true;
            }
        }
	}
}
