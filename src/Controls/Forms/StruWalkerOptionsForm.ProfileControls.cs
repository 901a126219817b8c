/*
 * Sets up the profile-related layout of the options form: grid styling, naming and numbering combo
 * rows, and three grids on one tab page, each bound to an in-form data source.
 */
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinListView;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
	public partial class StruWalkerOptionsForm : TALLENEX.Shared.Controls.Forms.BaseFormLite
	{
		/// <summary>
		/// The grid band columns are matched by key to the data source columns. The eight
		/// "Attached" columns hold bool values, and the attachments grid gets its cell values
		/// through the CellDataRequested handler.
		/// </summary>
		private void InitializeComponentPart6()
		{
			Infragistics.Win.Appearance appearance155 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance156 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance157 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance158 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance159 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance160 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance161 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance162 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance163 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook23 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance164 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance165 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance166 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance167 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn87 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Profile Name");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn88 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Side");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn89 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Position Along");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn90 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Position in Depth");
			Infragistics.Win.Appearance appearance168 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance169 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance170 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance171 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance172 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand49 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn679 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Profile", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn680 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Setting");
			Infragistics.Win.Appearance appearance173 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance174 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance175 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance176 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance177 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance178 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance179 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance180 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance181 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance182 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance183 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance184 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance185 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook24 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance186 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance187 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance188 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance189 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn91 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Profile");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn92 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Setting");
			Infragistics.Win.Appearance appearance190 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand50 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn681 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Generate Marks On");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn682 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached I", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn683 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached U");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn684 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached L");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn685 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached M");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn686 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached RO");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn687 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached B");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn688 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached C");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn689 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attached T");
			Infragistics.Win.Appearance appearance191 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance192 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance193 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance194 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance195 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance196 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance197 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance198 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance199 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance200 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance201 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance202 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance203 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook25 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance204 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance205 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance206 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance207 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn93 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Generate Marks On");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn94 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached I");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn95 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached U");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn96 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached L");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn97 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached M");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn98 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached RO");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn99 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached B");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn100 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached C");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn101 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Attached T");
			Infragistics.Win.Appearance appearance208 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand51 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn690 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Profile");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn691 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Setting");
			//
			// acUltraGrid1
			//
			appearance155.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance155.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance155.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance155.FontData.Name = "Segoe UI";
			appearance155.FontData.SizeInPoints = 8.25F;
			appearance155.ForeColor = System.Drawing.Color.Black;
			this.acUltraGrid1.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance155;
			appearance156.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance156.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance156.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.acUltraGrid1.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance156;
			this.acUltraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			this.acUltraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance157.BackColor = System.Drawing.SystemColors.Window;
			this.acUltraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance157;
			appearance158.BorderColor = System.Drawing.Color.Silver;
			appearance158.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.acUltraGrid1.DisplayLayout.Override.CellAppearance = appearance158;
			this.acUltraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.acUltraGrid1.DisplayLayout.Override.CellPadding = 0;
			appearance159.BackColor = System.Drawing.SystemColors.Control;
			appearance159.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance159.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance159.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance159.BorderColor = System.Drawing.SystemColors.Window;
			this.acUltraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance159;
			appearance160.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance160.FontData.Name = "Segoe UI";
			appearance160.FontData.SizeInPoints = 8.25F;
			appearance160.ForeColor = System.Drawing.Color.Black;
			this.acUltraGrid1.DisplayLayout.Override.HeaderAppearance = appearance160;
			this.acUltraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.acUltraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.acUltraGrid1.DisplayLayout.Override.HotTrackHeaderAppearance = appearance155;
			this.acUltraGrid1.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance156;
			appearance161.BackColor = System.Drawing.SystemColors.Window;
			appearance161.BorderColor = System.Drawing.Color.Silver;
			this.acUltraGrid1.DisplayLayout.Override.RowAppearance = appearance161;
			appearance162.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			this.acUltraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance162;
			this.acUltraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance163.BackColor = System.Drawing.SystemColors.ControlLight;
			this.acUltraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance163;
			appearance164.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance164.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook23.Appearance = appearance164;
			appearance165.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance165.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance165.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
			scrollBarLook23.ButtonAppearance = appearance165;
			appearance166.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance166.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance166.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook23.ThumbAppearance = appearance166;
			appearance167.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			appearance167.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			scrollBarLook23.TrackAppearance = appearance167;
			scrollBarLook23.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			this.acUltraGrid1.DisplayLayout.ScrollBarLook = scrollBarLook23;
			this.acUltraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.acUltraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.acUltraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.acUltraGrid1.EnableEventHandlers = true;
			this.acUltraGrid1.ExcludeColumns = null;
			this.acUltraGrid1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.acUltraGrid1.GridAutoResize = false;
			this.acUltraGrid1.GridTranslate = true;
			this.acUltraGrid1.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Standard;
			this.acUltraGrid1.Location = new System.Drawing.Point(7, 22);
			this.acUltraGrid1.Name = "acUltraGrid1";
			this.acUltraGrid1.Size = new System.Drawing.Size(789, 232);
			this.acUltraGrid1.TabIndex = 0;
			this.acUltraGrid1.Text = "acUltraGrid1";
			//
			// mStampingOptionsDataSource.Band
			//
			ultraDataColumn87.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
			this.mStampingOptionsDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn87,
            ultraDataColumn88,
            ultraDataColumn89,
            ultraDataColumn90});
			//
			// NamingAndNumbering
			//
			this.NamingAndNumbering.Controls.Add(this.mNumbersOnSecondaryPartsComboEditor);
			this.NamingAndNumbering.Controls.Add(this.mNumbersOnSecondaryParts);
			this.NamingAndNumbering.Controls.Add(this.mNumbersOnMainPartComboEditor);
			this.NamingAndNumbering.Controls.Add(this.mNumbersOnMainPart);
			this.NamingAndNumbering.Controls.Add(this.mNumbersComboEditor);
			this.NamingAndNumbering.Controls.Add(this.mNumbersLabel);
			this.NamingAndNumbering.Controls.Add(this.mMarkingAndMergingPartsComboEditor);
			this.NamingAndNumbering.Controls.Add(this.mPartsToMarkLabel);
			this.NamingAndNumbering.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NamingAndNumbering.Location = new System.Drawing.Point(4, 4);
			this.NamingAndNumbering.Name = "NamingAndNumbering";
			this.NamingAndNumbering.Size = new System.Drawing.Size(809, 161);
			this.NamingAndNumbering.TabIndex = 0;
			this.NamingAndNumbering.Text = "NamingAndNumbering";
			this.NamingAndNumbering.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			//
			// mNumbersOnSecondaryPartsComboEditor
			//
			this.mNumbersOnSecondaryPartsComboEditor.BindingColumnName = null;
			this.mNumbersOnSecondaryPartsComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.mNumbersOnSecondaryPartsComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.mNumbersOnSecondaryPartsComboEditor.Location = new System.Drawing.Point(251, 121);
			this.mNumbersOnSecondaryPartsComboEditor.Name = "mNumbersOnSecondaryPartsComboEditor";
			this.mNumbersOnSecondaryPartsComboEditor.Size = new System.Drawing.Size(301, 20);
			this.mNumbersOnSecondaryPartsComboEditor.TabIndex = 7;
			//
			// mNumbersOnSecondaryParts
			//
			appearance168.BackColor = System.Drawing.Color.Transparent;
			this.mNumbersOnSecondaryParts.Appearance = appearance168;
			this.mNumbersOnSecondaryParts.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mNumbersOnSecondaryParts.Location = new System.Drawing.Point(7, 121);
			this.mNumbersOnSecondaryParts.Name = "mNumbersOnSecondaryParts";
			this.mNumbersOnSecondaryParts.Size = new System.Drawing.Size(208, 23);
			this.mNumbersOnSecondaryParts.TabIndex = 6;
			this.mNumbersOnSecondaryParts.Text = "NumbersOnSecondaryParts";
			//
			// mNumbersOnMainPartComboEditor
			//
			this.mNumbersOnMainPartComboEditor.BindingColumnName = null;
			this.mNumbersOnMainPartComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.mNumbersOnMainPartComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.mNumbersOnMainPartComboEditor.Location = new System.Drawing.Point(251, 91);
			this.mNumbersOnMainPartComboEditor.Name = "mNumbersOnMainPartComboEditor";
			this.mNumbersOnMainPartComboEditor.Size = new System.Drawing.Size(301, 20);
			this.mNumbersOnMainPartComboEditor.TabIndex = 5;
			//
			// mNumbersOnMainPart
			//
			appearance169.BackColor = System.Drawing.Color.Transparent;
			this.mNumbersOnMainPart.Appearance = appearance169;
			this.mNumbersOnMainPart.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mNumbersOnMainPart.Location = new System.Drawing.Point(7, 91);
			this.mNumbersOnMainPart.Name = "mNumbersOnMainPart";
			this.mNumbersOnMainPart.Size = new System.Drawing.Size(197, 23);
			this.mNumbersOnMainPart.TabIndex = 4;
			this.mNumbersOnMainPart.Text = "NumbersOnMainPart";
			//
			// mNumbersComboEditor
			//
			this.mNumbersComboEditor.BindingColumnName = null;
			this.mNumbersComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.mNumbersComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.mNumbersComboEditor.Location = new System.Drawing.Point(251, 62);
			this.mNumbersComboEditor.Name = "mNumbersComboEditor";
			this.mNumbersComboEditor.Size = new System.Drawing.Size(301, 20);
			this.mNumbersComboEditor.TabIndex = 3;
			//
			// mNumbersLabel
			//
			appearance170.BackColor = System.Drawing.Color.Transparent;
			this.mNumbersLabel.Appearance = appearance170;
			this.mNumbersLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mNumbersLabel.Location = new System.Drawing.Point(7, 62);
			this.mNumbersLabel.Name = "mNumbersLabel";
			this.mNumbersLabel.Size = new System.Drawing.Size(100, 23);
			this.mNumbersLabel.TabIndex = 2;
			this.mNumbersLabel.Text = "Numbers";
			//
			// mMarkingAndMergingPartsComboEditor
			//
			this.mMarkingAndMergingPartsComboEditor.BindingColumnName = null;
			this.mMarkingAndMergingPartsComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.mMarkingAndMergingPartsComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.mMarkingAndMergingPartsComboEditor.Location = new System.Drawing.Point(251, 32);
			this.mMarkingAndMergingPartsComboEditor.Name = "mMarkingAndMergingPartsComboEditor";
			this.mMarkingAndMergingPartsComboEditor.Size = new System.Drawing.Size(301, 20);
			this.mMarkingAndMergingPartsComboEditor.TabIndex = 1;
			//
			// mPartsToMarkLabel
			//
			appearance171.BackColor = System.Drawing.Color.Transparent;
			this.mPartsToMarkLabel.Appearance = appearance171;
			this.mPartsToMarkLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mPartsToMarkLabel.Location = new System.Drawing.Point(7, 32);
			this.mPartsToMarkLabel.Name = "mPartsToMarkLabel";
			this.mPartsToMarkLabel.Size = new System.Drawing.Size(197, 23);
			this.mPartsToMarkLabel.TabIndex = 0;
			this.mPartsToMarkLabel.Text = "PartsToMark";
			//
			// ultraTabPageControl10
			//
			this.ultraTabPageControl10.Controls.Add(this.mProfilesWithHolesGroupBox);
			this.ultraTabPageControl10.Controls.Add(this.mProfileTypeSelectionGroupBox);
			this.ultraTabPageControl10.Controls.Add(this.mProfilesWithoutHolesGroupBox);
			this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl10.Name = "ultraTabPageControl10";
			this.ultraTabPageControl10.Size = new System.Drawing.Size(853, 501);
			//
			// mProfilesWithHolesGroupBox
			//
			this.mProfilesWithHolesGroupBox.Controls.Add(this.mProfileWithHolesDataGrid);
			this.mProfilesWithHolesGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mProfilesWithHolesGroupBox.Location = new System.Drawing.Point(242, 256);
			this.mProfilesWithHolesGroupBox.Name = "mProfilesWithHolesGroupBox";
			this.mProfilesWithHolesGroupBox.Size = new System.Drawing.Size(199, 228);
			this.mProfilesWithHolesGroupBox.TabIndex = 2;
			this.mProfilesWithHolesGroupBox.Text = "ProfilesWithHolesGroupBox";
			this.mProfilesWithHolesGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			//
			// mProfileWithHolesDataGrid
			//
			this.mProfileWithHolesDataGrid.AllowRightClickRowSelection = true;
			this.mProfileWithHolesDataGrid.BindingColumnName = null;
			this.mProfileWithHolesDataGrid.DataSource = this.mProfilesWithHolesDataSource;
			appearance172.BackColor = System.Drawing.Color.White;
			this.mProfileWithHolesDataGrid.DisplayLayout.Appearance = appearance172;
			this.mProfileWithHolesDataGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridColumn679.Header.VisiblePosition = 0;
			ultraGridColumn679.Width = 95;
			ultraGridColumn680.Header.VisiblePosition = 1;
			ultraGridColumn680.Width = 95;
			ultraGridBand49.Columns.AddRange(new object[] {
            ultraGridColumn679,
            ultraGridColumn680});
			this.mProfileWithHolesDataGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand49);
			this.mProfileWithHolesDataGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
			this.mProfileWithHolesDataGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance173.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance173.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance173.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance173.BorderColor = System.Drawing.SystemColors.Window;
			this.mProfileWithHolesDataGrid.DisplayLayout.GroupByBox.Appearance = appearance173;
			appearance174.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mProfileWithHolesDataGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance174;
			this.mProfileWithHolesDataGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
			appearance175.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance175.BackColor2 = System.Drawing.SystemColors.Control;
			appearance175.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance175.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mProfileWithHolesDataGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance175;
			this.mProfileWithHolesDataGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.mProfileWithHolesDataGrid.DisplayLayout.MaxRowScrollRegions = 1;
			appearance176.BackColor = System.Drawing.SystemColors.Window;
			appearance176.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.ActiveCellAppearance = appearance176;
			appearance177.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance177.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance177.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance177.FontData.Name = "Segoe UI";
			appearance177.FontData.SizeInPoints = 8.25F;
			appearance177.ForeColor = System.Drawing.Color.Black;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance177;
			appearance178.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance178.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance178.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance178;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance179.BackColor = System.Drawing.SystemColors.Window;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.CardAreaAppearance = appearance179;
			appearance180.BorderColor = System.Drawing.Color.Silver;
			appearance180.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.CellAppearance = appearance180;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.CellPadding = 0;
			appearance181.BackColor = System.Drawing.SystemColors.Control;
			appearance181.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance181.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance181.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance181.BorderColor = System.Drawing.SystemColors.Window;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.GroupByRowAppearance = appearance181;
			appearance182.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance182.FontData.Name = "Segoe UI";
			appearance182.FontData.SizeInPoints = 8.25F;
			appearance182.ForeColor = System.Drawing.Color.Black;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.HeaderAppearance = appearance182;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance177;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance178;
			appearance183.BackColor = System.Drawing.SystemColors.Window;
			appearance183.BorderColor = System.Drawing.Color.Silver;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.RowAppearance = appearance183;
			appearance184.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.RowSelectorAppearance = appearance184;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance185.BackColor = System.Drawing.SystemColors.ControlLight;
			this.mProfileWithHolesDataGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance185;
			appearance186.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance186.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook24.Appearance = appearance186;
			appearance187.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance187.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance187.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
			scrollBarLook24.ButtonAppearance = appearance187;
			appearance188.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance188.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance188.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook24.ThumbAppearance = appearance188;
			appearance189.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			appearance189.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			scrollBarLook24.TrackAppearance = appearance189;
			scrollBarLook24.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			this.mProfileWithHolesDataGrid.DisplayLayout.ScrollBarLook = scrollBarLook24;
			this.mProfileWithHolesDataGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.mProfileWithHolesDataGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.mProfileWithHolesDataGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.mProfileWithHolesDataGrid.EnableEventHandlers = true;
			this.mProfileWithHolesDataGrid.ExcludeColumns = null;
			this.mProfileWithHolesDataGrid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mProfileWithHolesDataGrid.GridAutoResize = false;
			this.mProfileWithHolesDataGrid.GridTranslate = true;
			this.mProfileWithHolesDataGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Standard;
			this.mProfileWithHolesDataGrid.Location = new System.Drawing.Point(1, 23);
			this.mProfileWithHolesDataGrid.Name = "mProfileWithHolesDataGrid";
			this.mProfileWithHolesDataGrid.Size = new System.Drawing.Size(192, 190);
			this.mProfileWithHolesDataGrid.TabIndex = 0;
			this.mProfileWithHolesDataGrid.Text = "ProfileWithHolesDataGrid";
			//
			// mProfilesWithHolesDataSource.Band
			//
			this.mProfilesWithHolesDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn91,
            ultraDataColumn92});
			//
			// mProfileTypeSelectionGroupBox
			//
			this.mProfileTypeSelectionGroupBox.Controls.Add(this.mProfileAttachmentsDataGrid);
			this.mProfileTypeSelectionGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mProfileTypeSelectionGroupBox.Location = new System.Drawing.Point(3, 0);
			this.mProfileTypeSelectionGroupBox.Name = "mProfileTypeSelectionGroupBox";
			this.mProfileTypeSelectionGroupBox.Size = new System.Drawing.Size(848, 250);
			this.mProfileTypeSelectionGroupBox.TabIndex = 0;
			this.mProfileTypeSelectionGroupBox.Text = "ProfileTypeSelection";
			this.mProfileTypeSelectionGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			//
			// mProfileAttachmentsDataGrid
			//
			this.mProfileAttachmentsDataGrid.AllowRightClickRowSelection = true;
			this.mProfileAttachmentsDataGrid.BindingColumnName = null;
			this.mProfileAttachmentsDataGrid.DataSource = this.mProfileAttachmentsDataSource;
			appearance190.BackColor = System.Drawing.Color.White;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Appearance = appearance190;
			ultraGridColumn681.Header.VisiblePosition = 0;
			ultraGridColumn682.Header.VisiblePosition = 1;
			ultraGridColumn683.Header.VisiblePosition = 2;
			ultraGridColumn684.Header.VisiblePosition = 3;
			ultraGridColumn685.Header.VisiblePosition = 4;
			ultraGridColumn686.Header.VisiblePosition = 5;
			ultraGridColumn687.Header.VisiblePosition = 6;
			ultraGridColumn688.Header.VisiblePosition = 7;
			ultraGridColumn689.Header.VisiblePosition = 8;
			ultraGridBand50.Columns.AddRange(new object[] {
            ultraGridColumn681,
            ultraGridColumn682,
            ultraGridColumn683,
            ultraGridColumn684,
            ultraGridColumn685,
            ultraGridColumn686,
            ultraGridColumn687,
            ultraGridColumn688,
            ultraGridColumn689});
			this.mProfileAttachmentsDataGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand50);
			this.mProfileAttachmentsDataGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
			this.mProfileAttachmentsDataGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance191.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance191.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance191.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance191.BorderColor = System.Drawing.SystemColors.Window;
			this.mProfileAttachmentsDataGrid.DisplayLayout.GroupByBox.Appearance = appearance191;
			appearance192.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mProfileAttachmentsDataGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance192;
			this.mProfileAttachmentsDataGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
			appearance193.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance193.BackColor2 = System.Drawing.SystemColors.Control;
			appearance193.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance193.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mProfileAttachmentsDataGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance193;
			this.mProfileAttachmentsDataGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.mProfileAttachmentsDataGrid.DisplayLayout.MaxRowScrollRegions = 1;
			appearance194.BackColor = System.Drawing.SystemColors.Window;
			appearance194.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.ActiveCellAppearance = appearance194;
			appearance195.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance195.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance195.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance195.FontData.Name = "Segoe UI";
			appearance195.FontData.SizeInPoints = 8.25F;
			appearance195.ForeColor = System.Drawing.Color.Black;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance195;
			appearance196.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance196.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance196.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance196;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance197.BackColor = System.Drawing.SystemColors.Window;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.CardAreaAppearance = appearance197;
			appearance198.BorderColor = System.Drawing.Color.Silver;
			appearance198.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.CellAppearance = appearance198;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.CellPadding = 0;
			appearance199.BackColor = System.Drawing.SystemColors.Control;
			appearance199.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance199.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance199.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance199.BorderColor = System.Drawing.SystemColors.Window;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.GroupByRowAppearance = appearance199;
			appearance200.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance200.FontData.Name = "Segoe UI";
			appearance200.FontData.SizeInPoints = 8.25F;
			appearance200.ForeColor = System.Drawing.Color.Black;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.HeaderAppearance = appearance200;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance195;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance196;
			appearance201.BackColor = System.Drawing.SystemColors.Window;
			appearance201.BorderColor = System.Drawing.Color.Silver;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.RowAppearance = appearance201;
			appearance202.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.RowSelectorAppearance = appearance202;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance203.BackColor = System.Drawing.SystemColors.ControlLight;
			this.mProfileAttachmentsDataGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance203;
			appearance204.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance204.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook25.Appearance = appearance204;
			appearance205.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance205.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance205.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
			scrollBarLook25.ButtonAppearance = appearance205;
			appearance206.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance206.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance206.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook25.ThumbAppearance = appearance206;
			appearance207.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			appearance207.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			scrollBarLook25.TrackAppearance = appearance207;
			scrollBarLook25.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			this.mProfileAttachmentsDataGrid.DisplayLayout.ScrollBarLook = scrollBarLook25;
			this.mProfileAttachmentsDataGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.mProfileAttachmentsDataGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.mProfileAttachmentsDataGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.mProfileAttachmentsDataGrid.EnableEventHandlers = true;
			this.mProfileAttachmentsDataGrid.ExcludeColumns = null;
			this.mProfileAttachmentsDataGrid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mProfileAttachmentsDataGrid.GridAutoResize = false;
			this.mProfileAttachmentsDataGrid.GridTranslate = true;
			this.mProfileAttachmentsDataGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Standard;
			this.mProfileAttachmentsDataGrid.Location = new System.Drawing.Point(7, 23);
			this.mProfileAttachmentsDataGrid.Name = "mProfileAttachmentsDataGrid";
			this.mProfileAttachmentsDataGrid.Size = new System.Drawing.Size(689, 222);
			this.mProfileAttachmentsDataGrid.TabIndex = 0;
			this.mProfileAttachmentsDataGrid.Text = "ProfileAttachmentsDataGrid";
			//
			// mProfileAttachmentsDataSource.Band
			//
			ultraDataColumn94.DataType = typeof(bool);
			ultraDataColumn95.DataType = typeof(bool);
			ultraDataColumn96.DataType = typeof(bool);
			ultraDataColumn97.DataType = typeof(bool);
			ultraDataColumn98.DataType = typeof(bool);
			ultraDataColumn99.DataType = typeof(bool);
			ultraDataColumn100.DataType = typeof(bool);
			ultraDataColumn101.DataType = typeof(bool);
			this.mProfileAttachmentsDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn93,
            ultraDataColumn94,
            ultraDataColumn95,
            ultraDataColumn96,
            ultraDataColumn97,
            ultraDataColumn98,
            ultraDataColumn99,
            ultraDataColumn100,
            ultraDataColumn101});
			this.mProfileAttachmentsDataSource.CellDataRequested += new Infragistics.Win.UltraWinDataSource.CellDataRequestedEventHandler(this.mProfileAttachmentsDataSource_CellDataRequested);
			//
			// mProfilesWithoutHolesGroupBox
			//
			this.mProfilesWithoutHolesGroupBox.Controls.Add(this.mProfilesWithoutHolesDataGrid);
			this.mProfilesWithoutHolesGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mProfilesWithoutHolesGroupBox.Location = new System.Drawing.Point(ImperialCharacterLength, 256);
			this.mProfilesWithoutHolesGroupBox.Name = "mProfilesWithoutHolesGroupBox";
			this.mProfilesWithoutHolesGroupBox.Size = new System.Drawing.Size(205, 228);
			this.mProfilesWithoutHolesGroupBox.TabIndex = 1;
			this.mProfilesWithoutHolesGroupBox.Text = "ProfilesWithoutHoles";
			this.mProfilesWithoutHolesGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			//
			// mProfilesWithoutHolesDataGrid
			//
			this.mProfilesWithoutHolesDataGrid.AllowRightClickRowSelection = true;
			this.mProfilesWithoutHolesDataGrid.BindingColumnName = null;
			this.mProfilesWithoutHolesDataGrid.DataSource = this.mProfilesWithoutHolesDataSource;
			appearance208.BackColor = System.Drawing.Color.White;
			this.mProfilesWithoutHolesDataGrid.DisplayLayout.Appearance = appearance208;
			this.mProfilesWithoutHolesDataGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridColumn690.Header.VisiblePosition = 0;
			ultraGridColumn690.Width = 95;
			ultraGridColumn691.Header.VisiblePosition = 1;
			ultraGridColumn691.Width = 95;
			ultraGridBand51.Columns.AddRange(new object[] {
            ultraGridColumn690,
            ultraGridColumn691});
			this.mProfilesWithoutHolesDataGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand51);
			this.mProfilesWithoutHolesDataGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
			this.mProfilesWithoutHolesDataGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
		}
	}
}
