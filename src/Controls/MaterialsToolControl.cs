/*
 * Manages the materials of the model returned by GetSelectedModel. A combo lists the materials,
 * the property grid edits the chosen one, the picture box previews its texture, and the toolbar
 * adds, deletes or applies a material to the selected entities, or resets them to the default. A
 * gallery built from texture files on disk adds preset copies. Combo positions mirror the order of
 * model.Materials, so each handler that changes the list calls PopulateMaterialCombo and then sets
 * SelectedIndex again. The handlers are wired in OnLoad, and a model change refills the combo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinCalcManager;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Delivers a tool control with a single set of tools.
	/// </summary>
	public partial class MaterialsToolControl : BaseToolControl
	{
        /// <summary>
        /// Builds the designer layout, then disables the three tools that need a selected material;
        /// the selection and model-change handlers enable them later.
        /// </summary>
        public MaterialsToolControl()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // These tools act on the combo's selected item, so they start disabled because nothing
            // is selected yet.
            this.mUltraToolbarsManager.Tools["DeleteMaterial"].SharedProps.Enabled = false;
            this.mUltraToolbarsManager.Tools["ApplyMaterial"].SharedProps.Enabled = false;
            this.mUltraToolbarsManager.Tools["RemoveMaterial"].SharedProps.Enabled = false;
        }

        /// <summary>
        /// Wires the runtime handlers and fills the preset gallery once the control loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer none of this runs, so no handlers are attached and the gallery stays
            // empty.
            if (!this.DesignMode)
            {
                this.StruWalkerControl.ModelChanged += new EventHandler(StruWalkerControl_ModelChanged);
                this.mCurrentMaterialCombo.SelectionChanged += new EventHandler(this.CurrentMaterialCombo_SelectionChanged);
                this.mCurrentMaterialCombo.BeforeDropDown += new System.ComponentModel.CancelEventHandler(CurrentMaterialCombo_BeforeDropDown);
                this.mMaterialsPropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(MaterialsPropertyGrid_PropertyValueChanged);

                // The gallery is filled before its click handler is attached, so the handler only
                // ever sees items that were added successfully.
                this.PopulatePresetMaterialGallery();

                ((PopupGalleryTool)this.mUltraToolbarsManager.Tools["PresetMaterials"]).GalleryToolItemClick += new GalleryToolItemEventHandler(MaterialGallery_GalleryToolItemClick);
            }
        }

        /// <summary>
        /// Shows the material at the combo's selected index in the property grid. This relies on
        /// PopulateMaterialCombo adding one item per material in list order.
        /// </summary>
        public void UpdatePropertyGrid()
        {
            int selectedIndex = this.mCurrentMaterialCombo.SelectedIndex;
            StruWalkerModel model = GetSelectedModel();
            // A -1 index (no selection), an index past the end, or a missing model clears the grid
            // instead.
            if (model != null && selectedIndex < model.Materials.Count && selectedIndex >= 0)
            {
                this.mMaterialsPropertyGrid.SelectedObject = model.Materials[selectedIndex];
            }
            else
            {
                this.mMaterialsPropertyGrid.SelectedObject = null;
            }
        }

        /// <summary>
        /// Removes a material from the selected model and points every entity that used it back at
        /// Material.DefaultMaterial.
        /// </summary>
        public void DeleteMaterial(Material deletedMaterial)
        {
            // a few checks to make sure that we're deleting what we think we are
            bool match = false;
            StruWalkerModel model = this.GetSelectedModel();
            // The loop confirms that the material is in this model's list, comparing with ==,
            // before anything is removed.
            foreach (Material material in model.Materials)
            {
                if (material == deletedMaterial)
                { 
                    match = true; 
                }
            }

            // remove the material
            if (match)
            {
                model.Materials.Remove(deletedMaterial);
            }

            // remove references to the material
            foreach (Entity entity in model.Entities)
            {
                if (entity.Material == deletedMaterial)
                {
                    entity.Material = Material.DefaultMaterial;
                }
            }
        }

        /// <summary>
        /// Gives each selected entity the material, first adding it to that entity's own parent
        /// model if it is missing. Entities from two models therefore put the same material into
        /// both lists.
        /// </summary>
        public void ApplyMaterial(Material newMaterial)
        {
            // apply this material to all selected entities
            foreach (Entity entity in this.StruWalkerControl.GetSelectedEntities())
            {
                // The Contains check stops the same material from being listed twice when several
                // selected entities share one model.
                if (!entity.ParentModel.Materials.Contains(newMaterial))
                {
                    entity.ParentModel.Materials.Add(newMaterial);
                }
                entity.Material = newMaterial;
            }
        }

        /// <summary>
        /// Rebuilds the combo from the selected model, one item per material with the material
        /// itself as the item value. Afterwards the grid and the preview are refreshed.
        /// </summary>
        public void PopulateMaterialCombo()
        {
            // counter is the item's position in the list. It only shows up in the caption of
            // default-named materials.
            int counter = 0;
            // Clearing the items also drops the selection, which is why callers set SelectedIndex
            // again after this call.
            this.mCurrentMaterialCombo.Items.Clear();
            StruWalkerModel model = GetSelectedModel();
            if (model != null)
            {
                // add materials.  The material name will be the description for all the rest!
                foreach (Material material in model.Materials)
                {
                    // Several materials can carry the default name, so each one gets its list
                    // position appended. A default-named material at position 2 appears as
                    // DefaultMaterialName followed by "2".
                    if (material.MaterialName != Material.DefaultMaterialName)
                    {
                        this.mCurrentMaterialCombo.Items.Add(material, material.MaterialName);
                    }
                    else
                    {
                        this.mCurrentMaterialCombo.Items.Add(material, Material.DefaultMaterialName + counter.ToString());
                        
                    }
                    counter++;
                }
            }

            this.UpdatePropertyGrid();
            this.UpdatePictureBox();
        }

        /// <summary>
        /// Shows the selected material's texture. The texture file on disk is preferred, then the
        /// texture's in-memory image, and otherwise the preview is cleared.
        /// </summary>
        private void UpdatePictureBox() 
        {
            int selectedIndex = this.mCurrentMaterialCombo.SelectedIndex;
            StruWalkerModel model = GetSelectedModel();
            if (model != null)
            {
                // The combo index doubles as an index into model.Materials, which holds because
                // the combo is filled in list order.
                if (selectedIndex != -1)
                {
                    if (model.Materials[selectedIndex].Texture != null)
                    {
                        // Loading from the file path picks up the current contents of the file.
                        if(File.Exists(model.Materials[selectedIndex].Texture.Filename))
                        {
                            Image image = new Bitmap(model.Materials[selectedIndex].Texture.Filename);
                            this.mMaterialPreview.Image = image; 
                        }
                        else if (model.Materials[selectedIndex].Texture.Image != null)
                        {
                            this.mMaterialPreview.Image = model.Materials[selectedIndex].Texture.Image;
                        }
                    }
                    else
                    {
                        this.mMaterialPreview.Image = null;
                    }
                }
                else
                {
                    this.mMaterialPreview.Image = null;
                }
            }
        }

        /// <summary>
        /// Fills the PresetMaterials gallery from the Materials folder under the textures path.
        /// Each subfolder becomes a category group with its own filter, and each file becomes an
        /// item that carries a ready-made Material in its Tag.
        /// </summary>
        private void PopulatePresetMaterialGallery()
        {
            // the default texture folder can repeat materials.  We really just want the materials
            // folder, so we'll hard code it here.
            View3DControl.GetTexturesPath();
            // can we get our library of preset materials?
            string materialPath = Path.Combine(TALLENEX.Shared.Graphics3D.View3DControl.GetTexturesPath(), "Materials");

            PopupGalleryTool tool = (PopupGalleryTool)this.mUltraToolbarsManager.Tools["PresetMaterials"];
            // The "all materials" filter is created first and collects the key of every group
            // added below, so selecting it shows every category.
            GalleryToolItemGroupFilter showAllFilter = tool.GroupFilters.Add(StruCadSystemStrings.AllMaterialsCaption);
            
            // can we find it?
            if (!Directory.Exists(materialPath))
            {
                // oops, no library found on this computer
                tool.SharedProps.Visible = false;
                // When the folder is missing, the gallery tool is hidden and no groups or items
                // are added.
                return;
            }

            int index = 0;
            string[] subFolders = Directory.GetDirectories(materialPath);
            // get a list of all of the folder names
            foreach (string folder in subFolders)
            {
                // get subfolder name
                string categoryKey = Path.GetFileName(folder);

                // construct the key to the localized resource string
                string resourceKey = "MaterialCategory" + categoryKey + "Caption";
                // get it if it exists
                string categoryName;
                // A folder named "Steel" looks up "MaterialCategorySteelCaption". When that string
                // is not found, the raw folder name is used as the caption.
                if (SystemStringHandler.StringExists(resourceKey))
                {
                    categoryName = SystemStringHandler.GetString(resourceKey);
                }
                else
                {
                    categoryName = categoryKey;
                }
                            
                // add new material category group
                GalleryToolItemGroup group = new GalleryToolItemGroup(categoryKey, categoryName);
                tool.Groups.Add(group);

                // Add a filter to the Show All filter to display all items and add filters per material category
                GalleryToolItemGroupFilter groupFilter = tool.GroupFilters.Add(categoryName);
                // Each group is registered twice: once in the show-all filter and once in a filter
                // of its own.
                showAllFilter.Groups.Add(group.Key);
                groupFilter.Groups.Add(group.Key);

                // add textures found in this folder
                string[] textures = Directory.GetFiles(folder);
                // Every file in the folder is tried. Files that cannot be read as bitmaps are
                // dropped by the catch below.
                foreach (string textureFilename in textures)
                {
                    // The item key is a running number that only advances after an item is added
                    // successfully, so keys stay consecutive (0, 1, 2, …) even when files are
                    // skipped.
                    GalleryToolItem item = new GalleryToolItem(index.ToString(), string.Empty);

                    // make the material
                    Material newMaterial = new Material();
                    // Preset materials show their texture on its own, without blending it with the
                    // material color.
                    newMaterial.BlendTextureWithColor = false;

                    // construct the key to the localized resource string
                    string materialKey = Path.GetFileNameWithoutExtension(textureFilename);
                    // Material names follow the same scheme as categories: "PresetMaterial" + file
                    // name without extension + "Caption", falling back to the bare file name.
                    resourceKey = "PresetMaterial" + materialKey + "Caption";
                    if (SystemStringHandler.StringExists(resourceKey))
                    {
                        newMaterial.MaterialName = SystemStringHandler.GetString(resourceKey);
                    }
                    else
                    {
                        newMaterial.MaterialName = materialKey;
                    }

                    newMaterial.Texture = Render.Factory.CreateTexture(textureFilename, false);

                    // make the gallery item
                    try 
                    {
                        // The full bitmap is disposed once the thumbnail has been made. The
                        // separate 64×64 thumbnail is kept as the item image.
                        using (Bitmap bmp = new Bitmap(textureFilename))
                        {
                            // GetThumbnailImage requires an abort callback argument, and this one
                            // never requests an abort.
                            bool ThumbnailCallback()
                            {
                                return false;
                            }

                            Image thumbNail = bmp.GetThumbnailImage(64, 64, ThumbnailCallback, System.IntPtr.Zero);
                            item.Settings.Appearance.Image = thumbNail;
                        }
                        item.ToolTipText = newMaterial.MaterialName;
                        item.Tag = newMaterial;
                        // The item is added to the tool and then referenced by key in its category
                        // group. A file that fails before this point leaves no item behind.
                        tool.Items.Add(item);
                        group.Items.Add(item.Key);
                        index++;
                    }
                    catch (Exception)
                    {
                        // something wrong with reading the file or something, no biggie
                    }
                }
            }

            // resize the dropdown
            tool.MinDropDownColumns = 4;
        }

        #region event handling
        /// <summary>
        /// Dispatches toolbar clicks by tool key, then redraws the 3D view, refreshes the grid and
        /// sets ChangesMade. These last three steps run after every click, whether or not a model
        /// is selected.
        /// </summary>
        private void UltraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            StruWalkerModel model = this.GetSelectedModel();
            if (model != null)
            {
                switch (e.Tool.Key) 
                {
                    case "AddMaterial":
                        // A new material goes at the end of the list. Selecting the last combo
                        // item therefore selects it.
                        model.Materials.Add(new Material());
                        this.PopulateMaterialCombo();
                        this.mCurrentMaterialCombo.SelectedIndex = this.mCurrentMaterialCombo.Items.Count - 1;
                        if (this.mCurrentMaterialCombo.SelectedIndex >= 0)
                        {
                            this.mUltraToolbarsManager.Tools["DeleteMaterial"].SharedProps.Enabled = true;
                        }
                        break;
                    case "DeleteMaterial":
                        // The material to delete is taken from the selected combo item, not from
                        // the index, so a missing selection or a non-Material value does nothing.
                        ValueListItem selectedItem = this.mCurrentMaterialCombo.SelectedItem; 
                        if (selectedItem != null && selectedItem.DataValue is Material)
                        {
                            this.DeleteMaterial((Material)selectedItem.DataValue);
                            this.PopulateMaterialCombo();
                            // After a delete the last remaining material is selected. With an
                            // empty list the index stays below zero and all three tools are
                            // disabled again.
                            this.mCurrentMaterialCombo.SelectedIndex = this.mCurrentMaterialCombo.Items.Count - 1;
                            if (this.mCurrentMaterialCombo.SelectedIndex < 0)
                            {
                                this.mUltraToolbarsManager.Tools["DeleteMaterial"].SharedProps.Enabled = false;
                                this.mUltraToolbarsManager.Tools["ApplyMaterial"].SharedProps.Enabled = false;
                                this.mUltraToolbarsManager.Tools["RemoveMaterial"].SharedProps.Enabled = false;
                            }
                        }
                        break;
                    case "ApplyMaterial":
                        // get the selected material
                        ValueListItem materialItem = this.mCurrentMaterialCombo.SelectedItem;
                        if (materialItem != null && materialItem.DataValue is Material)
                        {
                            this.ApplyMaterial((Material)materialItem.DataValue);
                        }
                    break;
                    case "RemoveMaterial":
                        // Removing means resetting the selected entities to the default material.
                        // ApplyMaterial adds the default to a model's list when it is missing.
                        this.ApplyMaterial(Material.DefaultMaterial);
                        break;
                }
            }

            this.StruWalkerControl.View3DControl.Invalidate();
            this.mMaterialsPropertyGrid.Refresh();
            this.StruWalkerControl.ChangesMade = true;
        }
        
        /// <summary>
        /// Reacts to edits in the property grid. A new texture renames the material after the
        /// texture's file name, and both texture and text edits rebuild the combo so the captions
        /// stay current.
        /// </summary>
        private void MaterialsPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem.PropertyDescriptor.PropertyType == typeof(Texture))
            {
                (this.mCurrentMaterialCombo.SelectedItem.DataValue as Material).MaterialName = Path.GetFileNameWithoutExtension(((Texture)e.ChangedItem.Value).Filename);
                // The index is saved before the rebuild because PopulateMaterialCombo clears the
                // items and loses the selection.
                int selectedIndex = this.mCurrentMaterialCombo.SelectedIndex;
                this.PopulateMaterialCombo();
                this.mCurrentMaterialCombo.SelectedIndex = selectedIndex;
            }
            else if ((e.ChangedItem.PropertyDescriptor.PropertyType == typeof(System.String)))
            {
                int selectedIndex = this.mCurrentMaterialCombo.SelectedIndex;
                this.PopulateMaterialCombo();
                this.mCurrentMaterialCombo.SelectedIndex = selectedIndex;
            }

            this.StruWalkerControl.View3DControl.Invalidate();
            this.mMaterialsPropertyGrid.Refresh();
            this.StruWalkerControl.ChangesMade = true;
        }
        
        /// <summary>
        /// Keeps the grid and the preview on the chosen material. It enables the three tools when
        /// something is selected but never disables them.
        /// </summary>
        private void CurrentMaterialCombo_SelectionChanged(object sender, EventArgs e)
        {
            this.UpdatePropertyGrid();
            this.UpdatePictureBox();

            if (this.mCurrentMaterialCombo.SelectedIndex > -1)
            {
                this.mUltraToolbarsManager.Tools["DeleteMaterial"].SharedProps.Enabled = true;
                this.mUltraToolbarsManager.Tools["ApplyMaterial"].SharedProps.Enabled = true;
                this.mUltraToolbarsManager.Tools["RemoveMaterial"].SharedProps.Enabled = true;
            }
        }

        /// <summary>
        /// Adds a clicked preset to the selected model and selects it as the last combo item.
        /// </summary>
        private void MaterialGallery_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {
            StruWalkerModel model = GetSelectedModel();
            if (model != null)
            {
                // A copy of the gallery's material is added, so later edits in the property grid
                // leave the preset held in the item's Tag as it is.
                Material preset = e.Item.Tag as Material;
                Material material = new Material { MaterialName = preset.MaterialName, Texture = preset.Texture, BlendTextureWithColor = preset.BlendTextureWithColor };
                model.Materials.Add(material);
                this.PopulateMaterialCombo();
                this.mCurrentMaterialCombo.SelectedIndex = this.mCurrentMaterialCombo.Items.Count - 1;
                if (this.mCurrentMaterialCombo.SelectedIndex >= 0)
                {
                    this.mUltraToolbarsManager.Tools["DeleteMaterial"].SharedProps.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Refills the combo for the newly selected model and selects its first material. With an
        /// empty list the tools keep their previous state.
        /// </summary>
        private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
        {
            this.PopulateMaterialCombo();

            if (this.mCurrentMaterialCombo.Items.Count > 0)
            {
                this.mCurrentMaterialCombo.SelectedIndex = 0;
                this.mUltraToolbarsManager.Tools["DeleteMaterial"].SharedProps.Enabled = true;
                this.mUltraToolbarsManager.Tools["ApplyMaterial"].SharedProps.Enabled = true;
                this.mUltraToolbarsManager.Tools["RemoveMaterial"].SharedProps.Enabled = true;
            }
        }
        
        /// <summary>
        /// Stops the combo from opening when no model is selected, because an empty combo would
        /// have nothing to show.
        /// </summary>
        private void CurrentMaterialCombo_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // don't open up the dropdown if there is no model.
            if (this.GetSelectedModel() == null)
            {
                e.Cancel = true;
            }
        }
        #endregion
	}
}
