/*
 * Completes the options dialog's setup: styles the profiles-without-holes grid, sets up the OK and
 * Cancel buttons, adds eleven keyed tabs, sizes the fixed dialog, then ends initialization and
 * resumes layout on its controls.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Geometry;
using TALLENEX.Applications.StruWalker.Controls;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

#endregion Using Directives


namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
	public partial class StruWalkerOptionsForm : TALLENEX.Shared.Controls.Forms.BaseFormLite
	{
		/// <summary>
		/// _resVar9 and _resVar10 each style two grid states, so editing either changes both the
		/// active and the hot-tracked look; the Tabs array sets tab order, so ultraTabPageControl11
		/// shows third.
		/// </summary>
		void InitializeComponentPart7()
		{
			Infragistics.Win.Appearance _resVar5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook _resVar18 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance _resVar19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _resVar22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn _resVar23 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn( "Profile" );
			Infragistics.Win.UltraWinDataSource.UltraDataColumn _resVar24 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn( "Setting" );
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar25 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar26 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar27 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar28 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar29 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar30 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar31 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar32 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar33 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar34 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _resVar35 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(StruWalkerOptionsForm) );
			((Infragistics.Win.AppearanceBase)_resVar5).BackColor = System.Drawing.SystemColors.ActiveBorder;
			((Infragistics.Win.AppearanceBase)_resVar5).BackColor2 = System.Drawing.SystemColors.ControlDark;
			((Infragistics.Win.AppearanceBase)_resVar5).BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			((Infragistics.Win.AppearanceBase)_resVar5).BorderColor = System.Drawing.SystemColors.Window;
			((Infragistics.Win.UltraWinGrid.SpecialBoxBase)((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.GroupByBox)
				.Appearance = _resVar5;
			((Infragistics.Win.AppearanceBase)_resVar6).ForeColor = System.Drawing.SystemColors.GrayText;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.GroupByBox
				.BandLabelAppearance = _resVar6;
			((Infragistics.Win.UltraWinGrid.SpecialBoxBase)((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.GroupByBox)
				.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			((Infragistics.Win.AppearanceBase)_resVar7).BackColor = System.Drawing.SystemColors.ControlLightLight;
			((Infragistics.Win.AppearanceBase)_resVar7).BackColor2 = System.Drawing.SystemColors.Control;
			((Infragistics.Win.AppearanceBase)_resVar7).BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			((Infragistics.Win.AppearanceBase)_resVar7).ForeColor = System.Drawing.SystemColors.GrayText;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.GroupByBox
				.PromptAppearance = _resVar7;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.MaxColScrollRegions = 1;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.MaxRowScrollRegions = 1;
			((Infragistics.Win.AppearanceBase)_resVar8).BackColor = System.Drawing.SystemColors.Window;
			((Infragistics.Win.AppearanceBase)_resVar8).ForeColor = System.Drawing.SystemColors.ControlText;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.ActiveCellAppearance = _resVar8;
			((Infragistics.Win.AppearanceBase)_resVar9).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))) );
			((Infragistics.Win.AppearanceBase)_resVar9).BackColor2 = System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))) );
			((Infragistics.Win.AppearanceBase)_resVar9).BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			((Infragistics.Win.AppearanceBase)_resVar9).FontData.Name = "Segoe UI";
			((Infragistics.Win.AppearanceBase)_resVar9).FontData.SizeInPoints = 8.25F;
			((Infragistics.Win.AppearanceBase)_resVar9).ForeColor = System.Drawing.Color.Black;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.ActiveCellColumnHeaderAppearance = _resVar9;
			((Infragistics.Win.AppearanceBase)_resVar10).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))) );
			((Infragistics.Win.AppearanceBase)_resVar10).BackColor2 = System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))) );
			((Infragistics.Win.AppearanceBase)_resVar10).BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.ActiveCellRowSelectorAppearance = _resVar10;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.BorderStyleCell
				= Infragistics.Win.UIElementBorderStyle.Dotted;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.BorderStyleRow
				= Infragistics.Win.UIElementBorderStyle.Dotted;
			((Infragistics.Win.AppearanceBase)_resVar11).BackColor = System.Drawing.SystemColors.Window;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.CardAreaAppearance = _resVar11;
			((Infragistics.Win.AppearanceBase)_resVar12).BorderColor = System.Drawing.Color.Silver;
			((Infragistics.Win.AppearanceBase)_resVar12).TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.CellAppearance
				= _resVar12;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.CellClickAction
				= Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.CellPadding = 0;
			((Infragistics.Win.AppearanceBase)_resVar13).BackColor = System.Drawing.SystemColors.Control;
			((Infragistics.Win.AppearanceBase)_resVar13).BackColor2 = System.Drawing.SystemColors.ControlDark;
			((Infragistics.Win.AppearanceBase)_resVar13).BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			((Infragistics.Win.AppearanceBase)_resVar13).BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			((Infragistics.Win.AppearanceBase)_resVar13).BorderColor = System.Drawing.SystemColors.Window;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.GroupByRowAppearance = _resVar13;
			((Infragistics.Win.AppearanceBase)_resVar14).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))) );
			((Infragistics.Win.AppearanceBase)_resVar14).FontData.Name = "Segoe UI";
			((Infragistics.Win.AppearanceBase)_resVar14).FontData.SizeInPoints = 8.25F;
			((Infragistics.Win.AppearanceBase)_resVar14).ForeColor = System.Drawing.Color.Black;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.HeaderAppearance
				= _resVar14;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.HeaderClickAction
				= Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.HeaderStyle
				= Infragistics.Win.HeaderStyle.Standard;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.HotTrackHeaderAppearance = _resVar9;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.HotTrackRowSelectorAppearance = _resVar10;
			((Infragistics.Win.AppearanceBase)_resVar15).BackColor = System.Drawing.SystemColors.Window;
			((Infragistics.Win.AppearanceBase)_resVar15).BorderColor = System.Drawing.Color.Silver;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.RowAppearance
				= _resVar15;
			((Infragistics.Win.AppearanceBase)_resVar16).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))) );
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.RowSelectorAppearance = _resVar16;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override.RowSelectors
				= Infragistics.Win.DefaultableBoolean.False;
			((Infragistics.Win.AppearanceBase)_resVar17).BackColor = System.Drawing.SystemColors.ControlLight;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.Override
				.TemplateAddRowAppearance = _resVar17;
			((Infragistics.Win.AppearanceBase)_resVar19).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))) );
			((Infragistics.Win.AppearanceBase)_resVar19).BorderColor = System.Drawing.Color.FromArgb( ((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))) );
			_resVar18.Appearance = ((Infragistics.Win.AppearanceBase)_resVar19);
			((Infragistics.Win.AppearanceBase)_resVar20).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))) );
			((Infragistics.Win.AppearanceBase)_resVar20).BackColor2 = System.Drawing.Color.FromArgb( ((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))) );
			((Infragistics.Win.AppearanceBase)_resVar20).BackColorDisabled = System.Drawing.Color.FromArgb( ((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))) );
			_resVar18.ButtonAppearance = ((Infragistics.Win.AppearanceBase)_resVar20);
			((Infragistics.Win.AppearanceBase)_resVar21).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))) );
			((Infragistics.Win.AppearanceBase)_resVar21).BackColor2 = System.Drawing.Color.FromArgb( ((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))) );
			((Infragistics.Win.AppearanceBase)_resVar21).BorderColor = System.Drawing.Color.FromArgb( ((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))) );
			_resVar18.ThumbAppearance = ((Infragistics.Win.AppearanceBase)_resVar21);
			((Infragistics.Win.AppearanceBase)_resVar22).BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))) );
			((Infragistics.Win.AppearanceBase)_resVar22).BackColor2 = System.Drawing.Color.FromArgb( ((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))) );
			_resVar18.TrackAppearance = ((Infragistics.Win.AppearanceBase)_resVar22);
			_resVar18.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2003;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.ScrollBarLook
				= _resVar18;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.ScrollBounds
				= Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.ScrollStyle
				= Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			((Infragistics.Win.UltraWinGrid.UltraGridBase)mProfilesWithoutHolesDataGrid).DisplayLayout.TabNavigation
				= Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
			this.mProfilesWithoutHolesDataGrid.EnableEventHandlers = true;
			this.mProfilesWithoutHolesDataGrid.ExcludeColumns = null;
			this.mProfilesWithoutHolesDataGrid.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.mProfilesWithoutHolesDataGrid.GridAutoResize = false;
			this.mProfilesWithoutHolesDataGrid.GridTranslate = true;
			this.mProfilesWithoutHolesDataGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Intuitive;
			this.mProfilesWithoutHolesDataGrid.Location = new System.Drawing.Point( 7, 23 );
			this.mProfilesWithoutHolesDataGrid.Name = "mProfilesWithoutHolesDataGrid";
			this.mProfilesWithoutHolesDataGrid.Size = new System.Drawing.Size( 192, 190 );
			this.mProfilesWithoutHolesDataGrid.TabIndex = 0;
			this.mProfilesWithoutHolesDataGrid.Text = "ProfilesWithoutHolesDataGrid";
			mProfilesWithoutHolesDataSource.Band.Columns.AddRange( new object[] {
			_resVar23,
			_resVar24} );
			this.mCancelButton.Anchor
				= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.mCancelButton.Location = new System.Drawing.Point( 784, 535 );
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.Size = new System.Drawing.Size( 75, 23 );
			this.mCancelButton.TabIndex = 0;
			this.mCancelButton.Text = "Cancel";
			this.mCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.mOkButton.Anchor
				= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOkButton.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.mOkButton.Location = new System.Drawing.Point( 703, 535 );
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.Size = new System.Drawing.Size( 75, 23 );
			this.mOkButton.TabIndex = 1;
			this.mOkButton.Text = "OK";
			this.mOkButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.mOkButton.Click += new System.EventHandler( this.OkButton_Click );
			this.mTabControl.Anchor
				= ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
			this.mTabControl.Controls.Add( this.ultraTabSharedControlsPage1 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl1 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl2 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl3 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl4 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl5 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl6 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl7 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl8 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl9 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl10 );
			this.mTabControl.Controls.Add( this.ultraTabPageControl11 );
			this.mTabControl.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.mTabControl.Location = new System.Drawing.Point( 4, 4 );
			this.mTabControl.Name = "mTabControl";
			this.mTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.mTabControl.Size = new System.Drawing.Size( 855, 525 );
			this.mTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.ExcelWorkbook;
			this.mTabControl.TabIndex = 2;
			this.mTabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowTabsTrimWhenAtMinSize;
			_resVar25.Key = UserInterfaceTabKey;
			_resVar25.TabPage = this.ultraTabPageControl1;
			_resVar25.Text = "tab1";
			_resVar26.Key = DefaultModelTabKey;
			_resVar26.TabPage = this.ultraTabPageControl2;
			_resVar26.Text = "tab2";
			_resVar27.Key = ModelOverridesTabKey;
			_resVar27.TabPage = this.ultraTabPageControl11;
			_resVar27.Text = "tab11";
			_resVar28.Key = ClashDefaultsTabKey;
			_resVar28.TabPage = this.ultraTabPageControl3;
			_resVar28.Text = "tab3";
			_resVar29.Key = WeldMarkingTabKey;
			_resVar29.TabPage = this.ultraTabPageControl4;
			_resVar29.Text = "tab4";
			_resVar30.Key = LayoutMarkingTabKey;
			_resVar30.TabPage = this.ultraTabPageControl5;
			_resVar30.Text = "tab5";
			_resVar31.Key = MarkingTolerancesTabKey;
			_resVar31.TabPage = this.ultraTabPageControl6;
			_resVar31.Text = "tab6";
			_resVar32.Key = TailInformationTabKey;
			_resVar32.TabPage = this.ultraTabPageControl7;
			_resVar32.Text = "tab7";
			_resVar33.Key = CamDefaultsTabKey;
			_resVar33.TabPage = this.ultraTabPageControl8;
			_resVar33.Text = "tab8";
			_resVar34.Key = AdditionalLayoutMarkingTabKey;
			_resVar34.TabPage = this.ultraTabPageControl9;
			_resVar34.Text = "tab9";
			_resVar35.Key = "LayoutMarkingProfileMarkingGroup";
			_resVar35.TabPage = this.ultraTabPageControl10;
			_resVar35.Text = "tab10";
			this.mTabControl.Tabs.AddRange( new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			_resVar25,
			_resVar26,
			_resVar27,
			_resVar28,
			_resVar29,
			_resVar30,
			_resVar31,
			_resVar32,
			_resVar33,
			_resVar34,
			_resVar35} );
			this.mTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Excel2003;
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point( -10000, -10000 );
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size( 853, 501 );
			mImperialControlContainerEditor.ContainingControl = this;
			mImperialControlContainerEditor.EditingControl = mLengthEditEditor;
			mImperialControlContainerEditor.EditingControlPropertyName = "LengthString";
			mImperialControlContainerEditor.Name = "mImperialControlContainerEditor";
			mImperialControlContainerEditor.RenderingControl = mLengthEditor;
			mImperialControlContainerEditor.RenderingControlPropertyName = "LengthString";
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 863, 562 );
			this.Controls.Add( this.mTabControl );
			this.Controls.Add( this.mOkButton );
			this.Controls.Add( this.mCancelButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.MinimumSize = new System.Drawing.Size( 800, 600 );
			this.Name = "StruWalkerOptionsForm";
			this.Text = "BIMReview Options";
			this.ultraTabPageControl1.ResumeLayout( false );
			this.ultraTabPageControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mFilterModelCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mAnimatedViewsCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLiteModeCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSafeModeCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMiniToolbarCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRenderAPIComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLanguageComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mColourSchemeComboEditor)).EndInit();
			this.ultraTabPageControl2.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mDefaultBackgroundGroupBox)).EndInit();
			this.mDefaultBackgroundGroupBox.ResumeLayout( false );
			this.mDefaultBackgroundGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mBackgroundGradientCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mBottomColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTopColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSolidBackgroundColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDefaultColoursGroupBox)).EndInit();
			this.mDefaultColoursGroupBox.ResumeLayout( false );
			this.mDefaultColoursGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mGroundPlaneColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mAxesColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mEdgeColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mHighlightColorColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayGroupBox)).EndInit();
			this.mDisplayGroupBox.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mDisplayTerrainCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayReflectionsCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayShadowsCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayGroundPlaneCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayPlanesCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayGridCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayAxesCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mImperialSettingsGroupBox)).EndInit();
			this.mImperialSettingsGroupBox.ResumeLayout( false );
			this.mImperialSettingsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mImperialPrecisionComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mUnitsOfMassComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mUnitsComboEditor)).EndInit();
			this.ultraTabPageControl11.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mDisplayOverridesGroupBox)).EndInit();
			this.mDisplayOverridesGroupBox.ResumeLayout( false );
			this.mDisplayOverridesGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayStyleComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRemoveMaterialsCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mResetTransparencyCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludeWeldsCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludeHolesCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludeBoltsCheckBox)).EndInit();
			this.ultraTabPageControl3.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mClashColourSettingsGroupBox)).EndInit();
			this.mClashColourSettingsGroupBox.ResumeLayout( false );
			this.mClashColourSettingsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mClashCriticalColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mClashResolvedColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mClashLoggedColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mClashNoActionColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mClashReviewedColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mClashNotReviewedColourColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mClashSettingsGroupBox)).EndInit();
			this.mClashSettingsGroupBox.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mClashResultsAlwaysOnTopCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayClashResultLabelsCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDisplayClashesCheckBox)).EndInit();
			this.ultraTabPageControl4.ResumeLayout( false );
			this.ultraTabPageControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mRootOpeningInWeldMarkCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mNumberOfDecimalPlacesInWeldMarkNumericEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mWeldScribeMarkBlockComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mWeldTextMarkBlockComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludedWeldsGroupBox)).EndInit();
			this.mExcludedWeldsGroupBox.ResumeLayout( false );
			this.mExcludedWeldsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mIncludeAllWeldSizesCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludeWeldFilterTypeComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludeAllSiteOrShopWeldsComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludedWeldsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExcludeWeldsDataSource)).EndInit();
			this.ultraTabPageControl5.ResumeLayout( false );
			this.ultraTabPageControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mExtendedScribingComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExtendedScribingCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMarksBlindMiddleCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLayoutSIForTextCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMarkUBacksideCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLayoutScribeMarkBlockComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLayoutTextMarkBlockComboEditor)).EndInit();
			this.ultraTabPageControl6.ResumeLayout( false );
			this.ultraTabPageControl6.PerformLayout();
			this.ultraTabPageControl7.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mIndicateAdditionalSidesCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mAddTailInformationCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTailInfoTemplateGroupBox)).EndInit();
			this.mTailInfoTemplateGroupBox.ResumeLayout( false );
			this.mTailInfoTemplateGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTailInformationTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTailInfoTemplateTextBox)).EndInit();
			this.ultraTabPageControl8.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.acUltraGroupBox3)).EndInit();
			this.acUltraGroupBox3.ResumeLayout( false );
			this.acUltraGroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDstvLengthOption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.acUltraGroupBox2)).EndInit();
			this.acUltraGroupBox2.ResumeLayout( false );
			this.acUltraGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mSquareHoleandSlotOriginComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.acUltraGroupBox1)).EndInit();
			this.acUltraGroupBox1.ResumeLayout( false );
			this.acUltraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mMachineMitreMaxCutAngleEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMachineMitreMinCutAngleEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mCutsToScribesGroupBox)).EndInit();
			this.mCutsToScribesGroupBox.ResumeLayout( false );
			this.mCutsToScribesGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDrillHolesAtNotchRoundingRadiusCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mUseDashedScribeLinesCheckBox)).EndInit();
			this.ultraTabPageControl9.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mStampsGroupBox)).EndInit();
			this.mStampsGroupBox.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.acUltraGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mStampingOptionsDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NamingAndNumbering)).EndInit();
			this.NamingAndNumbering.ResumeLayout( false );
			this.NamingAndNumbering.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mNumbersOnSecondaryPartsComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mNumbersOnMainPartComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mNumbersComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMarkingAndMergingPartsComboEditor)).EndInit();
			this.ultraTabPageControl10.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mProfilesWithHolesGroupBox)).EndInit();
			this.mProfilesWithHolesGroupBox.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mProfileWithHolesDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mProfilesWithHolesDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mProfileTypeSelectionGroupBox)).EndInit();
			this.mProfileTypeSelectionGroupBox.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mProfileAttachmentsDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mProfileAttachmentsDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mProfilesWithoutHolesGroupBox)).EndInit();
			this.mProfilesWithoutHolesGroupBox.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.mProfilesWithoutHolesDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mProfilesWithoutHolesDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTabControl)).EndInit();
			this.mTabControl.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(mImperialControlContainerEditor)).EndInit();
			this.ResumeLayout( false );
		}
	}
}
