/*
 * Sets up the form's own ribbon tools and carries out the work behind some of them.
 * InitialiseRibbonTools gives the ribbon groups their collapsed images, subscribes the change
 * handlers, builds two transparency trackbars, fills the unit and font combos, and creates the
 * legend and share controls that the form keeps in fields. Choosing an entry in the
 * ApplyExistingTemplate combo goes through box_ToolValueChanged to ApplyTemplate. ApplyTemplate
 * filters the entities and assemblies of every loaded model by a template's attribute conditions,
 * recolours the matches and then redraws the 3D view. The measurement handlers show the measure
 * tools only while the document holds measurements, and they pass legend picks on to the measure
 * tool.
 */
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolbars;
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Applications.Cam;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Applications.StruWalker.Controls.AttributeTemplates;
using Infragistics.Win.UltraWinDataSource;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {

        #region StruWalker Specific Ribbon Tools

        /// <summary>
        /// Wires the ribbon to mStruWalkerControl and creates the legend and share controls. It
        /// reads mStruWalkerControl.Units and StruWalkerDocument, so that control and its document
        /// must exist before this runs. The tools are looked up by string key and cast straight to
        /// their concrete tool types, so renaming or retyping a tool in the ribbon designer makes
        /// this throw at start-up.
        /// </summary>
        private void InitialiseRibbonTools()
        {
            // Collapsed images are set by group key on tab 0 and tab 1. They only show when the
            // ribbon is too narrow and a group shrinks to a single button.
            mToolbarsManager.Ribbon.Tabs[0].Groups["ViewManipulation"].Settings.CollapsedAppearance.Image = StruCadImages.VIEW16;
            mToolbarsManager.Ribbon.Tabs[0].Groups["Tools"].Settings.CollapsedAppearance.Image = StruCadImages.TOOLBOX16;
            mToolbarsManager.Ribbon.Tabs[0].Groups["Display"].Settings.CollapsedAppearance.Image = StruCadImages.COLOUR16;
            mToolbarsManager.Ribbon.Tabs[0].Groups["Attributes"].Settings.CollapsedAppearance.Image = StruCadImages.ENQUIREELEMENT16;
            mToolbarsManager.Ribbon.Tabs[1].Groups["Entity"].Settings.CollapsedAppearance.Image = StruCadImages.CUBEBLUE16;
            mToolbarsManager.Ribbon.Tabs[1].Groups["Scene"].Settings.CollapsedAppearance.Image = StruCadImages.LANDSCAPE16;
            mToolbarsManager.Ribbon.Tabs[1].Groups["Misc"].Settings.CollapsedAppearance.Image = StruCadImages.FONT16;

            ((PopupMenuTool)mToolbarsManager.Tools["ViewModeMenu"]).BeforeToolDropdown += new BeforeToolDropdownEventHandler(ViewModePopupMenu_BeforeToolDropdown);
            ((PopupMenuTool)mToolbarsManager.Tools["Imperial"]).Checked = mStruWalkerControl.Units == UnitsOfMeasurement.imperial;
            ((ComboBoxTool)mToolbarsManager.Tools["Denominator"]).ToolValueChanged += new ToolEventHandler(DenominatorCombo_ToolValueChanged);
            ((ComboBoxTool)mToolbarsManager.Tools["DisplayWeight"]).ToolValueChanged += new ToolEventHandler(UnitsOfMassCombo_ToolValueChanged);

            ((PopupColorPickerTool)mToolbarsManager.Tools["GridColour"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((PopupColorPickerTool)mToolbarsManager.Tools["AxesColour"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((PopupColorPickerTool)mToolbarsManager.Tools["HighlightColour"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((PopupColorPickerTool)mToolbarsManager.Tools["EdgeColour"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((PopupColorPickerTool)mToolbarsManager.Tools["TopColourPicker"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((PopupColorPickerTool)mToolbarsManager.Tools["BottomColourPicker"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((PopupColorPickerTool)mToolbarsManager.Tools["BackgroundColourPicker"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((PopupColorPickerTool)mToolbarsManager.Tools["GroundPlaneColour"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            ((TextBoxTool)mToolbarsManager.Tools["GroundPlaneElevation"]).ToolValueChanged += new ToolEventHandler(GroundElevationTextBox_ToolValueChanged);
            ((ComboBoxTool)mToolbarsManager.Tools["SelectedModel"]).ToolValueChanged += SelectedModelCombo_ToolValueChanged;
            ((ComboBoxTool)mToolbarsManager.Tools["SelectedModel"]).AfterToolCloseup += SelectedModelCombo_AfterToolCloseup;

            ((PopupGalleryTool)mToolbarsManager.Tools["GridLevel"]).GalleryToolItemClick += new GalleryToolItemEventHandler(MainStruWalkerForm_GalleryToolItemClick);
            ((PopupGalleryTool)mToolbarsManager.Tools["BackgroundGallery"]).GalleryToolItemClick += new GalleryToolItemEventHandler(BackgroundGallery_GalleryToolItemClick);
            ((PopupGalleryTool)mToolbarsManager.Tools["BackgroundGallery"]).GalleryToolActiveItemChange += new GalleryToolItemEventHandler(BackgroundGallery_GalleryToolActiveItemChange);
            ((PopupColorPickerTool)mToolbarsManager.Tools["FontColour"]).BeforeToolDropdown += new BeforeToolDropdownEventHandler(ColorPicker_BeforeToolDropdown);
            ((PopupColorPickerTool)mToolbarsManager.Tools["FontColour"]).ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
            // setup transparency controls
            PopupControlContainerTool transparencyButton = mToolbarsManager.Tools["Transparency"] as PopupControlContainerTool;
            // Each transparency popup hosts a trackbar running from 0 to 255, the same range as a
            // colour alpha byte. With SmallChange 10, one arrow-key step moves it by 10.
            // JumpToPosition makes a click on the track move the thumb straight to that point
            // instead of paging toward it.
            UltraTrackBar transparencyTrackbar = new UltraTrackBar();
            transparencyTrackbar.Name = "TransparencyTrackbar";
            transparencyTrackbar.MinValue = 0;
            transparencyTrackbar.MaxValue = 255;
            transparencyTrackbar.ViewStyle = TrackBarViewStyle.Office2013;
            transparencyTrackbar.SmallChange = 10;
            // The value starts at 255, the top of the range, and is set before ValueChanged is
            // subscribed two lines below. Setting it does not run
            // TransparencyTrackbar_ValueChanged, so no entity is touched during start-up.
            transparencyTrackbar.Value = 255;
            transparencyTrackbar.TrackClickAction = TrackClickAction.JumpToPosition;
            // The trackbar becomes the popup's content, so opening the Transparency tool shows the
            // slider in a drop-down instead of running a command.
            transparencyButton.Control = transparencyTrackbar;
            transparencyTrackbar.ValueChanged += TransparencyTrackbar_ValueChanged;
            transparencyButton.BeforeToolDropdown += TransparencyContainer_BeforeToolDropdown;
            // Builds a second trackbar for edge transparency with the same settings. It has its
            // own ValueChanged handler, but its popup shares the BeforeToolDropdown handler with
            // the face trackbar above.
            PopupControlContainerTool edgeTransparencyButton = mToolbarsManager.Tools["EdgeTransparency"] as PopupControlContainerTool;
            UltraTrackBar edgeTransparencyTrackbar = new UltraTrackBar();
            edgeTransparencyTrackbar.Name = "EdgeTransparencyTrackbar";
            edgeTransparencyTrackbar.MinValue = 0;
            edgeTransparencyTrackbar.MaxValue = 255;
            edgeTransparencyTrackbar.ViewStyle = TrackBarViewStyle.Office2013;
            edgeTransparencyTrackbar.SmallChange = 10;
            edgeTransparencyTrackbar.Value = 255;
            edgeTransparencyTrackbar.TrackClickAction = TrackClickAction.JumpToPosition;
            edgeTransparencyButton.Control = edgeTransparencyTrackbar;
            edgeTransparencyTrackbar.ValueChanged += EdgeTransparencyTrackbar_ValueChanged;
            // Both transparency containers share TransparencyContainer_BeforeToolDropdown, so any
            // change to it affects both drop-downs.
            edgeTransparencyButton.BeforeToolDropdown += TransparencyContainer_BeforeToolDropdown;
            // The clash display tool starts disabled. Nothing in this method enables it again.
            mToolbarsManager.Tools["DisplayClashes"].SharedProps.Enabled = false;

            // The tool keyed "Imperial" names the units in use, as its click does.
            mToolbarsManager.Tools["Imperial"].SharedProps.Caption = ((PopupMenuTool)mToolbarsManager.Tools["Imperial"]).Checked ? StruCadSystemStrings.ImperialCaption : StruCadSystemStrings.MetricCaption;

            ((ComboBoxTool)mToolbarsManager.Tools["SelectedModel"]).BeforeToolDropdown += new BeforeToolDropdownEventHandler(ModelComboBox_BeforeToolDropdown);
            // These fill the imperial precision, mass unit and font size combos. Their
            // ToolValueChanged handlers are already subscribed above, so any value these calls
            // select can raise those handlers.
            PopulateImperialPrecision();
            PopulateUnitsOfMass();
            PopulateFontSizeCombo();
            // The legends and the share control are created once here and kept in fields for the
            // rest of the form's life. Code that uses mAttributeLabelLegend, mMeasurementLegend or
            // mBIMShareControl must run after this method.
            mAttributeLabelLegend = new AttributeLabelLegend();
            // The measurement legend and the share control take the StruWalkerDocument that exists
            // at this moment.
            mMeasurementLegend = new MeasurementLegend(mStruWalkerControl.StruWalkerDocument);
            // Selecting a row in the measurement legend reaches MeasurementLegend_ItemSelect
            // below, which sends the selection on to the measure tool.
            mMeasurementLegend.OnItemSelect += MeasurementLegend_ItemSelect;
            mBIMShareControl = new BIMShareControl(mStruWalkerControl.StruWalkerDocument);
            mAttributeLabelLegend.KeySelected += AttributeLabelLegend_KeySelected;
            // setup attribute template controls..
            ComboBoxTool box1 = (ComboBoxTool)mToolbarsManager.Tools["ApplyExistingTemplate"];
            // Choosing a template in this combo applies it at once. There is no separate apply
            // button.
            box1.ToolValueChanged += box_ToolValueChanged;
        }

        /// <summary>
        /// Builds an attribute template item named "All" with one condition per loaded model, then
        /// persists it through AttributeTemplateItem.Write. If no models are loaded, the item is
        /// still written with an empty condition list.
        /// </summary>
        private void createAttributeTemplateItemAll()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string userpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Example Software Ltd\BIMReview\AttributeTemplateItems\User");
            // create 'ALL' template.
            // get list of models
            AttributeTemplateItem all = new AttributeTemplateItem();
            all.ItemName = "All";
            // The loop body does not use mod. The number of models only sets how many conditions
            // the item gets.
            foreach (StruWalkerModel mod in mStruWalkerControl.StruWalkerDocument.Models)
            {
                // ApplyTemplate treats a condition as entity-level only when its Item equals
                // AttributeDefinition.CATEGORY_ENTITY. Any other Item value makes the condition
                // filter assemblies instead.
                AttributeTemplateItemCondition cond = new AttributeTemplateItemCondition();
                cond.Item = "Entity";
                // Each condition gets a new AttributeDefinition instance. ApplyTemplate uses an
                // entity only if the entity's model's AttributeDefinitions.Contains accepts this
                // instance, so the result depends on how that collection compares definitions.
                AttributeDefinition att = new AttributeDefinition();
                att.Key = "Model";
                att.Name = "Model";
                att.DataType = typeof(string);
                att.VisibleInToolTip = true;
                att.PropagateToChildren = true;
                cond.Attribute = att;
                // In ApplyTemplate, Other matches when the attribute value is not equal to
                // cond.Value. With an empty-string value, a Model attribute of "Frame" matches
                // because "Frame".Equals("") is false. Only an empty Model string fails, and a
                // null one is skipped before the comparison.
                cond.Condition = ColourByAttributeTemplateItem.ComparisonCondtionEnum.Other;
                cond.Value = string.Empty;
                all.ItemConditions.Add(cond);
            }
            all.Write();
        }

        /// <summary>
        /// Handles a change in the ApplyExistingTemplate combo. The template is read from the
        /// selected item, not from the tool's text.
        /// </summary>
        private void box_ToolValueChanged(object sender, ToolEventArgs e)
        {
            ValueListItem box = ((ComboBoxTool)(e.Tool)).ValueList.SelectedItem;
            // The selection is null when the combo is cleared. The method returns then, so
            // clearing the combo leaves the current colours unchanged.
            if (box == null)
            {
                return;
            }
            // The combo items carry AttributeTemplate objects as their DataValue. A null DataValue
            // reaches ApplyTemplate, which then only redraws the view.
            AttributeTemplate selected = (AttributeTemplate)box.DataValue;
            ApplyTemplate(selected);
        }

        /// <summary>
        /// For each component of the template, the pool of entities and assemblies is rebuilt from
        /// every model. The component's conditions are applied one after another, each cutting down
        /// the result of the one before, so they combine as AND. Entity conditions narrow the
        /// entity pool and assembly conditions narrow the assembly pool. The survivors get the
        /// template's own Colour and Transparency, not per-component values. The view is
        /// invalidated even when selected is null.
        /// </summary>
        public void ApplyTemplate(AttributeTemplate selected)
        {
            if (selected != null)
            {
                foreach (AttributeTemplateComponent template in selected.ListOfComponents)
                {
                    // These flags record whether the component had any entity or any assembly
                    // condition. A component with no conditions sets neither, so it paints
                    // nothing, even though both pools still hold every object.
                    bool IsEntity = false;
                    bool IsAssembly = false;
                    // The lists are rebuilt for every component, so one component's filtering
                    // never limits the next. Each pass costs a full walk of all models.
                    List<Entity> entities = StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities).ToList();
                    List<Assembly> assemblies = StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Assemblies).ToList();
                    foreach (AttributeTemplateItemCondition cond in template.AttributeTemplateItem.ItemConditions)
                    {
                        if (cond.Item == AttributeDefinition.CATEGORY_ENTITY)
                        {
                            IsEntity = true;
                            List<Entity> SelectedEntities = new List<Entity>();
                            // An entity is kept only if its model defines the condition's
                            // attribute, GetAttribute finds a value for it, the value is not null,
                            // and the comparison passes. An entity failing any of these drops out
                            // of the pool for the later conditions.
                            foreach (Entity ent in entities)
                            {
                                if (ent.ParentModel.AttributeDefinitions.Contains(cond.Attribute) == true)
                                {
                                    object val = null;
                                    if (ent.GetAttribute(cond.Attribute.Key, out val) && val != null)
                                    {
                                        bool Match = false;
                                        // The value is cast to IComparable before the switch, even
                                        // for the string-based cases that never call CompareTo.
                                        IComparable valAsComparable = (IComparable)val;
                                        switch (cond.Condition)
                                        {
                                            // Equal uses object.Equals, so the value and
                                            // cond.Value must be the same type. For example, the
                                            // int 5 does not equal the double 5.0.
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.Equal:
                                                if (val.Equals(cond.Value) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            // The ordering cases pass cond.Value to the attribute
                                            // value's CompareTo. For a value of 250 and a
                                            // GreaterThan condition of 200, CompareTo returns a
                                            // positive number and the entity matches.
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.LessThan:
                                                if (valAsComparable.CompareTo(cond.Value) < 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.LessThanOrEqual:
                                                if (valAsComparable.CompareTo(cond.Value) <= 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.GreaterThan:
                                                if (valAsComparable.CompareTo(cond.Value) > 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.GreaterThanOrEqual:
                                                if (valAsComparable.CompareTo(cond.Value) >= 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            // The text cases compare ToString forms and ignore
                                            // case. A value of "HEB200" with BeginsWith "heb"
                                            // matches, and NotBeginsWith "heb" does not.
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.BeginsWith:
                                                if (val.ToString().StartsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.EndsWith:
                                                if (val.ToString().EndsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.Contains:
                                                if (val.ToString().Contains(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            // The Not cases are the exact negations of their
                                            // positive forms. They apply only to entities that
                                            // have a non-null value, so an entity without the
                                            // attribute matches neither form.
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.NotBeginsWith:
                                                if (val.ToString().StartsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.NotEndsWith:
                                                if (val.ToString().EndsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.NotContains:
                                                if (val.ToString().Contains(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            // Other matches on inequality. It is the negation of
                                            // Equal under the same object.Equals rule.
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.Other:
                                                if (val.Equals(cond.Value) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                        }
                                        if (Match == true)
                                        {
                                            SelectedEntities.Add(ent);
                                        }
                                    }
                                }
                            }
                            // Replacing the pool means the next entity condition only tests
                            // entities that passed this one. For example, conditions A and B leave
                            // entities matching both.
                            entities = SelectedEntities;
                        }
                        else
                        {
                            // Every Item that is not the entity category is handled as an assembly
                            // condition. The filtering rules are the same as for entities, but
                            // they are applied to assemblies and their models.
                            IsAssembly = true;
                            List<Assembly> SelectedAssemblies = new List<Assembly>();
                            foreach (Assembly asm in assemblies)
                            {
                                if (asm.ParentModel.AttributeDefinitions.Contains(cond.Attribute) == true)
                                {
                                    object val = null;
                                    if (asm.GetAttribute(cond.Attribute.Key, out val) && val != null)
                                    {
                                        bool Match = false;
                                        IComparable valAsComparable = (IComparable)val;
                                        switch (cond.Condition)
                                        {
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.Equal:
                                                if (val.Equals(cond.Value) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.LessThan:
                                                if (valAsComparable.CompareTo(cond.Value) < 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.LessThanOrEqual:
                                                if (valAsComparable.CompareTo(cond.Value) <= 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.GreaterThan:
                                                if (valAsComparable.CompareTo(cond.Value) > 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.GreaterThanOrEqual:
                                                if (valAsComparable.CompareTo(cond.Value) >= 0)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.BeginsWith:
                                                if (val.ToString().StartsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.EndsWith:
                                                if (val.ToString().EndsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.Contains:
                                                if (val.ToString().Contains(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.NotBeginsWith:
                                                if (val.ToString().StartsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.NotEndsWith:
                                                if (val.ToString().EndsWith(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.NotContains:
                                                if (val.ToString().Contains(cond.Value.ToString(), StringComparison.OrdinalIgnoreCase) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                            case ColourByAttributeTemplateItem.ComparisonCondtionEnum.Other:
                                                if (val.Equals(cond.Value) == false)
                                                {
                                                    Match = true;
                                                }
                                                break;
                                        }
                                        if (Match == true)
                                        {
                                            SelectedAssemblies.Add(asm);
                                        }
                                    }
                                }
                            }
                            // As with entities, the narrowed assembly list becomes the input for
                            // the next assembly condition in this component.
                            assemblies = SelectedAssemblies;
                        }
                    }
                    // Entities matched by entity conditions get one colour for both faces and
                    // edges. The same Transparency value is used for face and edge alpha.
                    if (IsEntity)
                    {
                        foreach (Entity ent in entities)
                        {
                            ent.DisplayColor = selected.Colour;
                            ent.EdgeDisplayColor = selected.Colour;
                            ent.Transparency = selected.Transparency;
                            ent.EdgeTransparency = selected.Transparency;
                        }
                    }
                    // For assemblies, the colour goes to every entity inside each matching
                    // assembly, not to the assembly itself. If a component has both kinds of
                    // condition, both sets are painted.
                    if (IsAssembly)
                    {
                        foreach (Assembly asm in assemblies)
                        {
                            foreach (Entity ent in asm.Entities)
                            {
                                ent.DisplayColor = selected.Colour;
                                ent.EdgeDisplayColor = selected.Colour;
                                ent.Transparency = selected.Transparency;
                                ent.EdgeTransparency = selected.Transparency;
                            }
                        }
                    }
                }
            }
            // Changing entity colours does not redraw on its own. Invalidating the 3D control
            // makes the new colours show, and it runs even when no template was given.
            mStruWalkerControl.View3DControl.Invalidate();
        }

        /// <summary>
        /// Runs when the measurement tool saves an item. The measure tools are shown while the
        /// document holds at least one measurement and hidden when the count is zero. The count is
        /// read fresh on each call, so this can switch them either way.
        /// </summary>
        private void MeasurementTool_ItemSaved(object o)
        {
            if (mStruWalkerControl.StruWalkerDocument.MeasurementCount > 0)
            {
                SetMeasureToolVisibility(true);
            }
            else
            {
                SetMeasureToolVisibility(false);
            }
        }

        /// <summary>
        /// Sends a legend selection on to the measure tool and then disables the measure toolbar. A
        /// measurementindex of -1 calls the overload that takes only the group. Any other index
        /// selects that measurement within the group.
        /// </summary>
        private void MeasurementLegend_ItemSelect(string groupindex, int measurementindex)
        {
            if (measurementindex == -1)
            {
                // The -1 case uses the group-only overload, so no measurement index is passed on.
                mMeasureToolControl.MeasureTool.MeasureSelectRequest(groupindex);
                mMeasureToolControl.DisableToolBar();
            }
            else
            {
                // The index is passed on unchecked, so the measure tool gets any value other than
                // -1, including other negative numbers.
                mMeasureToolControl.MeasureTool.MeasureSelectRequest(groupindex, measurementindex);
                mMeasureToolControl.DisableToolBar();
            }
        }
        #endregion
    }
}
