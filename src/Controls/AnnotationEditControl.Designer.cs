namespace TALLENEX.Applications.StruWalker.Controls
{
    partial class AnnotationEditControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mCategoryComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mAnnotateTextBox = new TALLENEX.Shared.Controls.ACUltraTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mCategoryComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAnnotateTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mCategoryComboEditor
            // 
            this.mCategoryComboEditor.BindingColumnName = null;
            this.mCategoryComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mCategoryComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mCategoryComboEditor.Location = new System.Drawing.Point(0, 0);
            this.mCategoryComboEditor.Name = "mCategoryComboEditor";
            this.mCategoryComboEditor.Size = new System.Drawing.Size(144, 17);
            this.mCategoryComboEditor.TabIndex = 0;
            this.mCategoryComboEditor.Text = "Category";
            this.mCategoryComboEditor.TextChanged += new System.EventHandler(this.CategoryComboEditor_TextChanged);
            this.mCategoryComboEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CategoryComboEditor_KeyDown);
            // 
            // mAnnotateTextBox
            // 
            this.mAnnotateTextBox.BindingColumnName = "";
            this.mAnnotateTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mAnnotateTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mAnnotateTextBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAnnotateTextBox.Location = new System.Drawing.Point(0, 23);
            this.mAnnotateTextBox.Multiline = true;
            this.mAnnotateTextBox.Name = "mAnnotateTextBox";
            this.mAnnotateTextBox.Size = new System.Drawing.Size(144, 20);
            this.mAnnotateTextBox.TabIndex = 1;
            this.mAnnotateTextBox.TextChanged += new System.EventHandler(this.AnnotateTextBox_TextChanged);
            this.mAnnotateTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnnotateTextBox_KeyDown);
            // 
            // AnnotationEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mAnnotateTextBox);
            this.Controls.Add(this.mCategoryComboEditor);
            this.Name = "AnnotationEditControl";
            this.Size = new System.Drawing.Size(149, 50);
            ((System.ComponentModel.ISupportInitialize)(this.mCategoryComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAnnotateTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TALLENEX.Shared.Controls.ACUltraComboEditor mCategoryComboEditor;
        private TALLENEX.Shared.Controls.ACUltraTextBox mAnnotateTextBox;
    }
}
