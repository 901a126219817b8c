namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    partial class StruWalkerOptionsForm
    {
        private void InitializeComponentPart2()
        {
            //
            // mBottomColourColorPicker
            //
            this.mBottomColourColorPicker.Location = new System.Drawing.Point(549, 107);
            this.mBottomColourColorPicker.Name = "mBottomColourColorPicker";
            this.mBottomColourColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mBottomColourColorPicker.TabIndex = 1;
            this.mBottomColourColorPicker.Text = "Control";
            //
            // mTopColourColorPicker
            //
            this.mTopColourColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mTopColourColorPicker.BindingColumnName = "";
            this.mTopColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mTopColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mTopColourColorPicker.Location = new System.Drawing.Point(549, 78);
            this.mTopColourColorPicker.Name = "mTopColourColorPicker";
            this.mTopColourColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mTopColourColorPicker.TabIndex = 1;
            this.mTopColourColorPicker.Text = "Control";
            //
            // mSolidBackgroundColorPicker
            //
            this.mSolidBackgroundColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mSolidBackgroundColorPicker.BindingColumnName = "";
            this.mSolidBackgroundColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mSolidBackgroundColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mSolidBackgroundColorPicker.Location = new System.Drawing.Point(549, 21);
            this.mSolidBackgroundColorPicker.Name = "mSolidBackgroundColorPicker";
            this.mSolidBackgroundColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mSolidBackgroundColorPicker.TabIndex = 1;
            this.mSolidBackgroundColorPicker.Text = "Control";
            //
            // mBottomColourLabel
            //
            this.mBottomColourLabel.Appearance = new Infragistics.Win.Appearance();
            this.mBottomColourLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mBottomColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mBottomColourLabel.Location = new System.Drawing.Point(6, 109);
            this.mBottomColourLabel.Name = "mBottomColourLabel";
            this.mBottomColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mBottomColourLabel.TabIndex = 1;
            this.mBottomColourLabel.Text = "BottomColour";
            //
            // mTopColourLabel
            //
            this.mTopColourLabel.Appearance = new Infragistics.Win.Appearance();
            this.mTopColourLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mTopColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTopColourLabel.Location = new System.Drawing.Point(6, 80);
            this.mTopColourLabel.Name = "mTopColourLabel";
            this.mTopColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mTopColourLabel.TabIndex = 1;
            this.mTopColourLabel.Text = "TopColour";
            //
            // mBackgroundGradientLabel
            //
            this.mBackgroundGradientLabel.Appearance = new Infragistics.Win.Appearance();
            this.mBackgroundGradientLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mBackgroundGradientLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mBackgroundGradientLabel.Location = new System.Drawing.Point(6, 51);
            this.mBackgroundGradientLabel.Name = "mBackgroundGradientLabel";
            this.mBackgroundGradientLabel.Size = new System.Drawing.Size(300, 23);
            this.mBackgroundGradientLabel.TabIndex = 1;
            this.mBackgroundGradientLabel.Text = "BackgroundGradient";
            //
            // mSolidBackgroundLabel
            //
            this.mSolidBackgroundLabel.Appearance = new Infragistics.Win.Appearance();
            this.mSolidBackgroundLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mSolidBackgroundLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSolidBackgroundLabel.Location = new System.Drawing.Point(6, 22);
            this.mSolidBackgroundLabel.Name = "mSolidBackgroundLabel";
            this.mSolidBackgroundLabel.Size = new System.Drawing.Size(300, 23);
            this.mSolidBackgroundLabel.TabIndex = 1;
            this.mSolidBackgroundLabel.Text = "SolidBackground";
            //
            // mDefaultColoursGroupBox
            //
            this.mDefaultColoursGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.mDefaultColoursGroupBox.ContentAreaAppearance = new Infragistics.Win.Appearance();
            this.mDefaultColoursGroupBox.ContentAreaAppearance.BackColor = System.Drawing.Color.Transparent;
            this.mDefaultColoursGroupBox.ContentAreaAppearance.BackColor2 = System.Drawing.Color.Transparent;
            this.mDefaultColoursGroupBox.Controls.Add(this.mGroundPlaneColourColorPicker);
            this.mDefaultColoursGroupBox.Controls.Add(this.mAxesColourColorPicker);
            this.mDefaultColoursGroupBox.Controls.Add(this.mGridColourColorPicker);
            this.mDefaultColoursGroupBox.Controls.Add(this.mEdgeColourColorPicker);
            this.mDefaultColoursGroupBox.Controls.Add(this.mHighlightColorColorPicker);
            this.mDefaultColoursGroupBox.Controls.Add(this.mGroundPlaneColourLabel);
            this.mDefaultColoursGroupBox.Controls.Add(this.mAxesColourLabel);
            this.mDefaultColoursGroupBox.Controls.Add(this.mGridColourLabel);
            this.mDefaultColoursGroupBox.Controls.Add(this.mEdgeColourLabel);
            this.mDefaultColoursGroupBox.Controls.Add(this.mHighlightColorLabel);
            this.mDefaultColoursGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDefaultColoursGroupBox.Location = new System.Drawing.Point(3, 378);
            this.mDefaultColoursGroupBox.Name = "mDefaultColoursGroupBox";
            this.mDefaultColoursGroupBox.Size = new System.Drawing.Size(830, 167);
            this.mDefaultColoursGroupBox.TabIndex = 0;
            this.mDefaultColoursGroupBox.Text = "DefaultColours";
            this.mDefaultColoursGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // mGroundPlaneColourColorPicker
            //
            this.mGroundPlaneColourColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mGroundPlaneColourColorPicker.BindingColumnName = "";
            this.mGroundPlaneColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mGroundPlaneColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mGroundPlaneColourColorPicker.Location = new System.Drawing.Point(549, 137);
            this.mGroundPlaneColourColorPicker.Name = "mGroundPlaneColourColorPicker";
            this.mGroundPlaneColourColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mGroundPlaneColourColorPicker.TabIndex = 1;
            this.mGroundPlaneColourColorPicker.Text = "Control";
            //
            // mAxesColourColorPicker
            //
            this.mAxesColourColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mAxesColourColorPicker.BindingColumnName = "";
            this.mAxesColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mAxesColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mAxesColourColorPicker.Location = new System.Drawing.Point(549, 108);
            this.mAxesColourColorPicker.Name = "mAxesColourColorPicker";
            this.mAxesColourColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mAxesColourColorPicker.TabIndex = 1;
            this.mAxesColourColorPicker.Text = "Control";
            //
            // mGridColourColorPicker
            //
            this.mGridColourColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mGridColourColorPicker.BindingColumnName = "";
            this.mGridColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mGridColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mGridColourColorPicker.Location = new System.Drawing.Point(550, 79);
            this.mGridColourColorPicker.Name = "mGridColourColorPicker";
            this.mGridColourColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mGridColourColorPicker.TabIndex = 1;
            this.mGridColourColorPicker.Text = "Control";
            //
            // mEdgeColourColorPicker
            //
            this.mEdgeColourColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mEdgeColourColorPicker.BindingColumnName = "";
            this.mEdgeColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mEdgeColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mEdgeColourColorPicker.Location = new System.Drawing.Point(550, 50);
            this.mEdgeColourColorPicker.Name = "mEdgeColourColorPicker";
            this.mEdgeColourColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mEdgeColourColorPicker.TabIndex = 1;
            this.mEdgeColourColorPicker.Text = "Control";
            //
            // mHighlightColorColorPicker
            //
            this.mHighlightColorColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mHighlightColorColorPicker.BindingColumnName = "";
            this.mHighlightColorColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mHighlightColorColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mHighlightColorColorPicker.Location = new System.Drawing.Point(550, 21);
            this.mHighlightColorColorPicker.Name = "mHighlightColorColorPicker";
            this.mHighlightColorColorPicker.Size = new System.Drawing.Size(274, 20);
            this.mHighlightColorColorPicker.TabIndex = 1;
            this.mHighlightColorColorPicker.Text = "Control";
            //
            // mGroundPlaneColourLabel
            //
            this.mGroundPlaneColourLabel.Appearance = new Infragistics.Win.Appearance();
            this.mGroundPlaneColourLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mGroundPlaneColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mGroundPlaneColourLabel.Location = new System.Drawing.Point(6, 138);
            this.mGroundPlaneColourLabel.Name = "mGroundPlaneColourLabel";
            this.mGroundPlaneColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mGroundPlaneColourLabel.TabIndex = 0;
            this.mGroundPlaneColourLabel.Text = "GroundPlaneColour";
            //
            // mAxesColourLabel
            //
            this.mAxesColourLabel.Appearance = new Infragistics.Win.Appearance();
            this.mAxesColourLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mAxesColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAxesColourLabel.Location = new System.Drawing.Point(6, 109);
            this.mAxesColourLabel.Name = "mAxesColourLabel";
            this.mAxesColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mAxesColourLabel.TabIndex = 0;
            this.mAxesColourLabel.Text = "AxesColour";
            //
            // mGridColourLabel
            //
            this.mGridColourLabel.Appearance = new Infragistics.Win.Appearance();
            this.mGridColourLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mGridColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mGridColourLabel.Location = new System.Drawing.Point(6, 80);
            this.mGridColourLabel.Name = "mGridColourLabel";
            this.mGridColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mGridColourLabel.TabIndex = 0;
            this.mGridColourLabel.Text = "GridColour";
            //
            // mEdgeColourLabel
            //
            this.mEdgeColourLabel.Appearance = new Infragistics.Win.Appearance();
            this.mEdgeColourLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mEdgeColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mEdgeColourLabel.Location = new System.Drawing.Point(6, 51);
            this.mEdgeColourLabel.Name = "mEdgeColourLabel";
            this.mEdgeColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mEdgeColourLabel.TabIndex = 0;
            this.mEdgeColourLabel.Text = "EdgeColour";
            //
            // mHighlightColorLabel
            //
            this.mHighlightColorLabel.Appearance = new Infragistics.Win.Appearance();
            this.mHighlightColorLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mHighlightColorLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mHighlightColorLabel.Location = new System.Drawing.Point(6, 22);
            this.mHighlightColorLabel.Name = "mHighlightColorLabel";
            this.mHighlightColorLabel.Size = new System.Drawing.Size(300, 23);
            this.mHighlightColorLabel.TabIndex = 0;
            this.mHighlightColorLabel.Text = "HighlightColor";
            //
            // mDisplayGroupBox
            //
            this.mDisplayGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayGroupBox.ContentAreaAppearance = new Infragistics.Win.Appearance();
            this.mDisplayGroupBox.ContentAreaAppearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayGroupBox.ContentAreaAppearance.BackColor2 = System.Drawing.Color.Transparent;
            this.mDisplayGroupBox.Controls.Add(this.mDisplayTerrainCheckBox);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayReflectionsCheckBox);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayShadowsCheckBox);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayGroundPlaneCheckBox);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayPlanesCheckBox);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayGridCheckBox);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayAxesCheckBox);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayTerrainLabel);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayReflectionsLabel);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayShadowsLabel);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayGroundPlaneLabel);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayPlanesLabel);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayGridLabel);
            this.mDisplayGroupBox.Controls.Add(this.mDisplayAxesLabel);
            this.mDisplayGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayGroupBox.Location = new System.Drawing.Point(3, 147);
            this.mDisplayGroupBox.Name = "mDisplayGroupBox";
            this.mDisplayGroupBox.Size = new System.Drawing.Size(830, 225);
            this.mDisplayGroupBox.TabIndex = 0;
            this.mDisplayGroupBox.Text = "Display";
            this.mDisplayGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // mDisplayTerrainCheckBox
            //
            this.mDisplayTerrainCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayTerrainCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayTerrainCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayTerrainCheckBox.BindingColumnName = "";
            this.mDisplayTerrainCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayTerrainCheckBox.Location = new System.Drawing.Point(550, 195);
            this.mDisplayTerrainCheckBox.Name = "mDisplayTerrainCheckBox";
            this.mDisplayTerrainCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mDisplayTerrainCheckBox.TabIndex = 1;
            //
            // mDisplayReflectionsCheckBox
            //
            this.mDisplayReflectionsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayReflectionsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayReflectionsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayReflectionsCheckBox.BindingColumnName = "";
            this.mDisplayReflectionsCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayReflectionsCheckBox.Location = new System.Drawing.Point(550, 166);
            this.mDisplayReflectionsCheckBox.Name = "mDisplayReflectionsCheckBox";
            this.mDisplayReflectionsCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mDisplayReflectionsCheckBox.TabIndex = 1;
            //
            // mDisplayShadowsCheckBox
            //
            this.mDisplayShadowsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayShadowsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayShadowsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayShadowsCheckBox.BindingColumnName = "";
            this.mDisplayShadowsCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayShadowsCheckBox.Location = new System.Drawing.Point(550, 137);
            this.mDisplayShadowsCheckBox.Name = "mDisplayShadowsCheckBox";
            this.mDisplayShadowsCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mDisplayShadowsCheckBox.TabIndex = 1;
            //
            // mDisplayGroundPlaneCheckBox
            //
            this.mDisplayGroundPlaneCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayGroundPlaneCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayGroundPlaneCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayGroundPlaneCheckBox.BindingColumnName = "";
            this.mDisplayGroundPlaneCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayGroundPlaneCheckBox.Location = new System.Drawing.Point(550, 108);
            this.mDisplayGroundPlaneCheckBox.Name = "mDisplayGroundPlaneCheckBox";
            this.mDisplayGroundPlaneCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mDisplayGroundPlaneCheckBox.TabIndex = 1;
            //
            // mDisplayPlanesCheckBox
            //
            this.mDisplayPlanesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayPlanesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayPlanesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayPlanesCheckBox.BindingColumnName = "";
            this.mDisplayPlanesCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayPlanesCheckBox.Location = new System.Drawing.Point(550, 79);
            this.mDisplayPlanesCheckBox.Name = "mDisplayPlanesCheckBox";
            this.mDisplayPlanesCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mDisplayPlanesCheckBox.TabIndex = 1;
            //
            // mDisplayGridCheckBox
            //
            this.mDisplayGridCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayGridCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayGridCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayGridCheckBox.BindingColumnName = "";
            this.mDisplayGridCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayGridCheckBox.Location = new System.Drawing.Point(550, 50);
            this.mDisplayGridCheckBox.Name = "mDisplayGridCheckBox";
            this.mDisplayGridCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mDisplayGridCheckBox.TabIndex = 1;
            //
            // mDisplayAxesCheckBox
            //
            this.mDisplayAxesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayAxesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayAxesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayAxesCheckBox.BindingColumnName = "";
            this.mDisplayAxesCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayAxesCheckBox.Location = new System.Drawing.Point(550, 21);
            this.mDisplayAxesCheckBox.Name = "mDisplayAxesCheckBox";
            this.mDisplayAxesCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mDisplayAxesCheckBox.TabIndex = 1;
            //
            // mDisplayTerrainLabel
            //
            this.mDisplayTerrainLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayTerrainLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayTerrainLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayTerrainLabel.Location = new System.Drawing.Point(6, 196);
            this.mDisplayTerrainLabel.Name = "mDisplayTerrainLabel";
            this.mDisplayTerrainLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayTerrainLabel.TabIndex = 0;
            this.mDisplayTerrainLabel.Text = "DisplayTerrain";
            //
            // mDisplayReflectionsLabel
            //
            this.mDisplayReflectionsLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayReflectionsLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayReflectionsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayReflectionsLabel.Location = new System.Drawing.Point(6, 167);
            this.mDisplayReflectionsLabel.Name = "mDisplayReflectionsLabel";
            this.mDisplayReflectionsLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayReflectionsLabel.TabIndex = 0;
            this.mDisplayReflectionsLabel.Text = "DisplayReflections";
            //
            // mDisplayShadowsLabel
            //
            this.mDisplayShadowsLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayShadowsLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayShadowsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayShadowsLabel.Location = new System.Drawing.Point(6, 138);
            this.mDisplayShadowsLabel.Name = "mDisplayShadowsLabel";
            this.mDisplayShadowsLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayShadowsLabel.TabIndex = 0;
            this.mDisplayShadowsLabel.Text = "DisplayShadows";
            //
            // mDisplayGroundPlaneLabel
            //
            this.mDisplayGroundPlaneLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayGroundPlaneLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayGroundPlaneLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayGroundPlaneLabel.Location = new System.Drawing.Point(6, 109);
            this.mDisplayGroundPlaneLabel.Name = "mDisplayGroundPlaneLabel";
            this.mDisplayGroundPlaneLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayGroundPlaneLabel.TabIndex = 0;
            this.mDisplayGroundPlaneLabel.Text = "DisplayGroundPlane";
            //
            // mDisplayPlanesLabel
            //
            this.mDisplayPlanesLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayPlanesLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayPlanesLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayPlanesLabel.Location = new System.Drawing.Point(6, 80);
            this.mDisplayPlanesLabel.Name = "mDisplayPlanesLabel";
            this.mDisplayPlanesLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayPlanesLabel.TabIndex = 0;
            this.mDisplayPlanesLabel.Text = "DisplayPlanes";
            //
            // mDisplayGridLabel
            //
            this.mDisplayGridLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayGridLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayGridLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayGridLabel.Location = new System.Drawing.Point(6, 51);
            this.mDisplayGridLabel.Name = "mDisplayGridLabel";
            this.mDisplayGridLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayGridLabel.TabIndex = 0;
            this.mDisplayGridLabel.Text = "DisplayGrid";
            //
            // mDisplayAxesLabel
            //
            this.mDisplayAxesLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayAxesLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayAxesLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayAxesLabel.Location = new System.Drawing.Point(6, 22);
            this.mDisplayAxesLabel.Name = "mDisplayAxesLabel";
            this.mDisplayAxesLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayAxesLabel.TabIndex = 0;
            this.mDisplayAxesLabel.Text = "DisplayAxes";
            //
            // mImperialSettingsGroupBox
            //
            this.mImperialSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mImperialSettingsGroupBox.ContentAreaAppearance = new Infragistics.Win.Appearance();
            this.mImperialSettingsGroupBox.ContentAreaAppearance.BackColor = System.Drawing.Color.Transparent;
            this.mImperialSettingsGroupBox.ContentAreaAppearance.BackColor2 = System.Drawing.Color.Transparent;
            this.mImperialSettingsGroupBox.Controls.Add(this.mImperialPrecisionComboEditor);
            this.mImperialSettingsGroupBox.Controls.Add(this.mUnitsOfMassComboEditor);
            this.mImperialSettingsGroupBox.Controls.Add(this.mUnitsComboEditor);
            this.mImperialSettingsGroupBox.Controls.Add(this.mImperialPrecisionLabel);
            this.mImperialSettingsGroupBox.Controls.Add(this.mUnitsOfMassLabel);
            this.mImperialSettingsGroupBox.Controls.Add(this.mUnitsLabel);
            this.mImperialSettingsGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mImperialSettingsGroupBox.Location = new System.Drawing.Point(3, 32);
            this.mImperialSettingsGroupBox.Name = "mImperialSettingsGroupBox";
            this.mImperialSettingsGroupBox.Size = new System.Drawing.Size(830, 109);
            this.mImperialSettingsGroupBox.TabIndex = 0;
            this.mImperialSettingsGroupBox.Text = "ImperialSettings";
            this.mImperialSettingsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // mImperialPrecisionComboEditor
            //
            this.mImperialPrecisionComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mImperialPrecisionComboEditor.BindingColumnName = null;
            this.mImperialPrecisionComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mImperialPrecisionComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mImperialPrecisionComboEditor.Location = new System.Drawing.Point(551, 79);
            this.mImperialPrecisionComboEditor.Name = "mImperialPrecisionComboEditor";
            this.mImperialPrecisionComboEditor.Size = new System.Drawing.Size(273, 20);
            this.mImperialPrecisionComboEditor.TabIndex = 1;
            //
            // mUnitsOfMassComboEditor
            //
            this.mUnitsOfMassComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mUnitsOfMassComboEditor.BindingColumnName = null;
            this.mUnitsOfMassComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mUnitsOfMassComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mUnitsOfMassComboEditor.Location = new System.Drawing.Point(551, 50);
            this.mUnitsOfMassComboEditor.Name = "mUnitsOfMassComboEditor";
            this.mUnitsOfMassComboEditor.Size = new System.Drawing.Size(273, 20);
            this.mUnitsOfMassComboEditor.TabIndex = 1;
            //
            // mUnitsComboEditor
            //
            this.mUnitsComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mUnitsComboEditor.BindingColumnName = null;
            this.mUnitsComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mUnitsComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mUnitsComboEditor.Location = new System.Drawing.Point(551, 21);
            this.mUnitsComboEditor.Name = "mUnitsComboEditor";
            this.mUnitsComboEditor.Size = new System.Drawing.Size(273, 20);
            this.mUnitsComboEditor.TabIndex = 1;
            this.mUnitsComboEditor.ValueChanged += new System.EventHandler(this.UnitsComboEditor_ValueChanged);
            //
            // mImperialPrecisionLabel
            //
            this.mImperialPrecisionLabel.Appearance = new Infragistics.Win.Appearance();
            this.mImperialPrecisionLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mImperialPrecisionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mImperialPrecisionLabel.Location = new System.Drawing.Point(6, 80);
            this.mImperialPrecisionLabel.Name = "mImperialPrecisionLabel";
            this.mImperialPrecisionLabel.Size = new System.Drawing.Size(300, 23);
            this.mImperialPrecisionLabel.TabIndex = 0;
            this.mImperialPrecisionLabel.Text = "ImperialPrecision";
            //
            // mUnitsOfMassLabel
            //
            this.mUnitsOfMassLabel.Appearance = new Infragistics.Win.Appearance();
            this.mUnitsOfMassLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mUnitsOfMassLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUnitsOfMassLabel.Location = new System.Drawing.Point(6, 51);
            this.mUnitsOfMassLabel.Name = "mUnitsOfMassLabel";
            this.mUnitsOfMassLabel.Size = new System.Drawing.Size(300, 23);
            this.mUnitsOfMassLabel.TabIndex = 0;
            this.mUnitsOfMassLabel.Text = "UnitsOfMass";
            //
            // mUnitsLabel
            //
            this.mUnitsLabel.Appearance = new Infragistics.Win.Appearance();
            this.mUnitsLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mUnitsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUnitsLabel.Location = new System.Drawing.Point(6, 22);
            this.mUnitsLabel.Name = "mUnitsLabel";
            this.mUnitsLabel.Size = new System.Drawing.Size(300, 23);
            this.mUnitsLabel.TabIndex = 0;
            this.mUnitsLabel.Text = "Units";
            //
            // ultraTabPageControl11
            //
            this.ultraTabPageControl11.Controls.Add(this.mDisplayOverridesGroupBox);
            this.ultraTabPageControl11.Controls.Add(this.mExcludeWeldsCheckBox);
            this.ultraTabPageControl11.Controls.Add(this.mExcludeHolesCheckBox);
            this.ultraTabPageControl11.Controls.Add(this.mExcludeBoltsCheckBox);
            this.ultraTabPageControl11.Controls.Add(this.mExcludeWeldsLabel);
            this.ultraTabPageControl11.Controls.Add(this.mExcludeHolesLabel);
            this.ultraTabPageControl11.Controls.Add(this.mExcludeBoltsLabel);
            this.ultraTabPageControl11.Controls.Add(this.mTabElevenDescriptionLabel);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(853, 501);
            //
            // mDisplayOverridesGroupBox
            //
            this.mDisplayOverridesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayOverridesGroupBox.ContentAreaAppearance = new Infragistics.Win.Appearance();
            this.mDisplayOverridesGroupBox.ContentAreaAppearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayOverridesGroupBox.ContentAreaAppearance.BackColor2 = System.Drawing.Color.Transparent;
            this.mDisplayOverridesGroupBox.Controls.Add(this.mDisplayStyleComboEditor);
            this.mDisplayOverridesGroupBox.Controls.Add(this.mRemoveMaterialsCheckBox);
            this.mDisplayOverridesGroupBox.Controls.Add(this.mResetTransparencyCheckBox);
            this.mDisplayOverridesGroupBox.Controls.Add(this.mRemoveMaterialsLabel);
            this.mDisplayOverridesGroupBox.Controls.Add(this.mResetTransparencyLabel);
            this.mDisplayOverridesGroupBox.Controls.Add(this.mDisplayStyleLabel);
            this.mDisplayOverridesGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayOverridesGroupBox.Location = new System.Drawing.Point(3, 116);
            this.mDisplayOverridesGroupBox.Name = "mDisplayOverridesGroupBox";
            this.mDisplayOverridesGroupBox.Size = new System.Drawing.Size(847, 109);
            this.mDisplayOverridesGroupBox.TabIndex = 6;
            this.mDisplayOverridesGroupBox.Text = "DisplayOverrides";
            this.mDisplayOverridesGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // mDisplayStyleComboEditor
            //
            this.mDisplayStyleComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayStyleComboEditor.BindingColumnName = null;
            this.mDisplayStyleComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mDisplayStyleComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mDisplayStyleComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.mDisplayStyleComboEditor.Location = new System.Drawing.Point(568, 24);
            this.mDisplayStyleComboEditor.Name = "mDisplayStyleComboEditor";
            this.mDisplayStyleComboEditor.Size = new System.Drawing.Size(273, 20);
            this.mDisplayStyleComboEditor.TabIndex = 2;
            //
            // mRemoveMaterialsCheckBox
            //
            this.mRemoveMaterialsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mRemoveMaterialsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mRemoveMaterialsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mRemoveMaterialsCheckBox.BindingColumnName = "";
            this.mRemoveMaterialsCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRemoveMaterialsCheckBox.Location = new System.Drawing.Point(568, 79);
            this.mRemoveMaterialsCheckBox.Name = "mRemoveMaterialsCheckBox";
            this.mRemoveMaterialsCheckBox.Size = new System.Drawing.Size(273, 20);
            this.mRemoveMaterialsCheckBox.TabIndex = 1;
            //
            // mResetTransparencyCheckBox
            //
            this.mResetTransparencyCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mResetTransparencyCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mResetTransparencyCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mResetTransparencyCheckBox.BindingColumnName = "";
            this.mResetTransparencyCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mResetTransparencyCheckBox.Location = new System.Drawing.Point(568, 50);
            this.mResetTransparencyCheckBox.Name = "mResetTransparencyCheckBox";
            this.mResetTransparencyCheckBox.Size = new System.Drawing.Size(273, 20);
            this.mResetTransparencyCheckBox.TabIndex = 1;
            //
            // mRemoveMaterialsLabel
            //
            this.mRemoveMaterialsLabel.Appearance = new Infragistics.Win.Appearance();
            this.mRemoveMaterialsLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mRemoveMaterialsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRemoveMaterialsLabel.Location = new System.Drawing.Point(6, 80);
            this.mRemoveMaterialsLabel.Name = "mRemoveMaterialsLabel";
            this.mRemoveMaterialsLabel.Size = new System.Drawing.Size(300, 23);
            this.mRemoveMaterialsLabel.TabIndex = 0;
            this.mRemoveMaterialsLabel.Text = "RemoveMaterials";
            //
            // mResetTransparencyLabel
            //
            this.mResetTransparencyLabel.Appearance = new Infragistics.Win.Appearance();
            this.mResetTransparencyLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mResetTransparencyLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mResetTransparencyLabel.Location = new System.Drawing.Point(6, 51);
            this.mResetTransparencyLabel.Name = "mResetTransparencyLabel";
            this.mResetTransparencyLabel.Size = new System.Drawing.Size(300, 23);
            this.mResetTransparencyLabel.TabIndex = 0;
            this.mResetTransparencyLabel.Text = "ResetTransparency";
            //
            // mDisplayStyleLabel
            //
            this.mDisplayStyleLabel.Appearance = new Infragistics.Win.Appearance();
            this.mDisplayStyleLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayStyleLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayStyleLabel.Location = new System.Drawing.Point(6, 22);
            this.mDisplayStyleLabel.Name = "mDisplayStyleLabel";
            this.mDisplayStyleLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayStyleLabel.TabIndex = 0;
            this.mDisplayStyleLabel.Text = "DisplayStyle";
            //
            // mExcludeWeldsCheckBox
            //
            this.mExcludeWeldsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mExcludeWeldsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mExcludeWeldsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mExcludeWeldsCheckBox.BindingColumnName = "";
            this.mExcludeWeldsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Edit;
            this.mExcludeWeldsCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExcludeWeldsCheckBox.Location = new System.Drawing.Point(471, 90);
            this.mExcludeWeldsCheckBox.Name = "mExcludeWeldsCheckBox";
            this.mExcludeWeldsCheckBox.Size = new System.Drawing.Size(379, 20);
            this.mExcludeWeldsCheckBox.TabIndex = 5;
            //
            // mExcludeHolesCheckBox
            //
            this.mExcludeHolesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mExcludeHolesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mExcludeHolesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mExcludeHolesCheckBox.BindingColumnName = "";
            this.mExcludeHolesCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Edit;
            this.mExcludeHolesCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExcludeHolesCheckBox.Location = new System.Drawing.Point(471, 61);
            this.mExcludeHolesCheckBox.Name = "mExcludeHolesCheckBox";
            this.mExcludeHolesCheckBox.Size = new System.Drawing.Size(379, 20);
            this.mExcludeHolesCheckBox.TabIndex = 5;
            //
            // mExcludeBoltsCheckBox
            //
            this.mExcludeBoltsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mExcludeBoltsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mExcludeBoltsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mExcludeBoltsCheckBox.BindingColumnName = "";
            this.mExcludeBoltsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Edit;
            this.mExcludeBoltsCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
