/*
 * A dialog that copies one attribute under a new name across every model of a StruWalkerDocument.
 * The constructor fills the combo with the document's attribute definitions. On OK it adds a user
 * attribute definition with the chosen attribute's data type to each model. It then copies the
 * source value under the new key for every entity and assembly that has one. The new name goes
 * into the document's InvalidDuplicateAttributeNames so this dialog rejects it next time. Callers
 * read SourceAttribute and DuplicatedAttribute once the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Forms
{
    public partial class DuplicateRenameAttributeForm : BaseFormLite
    {
        #region Private Members
        /// <summary>
        /// The document supplies the attributes and receives the copy; it is dereferenced without a
        /// null check, so it must be set before the combo is filled or OK is pressed.
        /// </summary>
        private Controls.StruWalkerDocument mDocument = null;
        private Infragistics.Win.ValueList mAttributeValueList;
        private Controls.AttributeDefinition mSourceAttribute = null;
        private Controls.AttributeDefinition mDuplicatedAttribute = null;
        #endregion

        #region Public Properties
        public Controls.StruWalkerDocument Document
        {
            get { return mDocument; }
            set { mDocument = value; }
        }

        public Infragistics.Win.ValueList AttributeValueList
        {
            get { return mAttributeValueList; }
            set { mAttributeValueList = value; }
        }

        public Controls.AttributeDefinition SourceAttribute
        {
            get { return mSourceAttribute; }
            set { mSourceAttribute = value; }
        }

        public Controls.AttributeDefinition DuplicatedAttribute
        {
            get { return mDuplicatedAttribute; }
            set { mDuplicatedAttribute = value; }
        }      

        #endregion

        #region Constructors
        public DuplicateRenameAttributeForm(Controls.StruWalkerDocument document)
        {
            InitializeComponent();
            mDocument = document;

            PopulateAttributesValueList();
        }
        #endregion

        #region Public Methods
        public void PopulateAttributesValueList()
        {
            acUltraComboEditor1.ValueList.ValueListItems.Clear();

            // Flattens the definitions of all models and drops duplicates judged by
            // AttributeEqualityComparer, so an attribute defined in three models appears once in
            // the combo.
            var attributes = mDocument.Models.SelectMany(model => model.AttributeDefinitions).
                Distinct(new Controls.AttributeEqualityComparer());

            if (attributes == null) return;

            foreach (var attribute in attributes)
            {
                if (mAttributeValueList == null)
                    mAttributeValueList = new Infragistics.Win.ValueList();

                // The definition itself is stored as the item's data value, which ButtonOK_Click
                // casts back to read the source attribute and its DataType.
                var valListItem = acUltraComboEditor1.ValueList.ValueListItems.Add(attribute, attribute.Name);
                valListItem.Tag = attribute;                    
            }
        }

        public void PopulateCombo()
        {
            acUltraComboEditor1.ValueList.ValueListItems.Clear();
            acUltraComboEditor1.ValueList = this.AttributeValueList;
        }
        #endregion

        #region Event Handlers
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // With no selection or an empty name, the click does nothing and the dialog stays
            // open.
            if (acUltraComboEditor1.SelectedItem != null && acUltraTextBox1.Text != string.Empty)
            {
                if(mDocument.InvalidDuplicateAttributeNames == null)
                    mDocument.InvalidDuplicateAttributeNames = new List<string>();

                // List.Contains compares exact strings, so a name differing only in letter case is
                // accepted.
                if (mDocument.InvalidDuplicateAttributeNames.Contains(acUltraTextBox1.Text))
                {
                    MessageBox.Show("Invalid name. Please try again.");
                    return;
                }

                this.SourceAttribute = (Controls.AttributeDefinition)acUltraComboEditor1.SelectedItem.DataValue;
                Controls.AttributeDefinition newAttr = null;

                foreach (var model in mDocument.Models)
                {
                    // Each model gets its own definition, and newAttr ends up holding the last
                    // model's one. Its key still matches every model's, because each key is built
                    // from the same typed text.
                    newAttr = model.AddUserAttributeDefinition(acUltraTextBox1.Text, ((Controls.AttributeDefinition)acUltraComboEditor1.SelectedItem.DataValue).DataType);
                    newAttr.Key = "EUA" + acUltraTextBox1.Text;
                }

                // newAttr stays null only when the document has no models; then nothing is copied,
                // no name is recorded and the dialog does not return OK.
                if (newAttr != null)
                {
                    foreach (var model in mDocument.Models)
                    {
                        foreach (var entity in model.Entities)
                        {
                            object value = null;
                            // Only entities that report a value for the source attribute get the
                            // new key, so the others are left without it.
                            if (entity.GetAttribute(((Controls.AttributeDefinition)acUltraComboEditor1.SelectedItem.DataValue), ref value))
                                entity.SetAttribute(newAttr.Key, value);
                        }
                    }

                    foreach (var model in mDocument.Models)
                    {
                        foreach (var assembly in model.Assemblies)
                        {
                            object value = null;
                            if (assembly.GetAttribute<object>(((Controls.AttributeDefinition)acUltraComboEditor1.SelectedItem.DataValue), ref value))
                                assembly.SetAttribute<object>(newAttr.Key, value);
                        }
                    }

                    // The name is recorded only after the copy, so a cancelled dialog leaves it
                    // free; setting DialogResult closes the modal dialog with OK.
                    mDocument.InvalidDuplicateAttributeNames.Add(acUltraTextBox1.Text);
                    this.DuplicatedAttribute = newAttr;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }
        #endregion

    }
}
