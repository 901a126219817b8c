/*
 * Base class for the StruWalker tool controls. On load it finds the main StruWalker form and keeps
 * its StruWalkerControl. Subclasses get helpers that read models, entities, assemblies and
 * attribute definitions from the document that control holds. The form is looked up on each helper
 * call through StruWalkerForm, which throws when no suitable owner is found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Metadata;
using System.Windows.Forms;
using System.Xml.Serialization;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;

using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Base class for the tool controls on the left
    /// </summary>
    public class BaseToolControl : BaseControl
    {
        /// <summary>
        /// Set in OnLoad outside the designer. It stays null before load and in design mode.
        /// </summary>
        protected StruWalkerControl mStruWalkerControl;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Construct a new instance of this object
        /// </summary>
        public BaseToolControl()
        {
            // This call is required by the designer.
            InitializeComponent();
        }

        protected StruWalkerControl StruWalkerControl
        {
            get { return mStruWalkerControl; }
        }

        /// <summary>
        /// Find our parent form housing the StruWalker control
        /// </summary>
        protected IStruWalkerFormInterface StruWalkerForm
        {
            // Looks for the host form in this order: the parent form, that form's owner, then the
            // owner of an UltraWinDock floating window container. It throws when none of them
            // implements the interface.
            get
            {
                IStruWalkerFormInterface form = ParentForm as IStruWalkerFormInterface;
                if (form != null)
                {
                    return form;
                }
                form = ParentForm.Owner as IStruWalkerFormInterface;
                if (form != null)
                {
                    return form;
                }
                FloatingWindowContainer floatingWindow = ParentForm as FloatingWindowContainer;
                if (floatingWindow != null)
                {
                    form = floatingWindow.Owner as IStruWalkerFormInterface;
                    if (form != null)
                    {
                        return form;
                    }
                }
                throw new Exception("Cannot find the main StruWalker form, where has it gone?");
            }
        }

        /// <summary>
        /// Set the mStruWalkerControl reference to our parent's StruWalkerControl
        /// </summary>
        /// <param name="e">Unused event args</param>
        protected override void OnLoad(EventArgs e)
        {
            // Disregard the OnLoad call within the Visual Studio Designer
            if (!DesignMode) mStruWalkerControl = StruWalkerForm.StruWalkerControl;

            // Called after the field is set, so work run from the base load step sees the
            // StruWalker control.
            base.OnLoad(e);
        }

        protected StruWalkerModel GetSelectedModel()
        {
            return StruWalkerForm.GetSelectedModel();
        }

        /// <summary>
        /// This helper and the ones below resolve the form again on each call instead of using the
        /// cached field. The SelectMany results are lazy and read the document's models when they
        /// are enumerated.
        /// </summary>
        protected IEnumerable<StruWalkerModel> GetAllModels()
        {
            return StruWalkerForm.StruWalkerControl.StruWalkerDocument.Models.AsEnumerable();
        }

        protected IEnumerable<Entity> GetAllEntities()
        {
            return StruWalkerForm.StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities);
        }

        protected IEnumerable<Assembly> GetAllAssemblies()
        {
            return StruWalkerForm.StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Assemblies);
        }

        protected IEnumerable<AttributeDefinition> GetAllAttributes()
        {
            return StruWalkerForm.StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.AttributeDefinitions);
        }

        protected IEnumerable<AttributeDefinition> GetAllUniqueAttributes()
        {
            // Distinct with AttributeEqualityComparer keeps the first definition of each equal
            // group, in model order, across all models.
            return
                StruWalkerForm.StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.AttributeDefinitions)
                    .Distinct(new AttributeEqualityComparer());
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseToolControl));
            this.SuspendLayout();
            // 
            // BaseToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseToolControl";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
