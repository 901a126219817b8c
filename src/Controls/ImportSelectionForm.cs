/*
 * A modal dialog where the user chooses which kinds of model content to include, the colours to
 * apply to them, and a .bswx output path, all gathered into an ImportSelectionResult. The
 * constructor builds the controls, fills the result with defaults, and copies the colours into the
 * drop-down buttons through SetDefaultColours. Each colour button keeps its current Color in its
 * Tag and shows it as a 16x16 swatch. One shared popup colour picker edits whichever button is
 * open, tracked in mActiveButton between DroppingDown and ClosedUp. On OK, the check boxes and Tag
 * colours are copied into the result, and the dialog closes only if the path passes PathValidator.
 */
using TALLENEX.Applications.StruWalker.Core;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class ImportSelectionForm : BaseForm
    {
        ACUltraCheckBox mMembersCheckBox;
        ACUltraCheckBox mWeldsCheckBox;
        ACUltraCheckBox mBoltsCheckBox;
        ACUltraCheckBox mCleatsCheckBox;
        ACUltraCheckBox mPlatesCheckBox;
        ACUltraCheckBox mClashesCheckBox;
        ACUltraCheckBox mGridsCheckBox;
        ACUltraCheckBox mFileAttachmentsCheckBox;
        ACUltraCheckBox mAnnotationsCheckBox;
        Infragistics.Win.Misc.UltraDropDownButton mMemberColorButton;
        Infragistics.Win.Misc.UltraPopupControlContainer mColorControlControlContainer;
        Infragistics.Win.Misc.UltraDropDownButton mBoltsColorButton;
        Infragistics.Win.Misc.UltraDropDownButton mCleatsColorButton;
        Infragistics.Win.Misc.UltraDropDownButton mPlatesColorButton;
        ACUltraCheckBox mByLayerCheckBox;
        Infragistics.Win.Misc.UltraDropDownButton mWeldsColorButton;
        ACUltraButton mCancelButton;
        ACUltraButton mOKButton;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mToolbarsManager;
        /// <summary>
        /// Button whose popup is open right now, or null. ColorPicker_ToolValueChanged writes only
        /// to this button, so every colour button shares the one picker.
        /// </summary>
        private Infragistics.Win.Misc.UltraDropDownButton mActiveButton;
        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Accumulates the user's choices. The constructor fills it with defaults, and
        /// OKButton_Click overwrites it with the control values.
        /// </summary>
        private ImportSelectionResult mSelectionResult;
        /// <summary>
        /// Container that owns mToolbarsManager and mColorControlControlContainer, since both are
        /// constructed with it. Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ACUltraCheckBox mEuasCheckBox;
        private ACGraphicBanner mImportGraphicBanner;
        private Infragistics.Win.Misc.UltraDropDownButton mAxesColorButton;
        private Infragistics.Win.Misc.UltraDropDownButton mEdgeColorButton;
        private Infragistics.Win.Misc.UltraDropDownButton mGridColorButton;
        private ACUltraCheckBox mUseOptionsCheckBox;
        private ACUltraGroupBox mColorsGroupBox;
        private ACUltraGroupBox mSolidColoursGroupBox;
        private ACUltraGroupBox mFileComponentsGroupBox;
        private ACUltraGroupBox mOptionColoursGroupBox;
        private ACUltraGroupBox mPathGroupBox;
        private ACUltraTextBox mFilePathTextBox;

        #region Constructors...
        public ImportSelectionForm()
        {
            // Must run first, because the "ColorPicker" tool and every button used below are
            // created here.
            this.InitializeComponent();
            // The value-change handler is hooked here rather than in the designer code. It can
            // only be attached once InitializeComponent has added the tool to mToolbarsManager.
            this.mToolbarsManager.Tools["ColorPicker"].ToolValueChanged += new ToolEventHandler(this.ColorPicker_ToolValueChanged);
            string importBannerCaption = StruCadSystemStrings.StruWalkerExportCaption;
            // The banner caption is only customised once ProductData is initialised. The literal
            // "bim-review" is replaced with the product name, ignoring case.
            if ( ProductData.Initialised )
                importBannerCaption = importBannerCaption.Replace( "bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase );
            this.mImportGraphicBanner.TextLabel.Text = importBannerCaption;
            this.mImportGraphicBanner.IconImage = StruCadImages.STRUWALKER24;

            // These defaults match the designer's initial Checked states. They are what Result
            // returns if the dialog is cancelled before OK is ever pressed.
            this.mSelectionResult.ImportMembers = true;
            this.mSelectionResult.ImportPlates = true;
            this.mSelectionResult.ImportCleats = true;
            this.mSelectionResult.ImportBolts = true;
            this.mSelectionResult.ImportWelds = true;
            this.mSelectionResult.ImportGrids = true;
            this.mSelectionResult.ImportClashes = true;
            this.mSelectionResult.ImportAnnotations = true;
            this.mSelectionResult.ImportEUAs = true;
            this.mSelectionResult.ImportFileAttachments = true;
            this.mSelectionResult.UseLayerColor = true;
            // Fixed default colours as RGB. SetDefaultColours copies them into the button Tags,
            // which later become the single source of truth for colours.
            this.mSelectionResult.MemberColor = Color.FromArgb( 46, 230, 230 );
            this.mSelectionResult.PlateColor = Color.FromArgb( 46, 230, 46 );
            this.mSelectionResult.CleatColor = Color.FromArgb( 232, 232, 46 );
            this.mSelectionResult.BoltColor = Color.FromArgb( 230, 69, 230 );
            this.mSelectionResult.WeldColor = Color.FromArgb( 204, 204, 204 );
            this.mSelectionResult.GridColor = Color.Yellow;
            this.mSelectionResult.AxesColor = Color.Red;
            this.mSelectionResult.EdgeColor = Color.Black;
            // Must run before any drop-down opens or OK is clicked. Both paths unbox a button's
            // Tag as Color, and unboxing a null Tag throws NullReferenceException.
            this.SetDefaultColours();
        }

        /// <summary>
        /// Suggests a default output file under a StruWalk subfolder of the model folder. For
        /// example, modelPath C:\Models\Tower gives C:\Models\Tower\StruWalk\Tower.bswx, or
        /// Tower1.bswx if that file already exists.
        /// </summary>
        public ImportSelectionForm( string modelPath ) : this()
        {
            // The last path segment is taken as the model name. A modelPath ending in a separator
            // yields an empty last segment.
            string modelName = modelPath.Split( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ).Last();
            this.mFilePathTextBox.Text = this.CreateNonDuplicateFilename( Path.Combine( modelPath, Path.Combine( "StruWalk", modelName + ".bswx" ) ) );
        }
        #endregion

        #region Properties...
        /// <summary>
        /// Read by the caller after ShowDialog. It returns whatever mSelectionResult holds at that
        /// moment.
        /// </summary>
        public ImportSelectionResult Result
        {
            get
            {
                return mSelectionResult;
            }
        }
        #endregion

        /// <summary>
        /// For each of the eight colour buttons, stores the current result colour in Tag and paints
        /// a matching swatch. Filling 0..16 and outlining at 0,0,15,15 keeps the one-pixel black
        /// border inside the 16x16 bitmap. The Graphics objects are disposed by using; the bitmaps
        /// stay referenced by the button appearances.
        /// </summary>
        private void SetDefaultColours()
        {
            mMemberColorButton.Tag = mSelectionResult.MemberColor;
            Bitmap transpBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.MemberColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mMemberColorButton.Appearance.Image = transpBitmap;
            }

            mPlatesColorButton.Tag = mSelectionResult.PlateColor;
            Bitmap transpPlateBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpPlateBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.PlateColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mPlatesColorButton.Appearance.Image = transpPlateBitmap;
            }

            mCleatsColorButton.Tag = mSelectionResult.CleatColor;
            Bitmap transpCleatBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpCleatBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.CleatColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mCleatsColorButton.Appearance.Image = transpCleatBitmap;
            }

            mBoltsColorButton.Tag = mSelectionResult.BoltColor;
            Bitmap transpBoltBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpBoltBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.BoltColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mBoltsColorButton.Appearance.Image = transpBoltBitmap;
            }

            mWeldsColorButton.Tag = mSelectionResult.WeldColor;
            Bitmap transpWeldBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpWeldBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.WeldColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mWeldsColorButton.Appearance.Image = transpWeldBitmap;
            }

            mGridColorButton.Tag = mSelectionResult.GridColor;
            Bitmap transpGridBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpGridBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.GridColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mGridColorButton.Appearance.Image = transpGridBitmap;
            }

            mAxesColorButton.Tag = mSelectionResult.AxesColor;
            Bitmap transpAxesBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpAxesBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.AxesColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mAxesColorButton.Appearance.Image = transpAxesBitmap;
            }

            mEdgeColorButton.Tag = mSelectionResult.EdgeColor;
            Bitmap transpEdgeBitmap = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( transpEdgeBitmap ) )
            {
                g.FillRectangle( new SolidBrush( mSelectionResult.EdgeColor ), 0, 0, 16, 16 );
                g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                this.mEdgeColorButton.Appearance.Image = transpEdgeBitmap;
            }
        }

        /// <summary>
        /// Returns filePath unchanged when no file exists there. Otherwise it appends 1, 2, 3 and
        /// so on to the base name until a free name is found. For example, if Tower.bswx and
        /// Tower1.bswx exist, the loop tries Tower1 and then returns Tower2.bswx. Candidates always
        /// use the .bswx extension.
        /// </summary>
        private string CreateNonDuplicateFilename( string filePath )
        {
            if ( File.Exists( filePath ) )
            {
                int count = 1;
                string fileNameOnly = Path.GetFileNameWithoutExtension( filePath );
                string directoryName = Path.GetDirectoryName( filePath );
                // Seeding with the existing path guarantees at least one pass through the loop,
                // since the file is known to exist.
                string newFullPath = filePath;

                while ( File.Exists( newFullPath ) )
                {
                    newFullPath = Path.Combine( directoryName, fileNameOnly + count.ToString() + ".bswx" );
                    count++;
                }

                return newFullPath;
            }
            else
                return filePath;
        }

        /// <summary>
        /// Disables the five solid-colour buttons while by-layer colouring is on, and re-enables
        /// them when it is off. This handler is attached after the designer sets Checked, so it
        /// runs only on later toggles.
        /// </summary>
        private void ByLayerCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.mByLayerCheckBox.Checked )
            {
                this.mMemberColorButton.Enabled = false;
                this.mPlatesColorButton.Enabled = false;
                this.mCleatsColorButton.Enabled = false;
                this.mBoltsColorButton.Enabled = false;
                this.mWeldsColorButton.Enabled = false;
            }
            else
            {
                this.mMemberColorButton.Enabled = true;
                this.mPlatesColorButton.Enabled = true;
                this.mCleatsColorButton.Enabled = true;
                this.mBoltsColorButton.Enabled = true;
                this.mWeldsColorButton.Enabled = true;
            }
        }

        /// <summary>
        /// Disables the grid, axes and edge colour buttons while the options check box is checked.
        /// Like the by-layer handler, it only reacts to toggles after construction.
        /// </summary>
        private void UseOptionsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if ( this.mUseOptionsCheckBox.Checked )
            {
                this.mGridColorButton.Enabled = false;
                this.mAxesColorButton.Enabled = false;
                this.mEdgeColorButton.Enabled = false;
            }
            else
            {
                this.mGridColorButton.Enabled = true;
                this.mAxesColorButton.Enabled = true;
                this.mEdgeColorButton.Enabled = true;
            }
        }

        /// <summary>
        /// Ignores picker changes when no button is open. Otherwise it stores the chosen colour in
        /// the active button's Tag and repaints its swatch to the same 16x16 outlined format as
        /// SetDefaultColours.
        /// </summary>
        private void ColorPicker_ToolValueChanged( object sender, ToolEventArgs e )
        {
            if ( mActiveButton != null )
            {
                PopupColorPickerTool tool = sender as PopupColorPickerTool;
                Bitmap transpBitmap = new Bitmap( 16, 16 );
                using ( Graphics g = Graphics.FromImage( transpBitmap ) )
                {
                    g.FillRectangle( new SolidBrush( tool.SelectedColor ), 0, 0, 16, 16 );
                    g.DrawRectangle( new System.Drawing.Pen( Color.Black ), 0, 0, 15, 15 );
                    this.mActiveButton.Tag = tool.SelectedColor;
                    this.mActiveButton.Appearance.Image = transpBitmap;
                }
            }
        }

        /// <summary>
        /// Records the opening button before seeding the picker with its Tag colour. If seeding
        /// raises ToolValueChanged, the same colour is written back to this button rather than to
        /// another.
        /// </summary>
        private void ColorButton_DroppingDown( object sender, System.ComponentModel.CancelEventArgs e )
        {
            mActiveButton = sender as Infragistics.Win.Misc.UltraDropDownButton;
            System.Drawing.Color displayColor = (Color)mActiveButton.Tag;
            ((PopupColorPickerTool)this.mToolbarsManager.Tools["ColorPicker"]).SelectedColor = displayColor;
        }

        /// <summary>
        /// Clearing the active button stops later picker changes from altering a button whose popup
        /// has closed.
        /// </summary>
        private void ColorButton_ClosedUp( object sender, EventArgs e )
        {
            this.mActiveButton = null;
        }

        /// <summary>
        /// Copies every check box and every Tag colour into the result. The display flags are fixed
        /// values, not read from any control.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            this.mSelectionResult.ImportMembers = this.mMembersCheckBox.Checked;
            this.mSelectionResult.ImportPlates = this.mPlatesCheckBox.Checked;
            this.mSelectionResult.ImportCleats = this.mCleatsCheckBox.Checked;
            this.mSelectionResult.ImportBolts = this.mBoltsCheckBox.Checked;
            this.mSelectionResult.ImportWelds = this.mWeldsCheckBox.Checked;
            this.mSelectionResult.ImportGrids = this.mGridsCheckBox.Checked;
            this.mSelectionResult.ImportClashes = this.mClashesCheckBox.Checked;
            this.mSelectionResult.ImportAnnotations = this.mAnnotationsCheckBox.Checked;
            this.mSelectionResult.ImportEUAs = this.mEuasCheckBox.Checked;
            this.mSelectionResult.ImportFileAttachments = this.mFileAttachmentsCheckBox.Checked;
            this.mSelectionResult.UseLayerColor = this.mByLayerCheckBox.Checked;
            this.mSelectionResult.MemberColor = (System.Drawing.Color)this.mMemberColorButton.Tag;
            this.mSelectionResult.PlateColor = (System.Drawing.Color)this.mPlatesColorButton.Tag;
            this.mSelectionResult.CleatColor = (System.Drawing.Color)this.mCleatsColorButton.Tag;
            this.mSelectionResult.BoltColor = (System.Drawing.Color)this.mBoltsColorButton.Tag;
            this.mSelectionResult.WeldColor = (System.Drawing.Color)this.mWeldsColorButton.Tag;
            this.mSelectionResult.UseOptions = this.mUseOptionsCheckBox.Checked;
            this.mSelectionResult.GridColor = (System.Drawing.Color)this.mGridColorButton.Tag;
            this.mSelectionResult.AxesColor = (System.Drawing.Color)this.mAxesColorButton.Tag;
            this.mSelectionResult.EdgeColor = (System.Drawing.Color)this.mEdgeColorButton.Tag;
            this.mSelectionResult.DisplayAxes = true;
            this.mSelectionResult.DisplayModelGrid = true;
            this.mSelectionResult.DisplayClashes = true;
            this.mSelectionResult.DisplayClipPlanes = true;
            this.mSelectionResult.DisplayGroundPlane = false;
            this.mSelectionResult.DisplayShadows = true;
            this.mSelectionResult.DisplayReflections = false;
            this.mSelectionResult.DisplayTerrain = false;
            this.mSelectionResult.DisplayLensFlare = true;
            
            // If validation fails, DialogResult is left unchanged and the form stays open. The
            // result has still been updated with the control values, apart from ExportPath.
            if ( PathValidator.ValidateSavePath( this.mFilePathTextBox.Text ) )
            {
                this.mSelectionResult.ExportPath = this.mFilePathTextBox.Text;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Only the editor button keyed "Browse" opens the dialog. The text box is overwritten only
        /// when the user confirms the save dialog.
        /// </summary>
        private void FilePathTextBox_EditorButtonClick( object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e )
        {
            if ( e.Button.Key == "Browse" )
            {
                using ( SaveFileDialog saveDialog = new SaveFileDialog() )
                {
                    string captionString = StruCadSystemStrings.StruWalkerFileCaption;
                    if ( ProductData.Initialised )
                        captionString = captionString.Replace( "bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase );
                    // The filter is built in the display|pattern form SaveFileDialog expects,
                    // restricting choices to .bswx files. Its caption gets the same product-name
                    // substitution as the banner.
                    saveDialog.Filter = captionString + " (*.bswx)|*.bswx";
                    if ( saveDialog.ShowDialog( this ) == DialogResult.OK )
                    {
                        this.mFilePathTextBox.Text = saveDialog.FileName;
                    }
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not when called from a
            // finaliser. base.Dispose then handles the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Creates and lays out the controls, applying localised resources to each. All eight
		/// colour buttons use mToolbarsManager's "ColorPicker" tool as their popup and share the
		/// DroppingDown and ClosedUp handlers. Cancel closes through its own DialogResult, while OK
		/// goes through OKButton_Click so the path can be validated first.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSelectionForm));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("ColorPicker");
            Infragistics.Win.UltraWinEditors.EditorButton editorButtonBrowse = new Infragistics.Win.UltraWinEditors.EditorButton("Browse");
            this.mEuasCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mFileAttachmentsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mAnnotationsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mClashesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mGridsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mWeldsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mBoltsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mCleatsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mPlatesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mMembersCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mUseOptionsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mEdgeColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.mAxesColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mGridColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mByLayerCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mMemberColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mPlatesColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mCleatsColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mWeldsColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mBoltsColorButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mColorControlControlContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.mCancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mOKButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this._BaseForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mImportGraphicBanner = new TALLENEX.Shared.Controls.ACGraphicBanner();
            this.mFileComponentsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mColorsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mOptionColoursGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mSolidColoursGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mPathGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mFilePathTextBox = new TALLENEX.Shared.Controls.ACUltraTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mEuasCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFileAttachmentsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAnnotationsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWeldsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBoltsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCleatsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPlatesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMembersCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUseOptionsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mByLayerCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFileComponentsGroupBox)).BeginInit();
            this.mFileComponentsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mColorsGroupBox)).BeginInit();
            this.mColorsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mOptionColoursGroupBox)).BeginInit();
            this.mOptionColoursGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSolidColoursGroupBox)).BeginInit();
            this.mSolidColoursGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPathGroupBox)).BeginInit();
            this.mPathGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFilePathTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mEuasCheckBox
            // 
            resources.ApplyResources(this.mEuasCheckBox, "mEuasCheckBox");
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.mEuasCheckBox.Appearance = appearance8;
            this.mEuasCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mEuasCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mEuasCheckBox.BindingColumnName = "";
            this.mEuasCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mEuasCheckBox.Checked = true;
            this.mEuasCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mEuasCheckBox.Name = "mEuasCheckBox";
            // 
            // mFileAttachmentsCheckBox
            // 
            resources.ApplyResources(this.mFileAttachmentsCheckBox, "mFileAttachmentsCheckBox");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.mFileAttachmentsCheckBox.Appearance = appearance10;
            this.mFileAttachmentsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mFileAttachmentsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mFileAttachmentsCheckBox.BindingColumnName = "";
            this.mFileAttachmentsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mFileAttachmentsCheckBox.Checked = true;
            this.mFileAttachmentsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mFileAttachmentsCheckBox.Name = "mFileAttachmentsCheckBox";
            // 
            // mAnnotationsCheckBox
            // 
            resources.ApplyResources(this.mAnnotationsCheckBox, "mAnnotationsCheckBox");
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.mAnnotationsCheckBox.Appearance = appearance9;
            this.mAnnotationsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mAnnotationsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mAnnotationsCheckBox.BindingColumnName = "";
            this.mAnnotationsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mAnnotationsCheckBox.Checked = true;
            this.mAnnotationsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mAnnotationsCheckBox.Name = "mAnnotationsCheckBox";
            // 
            // mClashesCheckBox
            // 
            resources.ApplyResources(this.mClashesCheckBox, "mClashesCheckBox");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.mClashesCheckBox.Appearance = appearance7;
            this.mClashesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mClashesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mClashesCheckBox.BindingColumnName = "";
            this.mClashesCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mClashesCheckBox.Checked = true;
            this.mClashesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mClashesCheckBox.Name = "mClashesCheckBox";
            // 
            // mGridsCheckBox
            // 
            resources.ApplyResources(this.mGridsCheckBox, "mGridsCheckBox");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.mGridsCheckBox.Appearance = appearance6;
            this.mGridsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mGridsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mGridsCheckBox.BindingColumnName = "";
            this.mGridsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mGridsCheckBox.Checked = true;
            this.mGridsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mGridsCheckBox.Name = "mGridsCheckBox";
            // 
            // mWeldsCheckBox
            // 
            resources.ApplyResources(this.mWeldsCheckBox, "mWeldsCheckBox");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.mWeldsCheckBox.Appearance = appearance5;
            this.mWeldsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mWeldsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mWeldsCheckBox.BindingColumnName = "";
            this.mWeldsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mWeldsCheckBox.Checked = true;
            this.mWeldsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mWeldsCheckBox.Name = "mWeldsCheckBox";
            // 
            // mBoltsCheckBox
            // 
            resources.ApplyResources(this.mBoltsCheckBox, "mBoltsCheckBox");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.mBoltsCheckBox.Appearance = appearance4;
            this.mBoltsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mBoltsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mBoltsCheckBox.BindingColumnName = "";
            this.mBoltsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mBoltsCheckBox.Checked = true;
            this.mBoltsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mBoltsCheckBox.Name = "mBoltsCheckBox";
            // 
            // mCleatsCheckBox
            // 
            resources.ApplyResources(this.mCleatsCheckBox, "mCleatsCheckBox");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.mCleatsCheckBox.Appearance = appearance3;
            this.mCleatsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mCleatsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mCleatsCheckBox.BindingColumnName = "";
            this.mCleatsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mCleatsCheckBox.Checked = true;
            this.mCleatsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mCleatsCheckBox.Name = "mCleatsCheckBox";
            // 
            // mPlatesCheckBox
            // 
            resources.ApplyResources(this.mPlatesCheckBox, "mPlatesCheckBox");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.mPlatesCheckBox.Appearance = appearance2;
            this.mPlatesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mPlatesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mPlatesCheckBox.BindingColumnName = "";
            this.mPlatesCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mPlatesCheckBox.Checked = true;
            this.mPlatesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPlatesCheckBox.Name = "mPlatesCheckBox";
            // 
            // mMembersCheckBox
            // 
            resources.ApplyResources(this.mMembersCheckBox, "mMembersCheckBox");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.mMembersCheckBox.Appearance = appearance1;
            this.mMembersCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mMembersCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mMembersCheckBox.BindingColumnName = "";
            this.mMembersCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mMembersCheckBox.Checked = true;
            this.mMembersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMembersCheckBox.Name = "mMembersCheckBox";
            // 
            // mUseOptionsCheckBox
            // 
            resources.ApplyResources(this.mUseOptionsCheckBox, "mUseOptionsCheckBox");
            this.mUseOptionsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mUseOptionsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mUseOptionsCheckBox.BindingColumnName = "";
            this.mUseOptionsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mUseOptionsCheckBox.Checked = true;
            this.mUseOptionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mUseOptionsCheckBox.Name = "mUseOptionsCheckBox";
            this.mUseOptionsCheckBox.CheckedChanged += new System.EventHandler(this.UseOptionsCheckBox_CheckedChanged);
            // 
            // mEdgeColorButton
            // 
            resources.ApplyResources(this.mEdgeColorButton, "mEdgeColorButton");
            this.mEdgeColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mEdgeColorButton.Name = "mEdgeColorButton";
            this.mEdgeColorButton.PopupItemKey = "ColorPicker";
            this.mEdgeColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mEdgeColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mEdgeColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mEdgeColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mEdgeColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mToolbarsManager
            // 
            this.mToolbarsManager.DesignerFlags = 1;
            this.mToolbarsManager.DockWithinContainer = this;
            this.mToolbarsManager.DockWithinContainerBaseType = typeof(TALLENEX.Shared.Controls.Forms.BaseForm);
            this.mToolbarsManager.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.SlideFade;
            this.mToolbarsManager.ShowFullMenusDelay = 500;
            this.mToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            resources.ApplyResources(popupColorPickerTool1.SharedPropsInternal, "popupColorPickerTool1.SharedPropsInternal");
            popupColorPickerTool1.ForceApplyResources = "SharedPropsInternal";
            this.mToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupColorPickerTool1});
            // 
            // mAxesColorButton
            // 
            resources.ApplyResources(this.mAxesColorButton, "mAxesColorButton");
            this.mAxesColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mAxesColorButton.Name = "mAxesColorButton";
            this.mAxesColorButton.PopupItemKey = "ColorPicker";
            this.mAxesColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mAxesColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mAxesColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mAxesColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mAxesColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mGridColorButton
            // 
            resources.ApplyResources(this.mGridColorButton, "mGridColorButton");
            this.mGridColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mGridColorButton.Name = "mGridColorButton";
            this.mGridColorButton.PopupItemKey = "ColorPicker";
            this.mGridColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mGridColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mGridColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mGridColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mGridColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mByLayerCheckBox
            // 
            resources.ApplyResources(this.mByLayerCheckBox, "mByLayerCheckBox");
            this.mByLayerCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mByLayerCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mByLayerCheckBox.BindingColumnName = "";
            this.mByLayerCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.mByLayerCheckBox.Checked = true;
            this.mByLayerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mByLayerCheckBox.Name = "mByLayerCheckBox";
            this.mByLayerCheckBox.CheckedChanged += new System.EventHandler(this.ByLayerCheckBox_CheckedChanged);
            // 
            // mMemberColorButton
            // 
            resources.ApplyResources(this.mMemberColorButton, "mMemberColorButton");
            this.mMemberColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mMemberColorButton.Name = "mMemberColorButton";
            this.mMemberColorButton.PopupItemKey = "ColorPicker";
            this.mMemberColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mMemberColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mMemberColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mMemberColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mMemberColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mPlatesColorButton
            // 
            resources.ApplyResources(this.mPlatesColorButton, "mPlatesColorButton");
            this.mPlatesColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mPlatesColorButton.Name = "mPlatesColorButton";
            this.mPlatesColorButton.PopupItemKey = "ColorPicker";
            this.mPlatesColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mPlatesColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mPlatesColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mPlatesColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mPlatesColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mCleatsColorButton
            // 
            resources.ApplyResources(this.mCleatsColorButton, "mCleatsColorButton");
            this.mCleatsColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mCleatsColorButton.Name = "mCleatsColorButton";
            this.mCleatsColorButton.PopupItemKey = "ColorPicker";
            this.mCleatsColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mCleatsColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mCleatsColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mCleatsColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mCleatsColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mWeldsColorButton
            // 
            resources.ApplyResources(this.mWeldsColorButton, "mWeldsColorButton");
            this.mWeldsColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mWeldsColorButton.Name = "mWeldsColorButton";
            this.mWeldsColorButton.PopupItemKey = "ColorPicker";
            this.mWeldsColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mWeldsColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mWeldsColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mWeldsColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mWeldsColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mBoltsColorButton
            // 
            resources.ApplyResources(this.mBoltsColorButton, "mBoltsColorButton");
            this.mBoltsColorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.mBoltsColorButton.Name = "mBoltsColorButton";
            this.mBoltsColorButton.PopupItemKey = "ColorPicker";
            this.mBoltsColorButton.PopupItemProvider = this.mToolbarsManager;
            this.mBoltsColorButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownSplitButton;
            this.mBoltsColorButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.mBoltsColorButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ColorButton_DroppingDown);
            this.mBoltsColorButton.ClosedUp += new System.EventHandler(this.ColorButton_ClosedUp);
            // 
            // mColorControlControlContainer
            // 
            this.mColorControlControlContainer.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mOKButton.Click += new System.EventHandler(this.OKButton_Click);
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
            // mImportGraphicBanner
            // 
            this.mImportGraphicBanner.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mImportGraphicBanner, "mImportGraphicBanner");
            this.mImportGraphicBanner.FontSize = 12;
            this.mImportGraphicBanner.IconImage = null;
            this.mImportGraphicBanner.Name = "mImportGraphicBanner";
            this.mImportGraphicBanner.TextColor = System.Drawing.Color.Empty;
            // 
            // mFileComponentsGroupBox
            // 
            resources.ApplyResources(this.mFileComponentsGroupBox, "mFileComponentsGroupBox");
            this.mFileComponentsGroupBox.Controls.Add(this.mEuasCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mCleatsCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mFileAttachmentsCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mMembersCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mAnnotationsCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mPlatesCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mClashesCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mBoltsCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mGridsCheckBox);
            this.mFileComponentsGroupBox.Controls.Add(this.mWeldsCheckBox);
            this.mFileComponentsGroupBox.Name = "mFileComponentsGroupBox";
            this.mFileComponentsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // mColorsGroupBox
            // 
            resources.ApplyResources(this.mColorsGroupBox, "mColorsGroupBox");
            this.mColorsGroupBox.Controls.Add(this.mOptionColoursGroupBox);
            this.mColorsGroupBox.Controls.Add(this.mSolidColoursGroupBox);
            this.mColorsGroupBox.Name = "mColorsGroupBox";
            this.mColorsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // mOptionColoursGroupBox
            // 
            resources.ApplyResources(this.mOptionColoursGroupBox, "mOptionColoursGroupBox");
            this.mOptionColoursGroupBox.Controls.Add(this.mEdgeColorButton);
            this.mOptionColoursGroupBox.Controls.Add(this.mUseOptionsCheckBox);
            this.mOptionColoursGroupBox.Controls.Add(this.mAxesColorButton);
            this.mOptionColoursGroupBox.Controls.Add(this.mGridColorButton);
            this.mOptionColoursGroupBox.Name = "mOptionColoursGroupBox";
            this.mOptionColoursGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // mSolidColoursGroupBox
            // 
            resources.ApplyResources(this.mSolidColoursGroupBox, "mSolidColoursGroupBox");
            this.mSolidColoursGroupBox.Controls.Add(this.mMemberColorButton);
            this.mSolidColoursGroupBox.Controls.Add(this.mPlatesColorButton);
            this.mSolidColoursGroupBox.Controls.Add(this.mByLayerCheckBox);
            this.mSolidColoursGroupBox.Controls.Add(this.mBoltsColorButton);
            this.mSolidColoursGroupBox.Controls.Add(this.mCleatsColorButton);
            this.mSolidColoursGroupBox.Controls.Add(this.mWeldsColorButton);
            this.mSolidColoursGroupBox.Name = "mSolidColoursGroupBox";
            this.mSolidColoursGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // mPathGroupBox
            // 
            resources.ApplyResources(this.mPathGroupBox, "mPathGroupBox");
            this.mPathGroupBox.Controls.Add(this.mFilePathTextBox);
            this.mPathGroupBox.Name = "mPathGroupBox";
            this.mPathGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // mFilePathTextBox
            // 
            this.mFilePathTextBox.BindingColumnName = "";
            this.mFilePathTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            editorButtonBrowse.Key = "Browse";
            resources.ApplyResources(editorButtonBrowse, "editorButton1");
            this.mFilePathTextBox.ButtonsRight.Add(editorButtonBrowse);
            this.mFilePathTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.mFilePathTextBox, "mFilePathTextBox");
            this.mFilePathTextBox.IsEmailAddress = false;
            this.mFilePathTextBox.Name = "mFilePathTextBox";
            this.mFilePathTextBox.ShowOverflowIndicator = true;
            this.mFilePathTextBox.Watermark = "";
            this.mFilePathTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mFilePathTextBox.WatermarkItalic = false;
            this.mFilePathTextBox.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FilePathTextBox_EditorButtonClick);
            // 
            // ImportSelectionForm
            // 
            this.AcceptButton = this.mOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mPathGroupBox);
            this.Controls.Add(this.mColorsGroupBox);
            this.Controls.Add(this.mFileComponentsGroupBox);
            this.Controls.Add(this.mImportGraphicBanner);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = false;
            this.Name = "ImportSelectionForm";
            this.ShowInTaskbar = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.mEuasCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFileAttachmentsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAnnotationsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashesCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWeldsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBoltsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCleatsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPlatesCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMembersCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUseOptionsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mByLayerCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFileComponentsGroupBox)).EndInit();
            this.mFileComponentsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mColorsGroupBox)).EndInit();
            this.mColorsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mOptionColoursGroupBox)).EndInit();
            this.mOptionColoursGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSolidColoursGroupBox)).EndInit();
            this.mSolidColoursGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mPathGroupBox)).EndInit();
            this.mPathGroupBox.ResumeLayout(false);
            this.mPathGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFilePathTextBox)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
    }
}
