/*
 * Lets the user pick an attribute, see the distinct values it takes across every loaded model,
 * select some of those values and some entity types, and then set visibility, colour and
 * transparency on the matching entities. The constructor fills the attribute combo and preselects
 * the key that suits the first model's source. A change of attribute rebuilds the value list and
 * mDisplayTextValueMap through PopulateAttributeValues. A change of value selection or of entity
 * types runs PopulateActiveEntities, which rebuilds mActiveEntities and syncs the setting buttons
 * in CheckForCommonSettings. The toolbar, colour picker and track bar handlers then write into
 * mActiveEntities and invalidate the 3D view, doing nothing while it is still null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;

using Length = TALLENEX.Shared.Utility.Length;

namespace TALLENEX.Applications.StruWalker
{
    public class AttributeDisplayForm : BaseForm
    {
        /// <summary>
        /// Visibility option codes read by UpdateEntityAppearance. Hidden (0) needs no case of its
        /// own: it equals neither ShowEdges nor ShowFaces, so the else branch clears both flags.
        /// </summary>
        const int Hidden = 0;
        const int ShowEdges = 1;
        const int ShowFaces = 2;
        const int ShowEdgesAndFaces = 3;

        /// <summary>
        /// Primary grouping keys per model source, returned by GetAttributeKeyForSource; the two
        /// layer keys also let those attributes pass the filter in PopulateAttributes.
        /// </summary>
        const string BswLayerAttributeKey = "Layer";
        const string BswxLayerAttributeKey = "LayerName";
        const string CisTwoFunctionAttributeKey = "Function";
        const string MbsKindLayerAttributeKey = "Kind";
        const string RevitFamilyAttributeKey = "Family";

        /// <summary>
        /// Maps each formatted display text to every raw value that formats to it. Its keys equal
        /// the list view item keys, so a selected item can be expanded back to its raw values;
        /// PopulateAttributeValues rebuilds it together with the list.
        /// </summary>
        Dictionary<string, List<object>> mDisplayTextValueMap = new Dictionary<string, List<object>>();
        /// <summary>
        /// Supplies the document's models, the unit settings used for formatting and the 3D view
        /// that is invalidated after each change.
        /// </summary>
        StruWalkerControl mStruWalkerControl;
        /// <summary>
        /// The entities which are affected by attribute display 
        /// selections made in the dialog.
        /// </summary>
        IEnumerable<Entity> mActiveEntities;
        /// <summary>
        /// This is a list of the entity types which are to be considered
        /// when choosing which entities are active.
        /// </summary>
        HashSet<string> mSelectedEntityTypes;

        /// <summary>
        /// The toolbars manager and image list are created inside this container, so Dispose
        /// releases them through it.
        /// </summary>
        IContainer components = null;
        ACUltraGroupBox mAttributeGroupBox;
        ACUltraButton mOKButton;
        ACUltraListView mAttributeListView;
        ACUltraComboEditor mAttributeComboEditor;
        ACUltraGroupBox mSettingsGroupBox;
        ACUltraLabel mEntityTypeLabel;
        ACUltraComboEditor mEntityTypeComboEditor;
        ACUltraDropDownButton mColourDropDownButton;
        ACUltraDropDownButton mVisibiltyDropDownButton;
        ACUltraGroupBox mTransparencyGroupBox;
        UltraTrackBar mEdgeTrackBar;
        UltraTrackBar mFaceTrackBar;
        ACUltraLabel mEdgeLabel;
        ACUltraLabel mFaceLabel;
        UltraToolbarsManager mToolbarsManager;
        UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Left;
        UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Right;
        UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Top;
        UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Bottom;
        ImageList mVisibilityImageList;

        public AttributeDisplayForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chained constructor builds the controls first, because PopulateAttributes writes
        /// into the attribute combo and the colour picker tool is looked up in the toolbars
        /// manager. The as cast and null check keep the form usable without a colour handler if no
        /// tool has that key.
        /// </summary>
        public AttributeDisplayForm(StruWalkerControl control)
            : this()
        {
            mStruWalkerControl = control;
            PopulateAttributes();
            PopupColorPickerTool tool = mToolbarsManager.Tools["ColorPicker"] as PopupColorPickerTool;
            if (null != tool)
                tool.ToolValueChanged += new ToolEventHandler(ColorPicker_ToolValueChanged);
        }

        /// <summary>
        /// Collects the attribute definitions offered in the combo into a HashSet, so a definition
        /// found in several models appears once under that type's equality.
        /// </summary>
        void PopulateAttributes()
        {
            var attributes = new HashSet<AttributeDefinition>();
            foreach (var model in mStruWalkerControl.StruWalkerDocument.Models)
            {
                foreach (AttributeDefinition definition in model.AttributeDefinitions)
                {
                    // Models from any source other than Model or NativeDxf offer every definition.
                    // Models from those two sources offer only definitions whose key is null or
                    // starts with "EUA".
                    if ((model.Source != StruWalkerModel.ModelSource.Model
                        && model.Source != StruWalkerModel.ModelSource.NativeDxf) ||
                        definition.Key == null ||
                        definition.Key != null && definition.Key.StartsWith("EUA", StringComparison.Ordinal))
                    {
                        attributes.Add(definition);
                    }
                    // The layer key of a Model or NativeDxf model is added as well, so "Layer" or
                    // "LayerName" is still offered although the first filter rejects it.
                    if ((model.Source == StruWalkerModel.ModelSource.Model && definition.Key == BswLayerAttributeKey)
                        || (model.Source == StruWalkerModel.ModelSource.NativeDxf && definition.Key == BswxLayerAttributeKey))
                    {
                        attributes.Add(definition);
                    }
                }
            }
            mAttributeComboEditor.Items.Clear();
            // Layer keys show a localized caption looked up by key plus "Caption", for example
            // "LayerCaption". Any other definition shows its own Name.
            foreach (AttributeDefinition definition in attributes)
            {
                //Use capitalized versions on some attributes
                if (definition.Key == BswLayerAttributeKey || definition.Key == BswxLayerAttributeKey)
                    mAttributeComboEditor.Items.Add(definition, SystemStringHandler.GetString(definition.Key + "Caption"));
                else
                    mAttributeComboEditor.Items.Add(definition, definition.Name);
            }
            // Preselects the grouping attribute of the first model's source. For example, a Cis2
            // first model selects the "Function" definition of that model.
            if (mStruWalkerControl.StruWalkerDocument.Models.Count > 0)
            {
                var temp = mStruWalkerControl.StruWalkerDocument.Models[0];
                var sourceKey = GetAttributeKeyForSource(temp.Source);
                var val = temp.GetAttributeDefinition(sourceKey);

                mAttributeComboEditor.Value = val;
            }
        }

        /// <summary>
        /// Returns the attribute key that groups entities for a source; a source not listed gets an
        /// empty string.
        /// </summary>
        string GetAttributeKeyForSource(StruWalkerModel.ModelSource source)
        {
            switch (source)
            {
                case StruWalkerModel.ModelSource.Model:
                    return BswLayerAttributeKey;
                case StruWalkerModel.ModelSource.NativeDxf:
                    return BswxLayerAttributeKey;
                case StruWalkerModel.ModelSource.Cis2:
                    return CisTwoFunctionAttributeKey;
                case StruWalkerModel.ModelSource.Mbs:
                    return MbsKindLayerAttributeKey;
                case StruWalkerModel.ModelSource.Revit:
                    return RevitFamilyAttributeKey;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Gathers the distinct raw values of the attribute, read recursively from the entities of
        /// every model that defines an attribute with that name. It then lists them by
        /// unit-formatted text and groups values that share a text.
        /// </summary>
        void PopulateAttributeValues(AttributeDefinition definition)
        {
            HashSet<object> values = new HashSet<object>();
            foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
            {
                if (model.GetAttributeDefinitionByName(definition.Name) != null)
                {
                    foreach (Entity entity in model.Entities)
                    {
                        object value = null;
                        if (entity.GetAttributeRecursive<object>(definition, out value))
                            values.Add(value);
                    }
                }
            }
            // The map and the list are cleared together so that list item keys and map keys stay
            // in step.
            mDisplayTextValueMap.Clear();
            mAttributeListView.Items.Clear();
            foreach (object value in values)
            {
                string text = value.ToString();
                // Measured quantities are formatted with the control's current unit settings, so
                // the text, and therefore the grouping, depends on those settings when the list is
                // filled.
                if (value is Length)
                {
                    text = ((Length)value).ToString(mStruWalkerControl.Units, mStruWalkerControl.ImperialPrecision);
                }
                else if (value is Area)
                {
                    text = ((Area)value).ToString(mStruWalkerControl.Units, mStruWalkerControl.UnitsOfArea);
                }
                else if (value is Volume)
                {
                    text = ((Volume)value).ToString(mStruWalkerControl.Units, mStruWalkerControl.UnitsOfVolume);
                }
                else if (value is Mass)
                {
                    text = ((Mass)value).ToString(mStruWalkerControl.UnitsOfMass);
                }
                else
                {
                    text = value.ToString();
                }
                if (mDisplayTextValueMap.ContainsKey(text))
                {
                    //show all entities that have attributes which generat this text
                    //i.e. - 100.0mm is displaed for 100.0050mm and * .0049999mm
                    mDisplayTextValueMap[text].Add(value);
                }
                else
                {
                    // The formatted text serves as both the key and the text of the item;
                    // PopulateActiveEntities uses that key to index mDisplayTextValueMap.
                    mAttributeListView.Items.Add(text, text);
                    mDisplayTextValueMap.Add(text, new List<object>(new object[] { value }));
                }
            }
        }

        #region Attribute Value Selected Query
        /// <summary>
        /// Applies one setting, chosen by columnKey, to an entity. Transparency values arrive as
        /// int and are cast to byte in an unchecked context, so 300 would become 44.
        /// </summary>
        void UpdateEntityAppearance(Entity entity, string columnKey, object value)
        {
            switch (columnKey)
            {
                case "Visibility":
                    int option = (int)value;
                    if (option == ShowEdgesAndFaces)
                    {
                        entity.ShowEdges = true;
                        entity.ShowFaces = true;
                    }
                    else
                    {
                        entity.ShowEdges = option == ShowEdges;
                        entity.ShowFaces = option == ShowFaces;
                    }
                    break;
                case "Color":
                    entity.DisplayColor = (Color)value;
                    break;
                case "FaceTransparency":
                    entity.Transparency = (byte)((int)value);
                    break;
                case "EdgeTransparency":
                    entity.EdgeTransparency = (byte)((int)value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Decides whether an entity's body type is among the checked types. Member, Plate and
        /// Cleat bodies flagged IsDummy are checked against "Dummy Member" or "Dummy Fitting"
        /// instead. Bolt and Weld match their own names, and any other type matches only if "Other"
        /// is checked.
        /// </summary>
        bool EntityMatchesTypes(Entity entity, string type)
        {
            bool matches = false;
            bool isDummy = false; 
            switch (type)
            {
                case "Member":
                    entity.Body.GetAttribute<bool>("IsDummy", out isDummy);
                    matches = !isDummy ? mSelectedEntityTypes.Contains(type): mSelectedEntityTypes.Contains("Dummy Member");
                    break;
                case "Plate":
                    entity.Body.GetAttribute<bool>("IsDummy", out isDummy);
                    matches = isDummy ? mSelectedEntityTypes.Contains("Dummy Fitting") : mSelectedEntityTypes.Contains(type);
                    break;
                case "Cleat":
                    entity.Body.GetAttribute<bool>("IsDummy", out isDummy);
                    matches = isDummy ? mSelectedEntityTypes.Contains("Dummy Fitting") : mSelectedEntityTypes.Contains(type);
                    break;
                case "Bolt":
                case "Weld":
                    matches = mSelectedEntityTypes.Contains(type);
                    break;
                default:
                    matches = mSelectedEntityTypes.Contains("Other");
                    break;
            }
            return matches;
        }
        /// <summary>
        /// This function finds the entity bodies which match the type and selected attribute.
        /// </summary>
        void PopulateActiveEntities()
        {
            // The attribute whose values the list view currently shows.
            AttributeDefinition definition = (AttributeDefinition)mAttributeComboEditor.Value;
            // Deferred query: each selected item expands to all raw values that share its text. It
            // reads the selection and the map again every time it is enumerated.
            IEnumerable<object> values = mAttributeListView.SelectedItems
                .SelectMany(item => mDisplayTextValueMap[item.Key]);
            // With no values selected the method returns early, so mActiveEntities keeps whatever
            // entities it held before.
            if (values.Count() == 0)
                return;
            // Built here only when the type combo has not raised ValueChanged yet. At design time
            // every item, "All" included, is checked.
            if (null == mSelectedEntityTypes)
                mSelectedEntityTypes = new HashSet<string>(mEntityTypeComboEditor.CheckedItems
                    .Select(item => item.DataValue.ToString()));
            IEnumerable<Entity> entities = mStruWalkerControl.StruWalkerDocument.Models
                .SelectMany(model => model.Entities);
            // A checked "All" skips type filtering entirely, even when other items are unchecked.
            if (!mSelectedEntityTypes.Contains("All"))
            {
                // BodyType is read from the entity first, then from its Body. An entity that has
                // it on neither is dropped unless "Other" is checked.
                Body.BodyType type = Body.BodyType.None;
                entities = entities.Where(entity => (entity.GetAttribute<Body.BodyType>("BodyType", out type) ||
                    entity.Body.GetAttribute<Body.BodyType>("BodyType", out type) || mSelectedEntityTypes.Contains("Other"))
                    ? EntityMatchesTypes(entity, type.ToString()) : false); 
            }
            // Stores a lazy iterator rather than a list. CheckForCommonSettings enumerates it at
            // once, and each later handler that loops over mActiveEntities runs the whole filter
            // again against the current models and selection.
            mActiveEntities = GetEntitiesWithAttribute(entities, definition, values);
            CheckForCommonSettings();
        }

        /// <summary>
        /// Yields, one at a time, the entities whose recursively found attribute value is among the
        /// selected values, compared with the default equality of Contains.
        /// </summary>
        IEnumerable<Entity> GetEntitiesWithAttribute(IEnumerable<Entity> entities,
            AttributeDefinition definition, IEnumerable<object> selectedValues)
        {
            object value = null;
            foreach (Entity entity in entities)
            {
                if (entity.GetAttributeRecursive<object>(definition, out value)
                    && selectedValues.Contains(value))
                {
                    yield return entity;
                }
            }
        }
        #endregion

        #region Settings Group
        /// <summary>
        /// Compares each active entity with the first one and clears a match flag on the first
        /// difference, stopping early once all four are cleared. Only settings shared by every
        /// entity are pushed to the buttons. With no active entities the loop never runs, so the
        /// defaults apply: a Transparent swatch, no visibility image and both track bars at 100.
        /// </summary>
        void CheckForCommonSettings()
        {
            //Check if some common settings are available for the selected active entities
            bool firstColourMatch = true;
            bool firstVisDisplayMatch = true;
            bool firstEdgeTransMatch = true;
            bool firstFaceTransMatch = true;
            Color colour = Color.Transparent;
            bool showFaces = false;
            bool showEdges = false;
            byte edgeTransparency = 255;
            byte faceTransparency = 255;
            // ElementAt indexes this list directly, while the Count call on the next line
            // enumerates the iterator once more.
            IEnumerable<Entity> firstEntity = mActiveEntities.ToList();
            int count = mActiveEntities.Count();
            for (int i = 0; i < count; i++)
            {
                Entity entity = firstEntity.ElementAt(i);
                if (i == 0)
                {
                    colour = entity.DisplayColor;
                    showEdges = entity.ShowEdges;
                    showFaces = entity.ShowFaces;
                    edgeTransparency = entity.EdgeTransparency;
                    faceTransparency = entity.Transparency;
                }
                else
                {
                    if (firstColourMatch)
                        firstColourMatch = colour == entity.DisplayColor;
                    if (firstVisDisplayMatch)
                        firstVisDisplayMatch = showEdges == entity.ShowEdges && showFaces == entity.ShowFaces;
                    if (firstEdgeTransMatch)
                        firstEdgeTransMatch = edgeTransparency == entity.EdgeTransparency;
                    if (firstFaceTransMatch)
                        firstFaceTransMatch = faceTransparency == entity.Transparency;
                    if (!firstColourMatch && !firstVisDisplayMatch && !firstEdgeTransMatch && !firstFaceTransMatch)
                        break;
                }
            }
            // A colour mismatch clears the swatch. A visibility mismatch leaves that button with
            // its previous image.
            if (firstColourMatch)
                AssignColourButtonImage(colour);
            else 
                mColourDropDownButton.Appearance.Image = null;
            if (firstVisDisplayMatch)
                AssignVisibilityButtonImage(showEdges,showFaces);
            if (firstEdgeTransMatch)
            {
                // Converts the byte range 0–255 to the track bar's 0–100 range, truncating: 128
                // gives 0.502, then 50.
                float ratio = ((float)edgeTransparency / 255f);
                mEdgeTrackBar.Value = (int)(ratio*100f);
            }
            if (firstFaceTransMatch)
            {
                float ratio = ((float)faceTransparency / 255f);
                mFaceTrackBar.Value = (int)(ratio * 100f);
            }
        }

        /// <summary>
        /// Draws a 16×16 swatch with a black border. The rectangle ends at 15 because DrawRectangle
        /// covers width plus one pixel. The colour is also kept in the button's Tag.
        /// </summary>
        void AssignColourButtonImage(Color colour)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.FillRectangle(new SolidBrush(colour), 0, 0, 16, 16);
                graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, 15, 15));
                mColourDropDownButton.Tag = colour;
                mColourDropDownButton.Appearance.Image = bitmap;
            }
        }

        /// <summary>
        /// Image indexes follow the SetKeyName calls in InitializeComponent: 0 edges, 1 edges and
        /// faces, 2 faces. Entities with neither shown get no image.
        /// </summary>
        void AssignVisibilityButtonImage(bool showEdges, bool showFaces)
        {
            //Images - Edges,EdgesAndFaces,Faces
            if (showEdges && showFaces)
                mVisibiltyDropDownButton.Appearance.Image = mVisibilityImageList.Images[1];
            else if (showFaces)
                mVisibiltyDropDownButton.Appearance.Image = mVisibilityImageList.Images[2];
            else if (showEdges)
                mVisibiltyDropDownButton.Appearance.Image = mVisibilityImageList.Images[0];
            else
                mVisibiltyDropDownButton.Appearance.Image = null;
        }
        #endregion

        #region Control Event Handling
        /// <summary>
        /// Only rebuilds the value list; mActiveEntities stays as it was until the list selection
        /// changes.
        /// </summary>
        void AttributeComboEditor_SelectionChanged(object sender, EventArgs e)
        {
            PopulateAttributeValues((AttributeDefinition)mAttributeComboEditor.Value);
        }

        void AttributeListView_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            PopulateActiveEntities();
        }

        /// <summary>
        /// Rebuilds the checked type set from the combo, then recomputes the active entities with
        /// it.
        /// </summary>
        void EntityTypeComboEditor_ValueChanged(object sender, EventArgs e)
        {
            mSelectedEntityTypes = new HashSet<string>(mEntityTypeComboEditor.CheckedItems
                .Select(item => item.DataValue.ToString()));
            PopulateActiveEntities();
        }

        /// <summary>
        /// Handles clicks on the visibility menu buttons. A click only acts when its button ends up
        /// checked, so state is true below and state and !state stand for true and false. For
        /// example, FacesOnly sets edges false and faces true.
        /// </summary>
        void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (null == mActiveEntities)
                return;
            StateButtonTool button = (StateButtonTool)e.Tool;
            bool state = button.Checked;
            if (!state)
                return;
            switch (button.Key)
            {
                case "EdgesandFaces":
                    foreach (Entity entity in mActiveEntities)
                    {
                        entity.ShowEdges = state;
                        entity.ShowFaces = state;
                    }
                    AssignVisibilityButtonImage(state, state);
                    break;
                case "FacesOnly":
                    foreach (Entity entity in mActiveEntities)
                    {
                        entity.ShowEdges = !state;
                        entity.ShowFaces = state;
                    }
                    AssignVisibilityButtonImage(!state, state);
                    break;
                case "EdgesOnly":
                    foreach (Entity entity in mActiveEntities)
                    {
                        entity.ShowEdges = state;
                        entity.ShowFaces = !state;
                    }
                    AssignVisibilityButtonImage(state, !state);
                    break;
                case "Hidden":
                    foreach (Entity entity in mActiveEntities)
                    {
                        entity.ShowEdges = !state;
                        entity.ShowFaces = !state;
                    }
                    AssignVisibilityButtonImage(!state, !state);
                    break;
                default:
                    break;
            }
            //Force refresh, This does not happen automatically
            mStruWalkerControl.View3DControl.Invalidate();
        }

        /// <summary>
        /// The swatch follows the picked colour even when no entities are active yet.
        /// </summary>
        void ColorPicker_ToolValueChanged(object sender, ToolEventArgs e)
        {
            Color colour = ((PopupColorPickerTool)mToolbarsManager.Tools["ColorPicker"]).SelectedColor;
            if (null != mActiveEntities)
            {
                foreach (Entity entity in mActiveEntities)
                    entity.DisplayColor = colour;
                mStruWalkerControl.View3DControl.Invalidate();
            }
            AssignColourButtonImage(colour);
        }

        /// <summary>
        /// Maps 0–100 back to a byte, truncating: 50 gives 127.5, then 127. A value read as 128
        /// therefore comes back as 127 if it is applied again.
        /// </summary>
        void FaceTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (null != mActiveEntities)
            {
                double ratio = ((double)mFaceTrackBar.Value / 100d);
                foreach (Entity entity in mActiveEntities)
                    entity.Transparency = (byte)(255d * ratio);
                mStruWalkerControl.View3DControl.Invalidate();
            }
        }

        /// <summary>
        /// Same conversion as for faces, applied to edge transparency: 100 gives 255 and 0 gives 0.
        /// </summary>
        void EdgeTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (null != mActiveEntities)
            {
                double ratio = ((double)mEdgeTrackBar.Value / 100d);
                foreach (Entity entity in mActiveEntities)
                    entity.EdgeTransparency = (byte)(255d * ratio);
                mStruWalkerControl.View3DControl.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Releases the designer container, and with it the toolbars manager and image list, before
        /// the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds and wires the controls. The track bars run from 0 to 100 and start at 100. All
        /// entity type items start checked, with DataValue strings that EntityMatchesTypes compares
        /// against. The visibility button keys are the ones switched on in
        /// ToolbarsManager_ToolClick.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeDisplayForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("Visibility");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("ColorPicker");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenu");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EdgesandFaces", "Visibility");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FacesOnly", "Visibility");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EdgesOnly", "Visibility");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hidden", "Visibility");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EdgesandFaces", "Visibility");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FacesOnly", "Visibility");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EdgesOnly", "Visibility");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hidden", "Visibility");
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.mAttributeGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mAttributeListView = new TALLENEX.Shared.Controls.ACUltraListView();
            this.mAttributeComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mOKButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mSettingsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mTransparencyGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mEdgeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mFaceLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mEdgeTrackBar = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.mFaceTrackBar = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.mColourDropDownButton = new TALLENEX.Shared.Controls.ACUltraDropDownButton();
            this.mToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.mVisibiltyDropDownButton = new TALLENEX.Shared.Controls.ACUltraDropDownButton();
            this.mEntityTypeComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mEntityTypeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this._BaseForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mVisibilityImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeGroupBox)).BeginInit();
            this.mAttributeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSettingsGroupBox)).BeginInit();
            this.mSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTransparencyGroupBox)).BeginInit();
            this.mTransparencyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mEdgeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFaceTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEntityTypeComboEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // mAttributeGroupBox
            // 
            resources.ApplyResources(this.mAttributeGroupBox, "mAttributeGroupBox");
            this.mAttributeGroupBox.Controls.Add(this.mAttributeListView);
            this.mAttributeGroupBox.Controls.Add(this.mAttributeComboEditor);
            this.mAttributeGroupBox.Name = "mAttributeGroupBox";
            this.mAttributeGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // mAttributeListView
            // 
            resources.ApplyResources(this.mAttributeListView, "mAttributeListView");
            this.mAttributeListView.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.mAttributeListView.ItemSettings.HideSelection = false;
            this.mAttributeListView.ItemSettings.LassoSelectMode = Infragistics.Win.UltraWinListView.LassoSelectMode.None;
            this.mAttributeListView.Name = "mAttributeListView";
            this.mAttributeListView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mAttributeListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.mAttributeListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.mAttributeListView.ViewSettingsDetails.AllowColumnSizing = false;
            this.mAttributeListView.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.mAttributeListView.ViewSettingsDetails.ColumnHeaderImageSize = new System.Drawing.Size(0, 0);
            this.mAttributeListView.ViewSettingsDetails.FullRowSelect = true;
            this.mAttributeListView.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
            this.mAttributeListView.ViewSettingsDetails.SubItemColumnsVisibleByDefault = false;
            this.mAttributeListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.mAttributeListView.ViewSettingsList.MultiColumn = false;
            this.mAttributeListView.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.AttributeListView_ItemSelectionChanged);
            // 
            // mAttributeComboEditor
            // 
            resources.ApplyResources(this.mAttributeComboEditor, "mAttributeComboEditor");
            this.mAttributeComboEditor.BindingColumnName = null;
            this.mAttributeComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mAttributeComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mAttributeComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.mAttributeComboEditor.Name = "mAttributeComboEditor";
            this.mAttributeComboEditor.SelectionChanged += new System.EventHandler(this.AttributeComboEditor_SelectionChanged);
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mSettingsGroupBox
            // 
            resources.ApplyResources(this.mSettingsGroupBox, "mSettingsGroupBox");
            this.mSettingsGroupBox.Controls.Add(this.mTransparencyGroupBox);
            this.mSettingsGroupBox.Controls.Add(this.mColourDropDownButton);
            this.mSettingsGroupBox.Controls.Add(this.mVisibiltyDropDownButton);
            this.mSettingsGroupBox.Controls.Add(this.mEntityTypeComboEditor);
            this.mSettingsGroupBox.Controls.Add(this.mEntityTypeLabel);
            this.mSettingsGroupBox.Name = "mSettingsGroupBox";
            this.mSettingsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // mTransparencyGroupBox
            // 
            resources.ApplyResources(this.mTransparencyGroupBox, "mTransparencyGroupBox");
            this.mTransparencyGroupBox.Controls.Add(this.mEdgeLabel);
            this.mTransparencyGroupBox.Controls.Add(this.mFaceLabel);
            this.mTransparencyGroupBox.Controls.Add(this.mEdgeTrackBar);
            this.mTransparencyGroupBox.Controls.Add(this.mFaceTrackBar);
            this.mTransparencyGroupBox.Name = "mTransparencyGroupBox";
            this.mTransparencyGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // mEdgeLabel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.mEdgeLabel.Appearance = appearance1;
            resources.ApplyResources(this.mEdgeLabel, "mEdgeLabel");
            this.mEdgeLabel.Name = "mEdgeLabel";
            // 
            // mFaceLabel
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.mFaceLabel.Appearance = appearance2;
            resources.ApplyResources(this.mFaceLabel, "mFaceLabel");
            this.mFaceLabel.Name = "mFaceLabel";
            // 
            // mEdgeTrackBar
            // 
            resources.ApplyResources(this.mEdgeTrackBar, "mEdgeTrackBar");
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.mEdgeTrackBar.Appearance = appearance3;
            this.mEdgeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.mEdgeTrackBar.BackColorInternal = System.Drawing.Color.Transparent;
            this.mEdgeTrackBar.MaxValue = 100;
            this.mEdgeTrackBar.MidpointSettings.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.mEdgeTrackBar.Name = "mEdgeTrackBar";
            this.mEdgeTrackBar.TickmarkSettingsMinor.Frequency = 10;
            this.mEdgeTrackBar.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.mEdgeTrackBar.TrackClickAction = Infragistics.Win.UltraWinEditors.TrackClickAction.LargeChange;
            this.mEdgeTrackBar.Value = 100;
            this.mEdgeTrackBar.ValueObject = 100;
            this.mEdgeTrackBar.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2007;
            this.mEdgeTrackBar.ValueChanged += new System.EventHandler(this.EdgeTrackBar_ValueChanged);
            // 
            // mFaceTrackBar
            // 
            resources.ApplyResources(this.mFaceTrackBar, "mFaceTrackBar");
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.mFaceTrackBar.Appearance = appearance4;
            this.mFaceTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.mFaceTrackBar.BackColorInternal = System.Drawing.Color.Transparent;
            this.mFaceTrackBar.MaxValue = 100;
            this.mFaceTrackBar.MidpointSettings.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.mFaceTrackBar.Name = "mFaceTrackBar";
            this.mFaceTrackBar.TickmarkSettingsMinor.Frequency = 10;
            this.mFaceTrackBar.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.mFaceTrackBar.TrackClickAction = Infragistics.Win.UltraWinEditors.TrackClickAction.LargeChange;
            this.mFaceTrackBar.Value = 100;
            this.mFaceTrackBar.ValueObject = 100;
            this.mFaceTrackBar.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2007;
            this.mFaceTrackBar.ValueChanged += new System.EventHandler(this.FaceTrackBar_ValueChanged);
            // 
            // mColourDropDownButton
            // 
            resources.ApplyResources(this.mColourDropDownButton, "mColourDropDownButton");
            this.mColourDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mColourDropDownButton.Name = "mColourDropDownButton";
            this.mColourDropDownButton.PopupItemKey = "ColorPicker";
            this.mColourDropDownButton.PopupItemProvider = this.mToolbarsManager;
            this.mColourDropDownButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.mColourDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // mToolbarsManager
            // 
            this.mToolbarsManager.DesignerFlags = 1;
            this.mToolbarsManager.DockWithinContainer = this;
            this.mToolbarsManager.DockWithinContainerBaseType = typeof(TALLENEX.Shared.Controls.Forms.BaseForm);
            this.mToolbarsManager.OptionSets.Add(optionSet1);
            this.mToolbarsManager.ShowFullMenusDelay = 500;
            this.mToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            popupColorPickerTool1.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            resources.ApplyResources(popupColorPickerTool1.SharedPropsInternal, "popupColorPickerTool1.SharedPropsInternal");
            popupColorPickerTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool5,
            stateButtonTool6,
            stateButtonTool7,
            stateButtonTool8});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            stateButtonTool1.OptionSetKey = "Visibility";
            resources.ApplyResources(stateButtonTool1.SharedPropsInternal, "stateButtonTool1.SharedPropsInternal");
            stateButtonTool1.ForceApplyResources = "SharedPropsInternal";
            stateButtonTool2.OptionSetKey = "Visibility";
            resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            stateButtonTool2.ForceApplyResources = "SharedPropsInternal";
            stateButtonTool3.OptionSetKey = "Visibility";
            resources.ApplyResources(stateButtonTool3.SharedPropsInternal, "stateButtonTool3.SharedPropsInternal");
            stateButtonTool3.ForceApplyResources = "SharedPropsInternal";
            stateButtonTool4.OptionSetKey = "Visibility";
            resources.ApplyResources(stateButtonTool4.SharedPropsInternal, "stateButtonTool4.SharedPropsInternal");
            stateButtonTool4.ForceApplyResources = "SharedPropsInternal";
            this.mToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupColorPickerTool1,
            popupMenuTool1,
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4});
            this.mToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarsManager_ToolClick);
            // 
            // mVisibiltyDropDownButton
            // 
            this.mVisibiltyDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.mVisibiltyDropDownButton, "mVisibiltyDropDownButton");
            this.mVisibiltyDropDownButton.Name = "mVisibiltyDropDownButton";
            this.mVisibiltyDropDownButton.PopupItemKey = "PopupMenu";
            this.mVisibiltyDropDownButton.PopupItemProvider = this.mToolbarsManager;
            this.mVisibiltyDropDownButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.mVisibiltyDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // mEntityTypeComboEditor
            // 
            resources.ApplyResources(this.mEntityTypeComboEditor, "mEntityTypeComboEditor");
            this.mEntityTypeComboEditor.BindingColumnName = null;
            this.mEntityTypeComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mEntityTypeComboEditor.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.mEntityTypeComboEditor.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.mEntityTypeComboEditor.CheckedListSettings.ItemCheckArea = Infragistics.Win.ItemCheckArea.Item;
            this.mEntityTypeComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mEntityTypeComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem14.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem14.DataValue = "All";
            resources.ApplyResources(valueListItem14, "valueListItem14");
            valueListItem14.ForceApplyResources = "";
            valueListItem15.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem15.DataValue = "Member";
            resources.ApplyResources(valueListItem15, "valueListItem15");
            valueListItem15.ForceApplyResources = "";
            valueListItem16.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem16.DataValue = "Plate";
            resources.ApplyResources(valueListItem16, "valueListItem16");
            valueListItem16.ForceApplyResources = "";
            valueListItem17.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem17.DataValue = "Cleat";
            resources.ApplyResources(valueListItem17, "valueListItem17");
            valueListItem17.ForceApplyResources = "";
            valueListItem18.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem18.DataValue = "Bolt";
            resources.ApplyResources(valueListItem18, "valueListItem18");
            valueListItem18.ForceApplyResources = "";
            valueListItem19.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem19.DataValue = "Weld";
            resources.ApplyResources(valueListItem19, "valueListItem19");
            valueListItem19.ForceApplyResources = "";
            valueListItem20.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem20.DataValue = "Dummy Member";
            resources.ApplyResources(valueListItem20, "valueListItem20");
            valueListItem20.ForceApplyResources = "";
            valueListItem21.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem21.DataValue = "Dummy Fitting";
            resources.ApplyResources(valueListItem21, "valueListItem21");
            valueListItem21.ForceApplyResources = "";
            valueListItem22.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem22.DataValue = "Other";
            resources.ApplyResources(valueListItem22, "valueListItem22");
            valueListItem22.ForceApplyResources = "";
            this.mEntityTypeComboEditor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem14,
            valueListItem15,
            valueListItem16,
            valueListItem17,
            valueListItem18,
            valueListItem19,
            valueListItem20,
            valueListItem21,
            valueListItem22});
            this.mEntityTypeComboEditor.MaxDropDownItems = 10;
            this.mEntityTypeComboEditor.Name = "mEntityTypeComboEditor";
            this.mEntityTypeComboEditor.ValueChanged += new System.EventHandler(this.EntityTypeComboEditor_ValueChanged);
            // 
            // mEntityTypeLabel
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.mEntityTypeLabel.Appearance = appearance5;
            resources.ApplyResources(this.mEntityTypeLabel, "mEntityTypeLabel");
            this.mEntityTypeLabel.Name = "mEntityTypeLabel";
            // 
            // _BaseForm_Toolbars_Dock_Area_Left
            // 
            this._BaseForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseForm_Toolbars_Dock_Area_Left, "_BaseForm_Toolbars_Dock_Area_Left");
            this._BaseForm_Toolbars_Dock_Area_Left.Name = "_BaseForm_Toolbars_Dock_Area_Left";
            this._BaseForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseForm_Toolbars_Dock_Area_Right
            // 
            this._BaseForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseForm_Toolbars_Dock_Area_Right, "_BaseForm_Toolbars_Dock_Area_Right");
            this._BaseForm_Toolbars_Dock_Area_Right.Name = "_BaseForm_Toolbars_Dock_Area_Right";
            this._BaseForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseForm_Toolbars_Dock_Area_Top
            // 
            this._BaseForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseForm_Toolbars_Dock_Area_Top, "_BaseForm_Toolbars_Dock_Area_Top");
            this._BaseForm_Toolbars_Dock_Area_Top.Name = "_BaseForm_Toolbars_Dock_Area_Top";
            this._BaseForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseForm_Toolbars_Dock_Area_Bottom
            // 
            this._BaseForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseForm_Toolbars_Dock_Area_Bottom, "_BaseForm_Toolbars_Dock_Area_Bottom");
            this._BaseForm_Toolbars_Dock_Area_Bottom.Name = "_BaseForm_Toolbars_Dock_Area_Bottom";
            this._BaseForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mToolbarsManager;
            // 
            // mVisibilityImageList
            // 
            this.mVisibilityImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mVisibilityImageList.ImageStream")));
            this.mVisibilityImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mVisibilityImageList.Images.SetKeyName(0, "EDGES16.png");
            this.mVisibilityImageList.Images.SetKeyName(1, "EDGESANDFACES16.png");
            this.mVisibilityImageList.Images.SetKeyName(2, "FACES16.png");
            // 
            // AttributeDisplayForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mSettingsGroupBox);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mAttributeGroupBox);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Top);
            this.Name = "AttributeDisplayForm";
            this.ShowInTaskbar = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeGroupBox)).EndInit();
            this.mAttributeGroupBox.ResumeLayout(false);
            this.mAttributeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSettingsGroupBox)).EndInit();
            this.mSettingsGroupBox.ResumeLayout(false);
            this.mSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTransparencyGroupBox)).EndInit();
            this.mTransparencyGroupBox.ResumeLayout(false);
            this.mTransparencyGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mEdgeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFaceTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEntityTypeComboEditor)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
