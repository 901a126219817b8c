/*
 * Manages the main form's interface state. It shows the help, about and options dialogs, and it
 * turns ribbon tools on or off by licence, host mode, model count, clash results and selection. It
 * also writes an estimate XML file for the selected entities. Most methods read the document held
 * by mStruWalkerControl and change tools that mToolbarsManager looks up by string key. The three
 * options dialogs share RefreshSettingsFile, which reloads mSettings before the colour scheme is
 * read back from it. GenerateEstimateXML writes the header and then one listing item for each
 * selected entity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.Forms;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        #region Methods
        /// <summary>
        /// Opens the help file in three steps. First it looks for a fixed-name file in the startup
        /// folder. If that file is missing, it tries a culture-specific file, then falls back to
        /// the English one.
        /// </summary>
        public void ShowHelp(int topicId)
        {            
            string helpFile = Path.Combine(System.Windows.Forms.Application.StartupPath, "BIMReview_Help.chm");
            // When the fixed-name file exists, it opens at its default page and the method returns
            // at once, so topicId is ignored on this path.
            if (File.Exists(helpFile))
            {
                System.Windows.Forms.Help.ShowHelp(this, helpFile);
                return;
            }

            // Try to get the help file for the CurrentCulture.
            string threeLanguageCharacterString = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // For a UI culture of fr-FR this builds "StruWalker_fr.chm".
            string culturedHelpFile = $"StruWalker_{threeLanguageCharacterString}.chm";
            helpFile = Path.Combine(System.Windows.Forms.Application.StartupPath, culturedHelpFile);
            // The English fallback is not checked for existence before it is used.
            if (!File.Exists(helpFile))
            {
                // If this language has no help file, default to English.
                helpFile = Path.Combine(System.Windows.Forms.Application.StartupPath, "StruWalker_en.chm");
            }

            // The topic id 90001 opens the help index. Any other id navigates to that topic id,
            // passed as text.
            if (topicId == 90001)
            {
                System.Windows.Forms.Help.ShowHelpIndex(this, helpFile);
            }
            else
            {
                System.Windows.Forms.Help.ShowHelp(
                    this,
                    helpFile,
                    System.Windows.Forms.HelpNavigator.TopicId,
                    topicId.ToString());
            }
        }

        #region IStruWalkerFormInterface
        /// <summary>
        /// Returns true only when the document has zero models. Any count of one or more gives
        /// false.
        /// </summary>
        public bool HasNoModelLoaded()
        {
            if(mStruWalkerControl.StruWalkerDocument.Models.Count == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reloads the recent-file list inside the control first, so that UpdateMostRecentList
        /// builds the menu from fresh entries.
        /// </summary>
        public void UpdateMRU()
        {
            mStruWalkerControl.LoadRecentList();
            UpdateMostRecentList();
        }

        /// <summary>
        /// Stores the current licence state. Each of the three welding and marking items is shown
        /// only when the state is Plus and the matching feature flag is also set.
        /// </summary>
        public void CheckCurrentLicenseState()
        {
            LicenseState = LicenseChecker.CurrentLicenseState;

            StateButtonTool marking = (StateButtonTool)mToolbarsManager.Tools["ShowWeldPanel"];
            // The weld panel toggle and the Assembly Welding button share one condition: Plus
            // state and assembly welding enabled.
            marking.SharedProps.Visible = LicenseChecker.CurrentLicenseState ==
                                              LicenseChecker.LicenseState.Plus &&
                                          LicenseChecker.AssemblyWeldingEnabled;

            ButtonTool item = (ButtonTool) mToolbarsManager.Tools["Assembly Welding"];
            item.SharedProps.Visible = LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.Plus &&
                                       LicenseChecker.AssemblyWeldingEnabled;

            // The Marking ribbon tab uses a separate flag for weld and layout marking, so it can
            // be hidden while the welding tools are shown.
            mToolbarsManager.Ribbon.Tabs["Marking"].Visible =
                LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.Plus &&
                LicenseChecker.WeldAndLayoutMarkingEnabled;
        }

        /// <summary>
        /// Adjusts the ribbon for the host mode. Standalone and StruMIS share one block that hides
        /// file, help and RFI tools. StruMIS then shows some of them again. Every mode except
        /// Standalone subscribes to settings changes.
        /// </summary>
        private void CheckCurrentMode(StruWalkerControl.StruWalkerMode mode)
        {
            switch (mode)
            {
            case StruWalkerControl.StruWalkerMode.Standalone:
            case StruWalkerControl.StruWalkerMode.StruMIS:
                {
                    mToolbarsManager.Tools["LoadStruWalkerModel"].SharedProps.Visible = false;
                    mToolbarsManager.Tools["About"].SharedProps.Visible = false;
                    mToolbarsManager.Tools["Options"].SharedProps.Visible = false;
                    mToolbarsManager.Tools["Exit"].SharedProps.Visible = false;
                    mToolbarsManager.Tools["Help"].SharedProps.Visible = false;
                    mToolbarsManager.Tools["RFIMenu"].SharedProps.Visible = false;
                    mToolbarsManager.Tools["Send RFI StruWalker"].SharedProps.Visible = false;
                    mToolbarsManager.Tools["Send RFI Screenshot"].SharedProps.Visible = false;

                    // StruMIS shows About and Options again after the shared block has hidden
                    // them. It also shows SafeMode and hides the Welding tab.
                    if (mode == StruWalkerControl.StruWalkerMode.StruMIS)
                    {
                        mToolbarsManager.Tools["SafeMode"].SharedProps.Visible = true;
                        mToolbarsManager.Ribbon.Tabs["Welding"].Visible = false;

                        mToolbarsManager.Tools["About"].SharedProps.Visible = true;
                        mToolbarsManager.Tools["Options"].SharedProps.Visible = true;

                        StruWalkerSettings.Default.PropertyChanged += StruWalkerSettings_PropertyChanged;
                    }
                }
                break;
            case StruWalkerControl.StruWalkerMode.Embedded:
                {
                    // Branding is applied first, and then the shell-related tools are hidden only
                    // when a ShellForm hosts this form.
                    InitialiseProductSpecificAppearance();

                    bool hasShellForm = ShellForm != null;
                    mToolbarsManager.Tools["LoadStruWalkerModel"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["About"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["Options"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["Exit"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["Help"].SharedProps.Visible = !hasShellForm;

                    StruWalkerSettings.Default.PropertyChanged += StruWalkerSettings_PropertyChanged;
                }
                break;
            case StruWalkerControl.StruWalkerMode.EmbeddedConsole:
                {
                    // The 3D view control is created before branding. After that the whole ribbon
                    // is hidden and the Measure gallery is checked, so measuring is the active
                    // tool with no ribbon present.
                    StruWalkerControl.CreateView3DControl();
                    InitialiseProductSpecificAppearance();

                    bool hasShellForm = ShellForm != null;
                    mToolbarsManager.Tools["LoadStruWalkerModel"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["About"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["Options"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["Exit"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Tools["Help"].SharedProps.Visible = !hasShellForm;
                    mToolbarsManager.Ribbon.Visible = false;

                    ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]).Checked = true;
                    StruWalkerSettings.Default.PropertyChanged += StruWalkerSettings_PropertyChanged;
                }
                break;
            }

            // Runs after every mode branch, whenever the model data control exists.
            if(mModelDataControl != null)
            {
                mModelDataControl.SetStruWalkerControl();
            }
        }

        public void StopAttributeSequenceAnimation()
        {
            ((PopupGalleryTool)mToolbarsManager.Tools["SequenceAttribute"]).Checked = false;
        }

        public UltraDataSource RetrieveModelDataSource(StruWalkerModel model)
        {
            throw new NotImplementedException("Redundant functionality was removed from BIMReview, speak to JDo)");
        }

        /// <summary>
        /// Enables or disables every ribbon tool in one batched update. The recent-file tools are
        /// left out so they stay usable. When enabling, a few tools then get a state that depends
        /// on the document.
        /// </summary>
        public void EnableRibbonTools(bool enable)
        {
            mToolbarsManager.BeginUpdate();

            foreach(ToolBase tool in mToolbarsManager.Tools)
            {
                if(tool.Key != "MostRecent" && tool.Key != "MostRecentList")
                {
                    // This blanket setting comes first, so the checks below can override it.
                    tool.SharedProps.Enabled = enable;
                }

                // check some tools have a switched required state
                if(enable)
                {
                    if(tool.Key == "ImportStruWalkerModel")
                    {
                        // Import needs at least one model already loaded. RemoveSelectedModel
                        // needs more than one, so a document with exactly one model enables Import
                        // but not Remove.
                        tool.SharedProps.Enabled = mStruWalkerControl.StruWalkerDocument.Models.Count > 0;
                    }
                    if(tool.Key == "RemoveSelectedModel")
                    {
                        tool.SharedProps.Enabled = mStruWalkerControl.StruWalkerDocument.Models.Count > 1;
                    }
                    if(tool.Key == "EmailScreenshot")
                    {
                        // Compare is checked only when the key is not EmailScreenshot, through the
                        // else-if chain.
                        tool.SharedProps.Enabled = EmailHelper.OutlookInstalled;
                    }
                    else if(tool.Key == "Compare")
                    {
                        tool.SharedProps.Enabled = mComparisonDocumentList != null;
                    }
                }
            }
            // The limited-version changes run after the re-enable, and only when enabling with at
            // least one model loaded.
            if(enable && !HasNoModelLoaded())
            {
                ApplyLimitedVersionChanges();
            }

            // EndUpdate pairs with the BeginUpdate above. It applies all of the property changes
            // in one go.
            mToolbarsManager.EndUpdate();
        }

        /// <summary>
        /// Returns false only when the Mail clients registry key exists and has no default value. A
        /// missing key counts as true.
        /// </summary>
        private bool CheckForDefaultMailClient()
        {
            bool result = true;
            
            RegistryKey software_clients = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\Mail\", false);
            if (software_clients != null)
            {
                if (software_clients.GetValue(string.Empty) == null)
                {
                    result = false;
                }
                software_clients.Close();
            }

            return result;            
        }

        /// <summary>
        /// Flattens the results of all clash jobs. The Display Clashes tool is enabled when there
        /// is at least one result. For example, two jobs with 0 and 3 results give 3, so the tool
        /// is enabled.
        /// </summary>
        public void ClashJobsChanged()
        {
            if (mStruWalkerControl.StruWalkerDocument.ClashJobs.SelectMany(job => job.Results).Count() > 0)
            {
                mToolbarsManager.Tools["DisplayClashes"].SharedProps.Enabled = true;
            }
            else
            {
                mToolbarsManager.Tools["DisplayClashes"].SharedProps.Enabled = false;
            }
        }

        /// <summary>
        /// Checks the Display Clashes state button only when some result exists. With no results it
        /// leaves the button unchanged.
        /// </summary>
        public void ShowClashes()
        {
            if (mStruWalkerControl.StruWalkerDocument.ClashJobs.SelectMany(job => job.Results).Count() > 0)
            {
                StateButtonTool clashes = (StateButtonTool)mToolbarsManager.Tools["DisplayClashes"];
                clashes.Checked = true;
            }
        }
        #endregion IStruWalkerFormInterface

        /// <summary>
        /// Passes the form's enabled state to the MDI parent's toolbar manager when there is one.
        /// Otherwise the form's own manager receives it.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if(mToolbarsManager.MdiParentManager != null)
            {
                mToolbarsManager.MdiParentManager.Enabled = Enabled;
            }
            else
            {
                mToolbarsManager.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Splits the entity context menu into view tools and entity tools. With a selection, every
        /// tool except the seven view tools is shown. With no selection, only those view tools are
        /// shown.
        /// </summary>
        private void UpdateStruWalkerControlContextMenuAppearance(bool entitiesSelected)
        {
            PopupMenuTool menu = mToolbarsManager.Tools["EntityPopupMenu"] as PopupMenuTool;

            if(menu != null)
            {
                List<string> viewTools = new List<string>()
                {
                    "AttributeDisplay",
                    "ShowAll",
                    "Transparency",
                    "EdgeTransparency",
                    "ResetView",
                    "HighlightColour",
                    "SelectionMode"
                };

                foreach(ToolBase tool in menu.Tools)
                {
                    if(entitiesSelected)
                    {
                        // For example, with entities selected "ResetView" is hidden, and any key
                        // not in the list is shown.
                        tool.InstanceProps.Visible = !viewTools.Contains(tool.Key) ? DefaultableBoolean.True : DefaultableBoolean.False;
                    }
                    else
                    {
                        tool.InstanceProps.Visible = viewTools.Contains(tool.Key) ? DefaultableBoolean.True : DefaultableBoolean.False;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the estimate for the current selection to a fixed file under the temp folder,
        /// replacing it on each call. Returns that path, or null if any exception occurs.
        /// </summary>
        private string GenerateEstimateXML()
        {
            try
            {
                string tempFilePath = Path.Combine(Path.GetTempPath(), "Estimate");
                // Creates the Estimate subfolder on first use, so the writer can open its file
                // inside it.
                if(!Directory.Exists(tempFilePath))
                {
                    Directory.CreateDirectory(tempFilePath);
                }

                string estimateXMLFileName = Path.Combine(tempFilePath, "StruWalkerEstimate.xml");

                // Encoding.Unicode writes the file as UTF-16.
                using(XmlTextWriter xmlWriter = new XmlTextWriter(estimateXMLFileName, System.Text.Encoding.Unicode))
                {
                    xmlWriter.WriteStartDocument();

                    xmlWriter.WriteStartElement("model");
                    // Both version attributes are fixed strings. They are not read from the loaded
                    // model.
                    xmlWriter.WriteAttributeString("strucadversion", "16.0");
                    xmlWriter.WriteAttributeString("xmlschemaversion", "1.0");

                    // The header must be written before the listing, inside the model element.
                    WriteEstimateXMLHeader(xmlWriter);
                    WriteEstimateXMLListing(xmlWriter, mStruWalkerControl.GetSelectedEntities());

                    xmlWriter.WriteEndElement(); // model element

                    xmlWriter.WriteEndDocument();
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }
                return estimateXMLFileName;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Writes fixed placeholder header values. Only the date varies: today's date in the
        /// current culture's short format.
        /// </summary>
        private void WriteEstimateXMLHeader(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("header");
            xmlWriter.WriteElementString("contract", "Contract");
            xmlWriter.WriteElementString("operator", "Operator");
            xmlWriter.WriteElementString("site", "Site");
            xmlWriter.WriteElementString("description", "Description");
            xmlWriter.WriteElementString("client", "Client");
            xmlWriter.WriteElementString("company", "Company");
            xmlWriter.WriteElementString("date", DateTime.Today.ToShortDateString());
            xmlWriter.WriteEndElement(); // header
        }

        /// <summary>
        /// Writes one item for each entity. Missing attributes get defaults: length 1000, area 1
        /// and kg/m 1. Quantity is always 1.
        /// </summary>
        private void WriteEstimateXMLListing(XmlTextWriter xmlWriter, IEnumerable<Entity> selectedEntities)
        {
            xmlWriter.WriteStartElement("estimatelisting");
            foreach(Entity entity in selectedEntities)
            {
                xmlWriter.WriteStartElement("item");
                // attributeValue is passed by ref and reused across the Profile, Material and Mark
                // lookups.
                string attributeValue = null;
                // The same profile value is written as both the section size and the section code.
                if(entity.GetAttribute("Profile", ref attributeValue))
                {
                    xmlWriter.WriteElementString("sectionsize", attributeValue);
                    xmlWriter.WriteElementString("sectioncode", attributeValue);
                }
                if(entity.GetAttribute("Material", ref attributeValue))
                {
                    xmlWriter.WriteElementString("grade", "");
                }
                if(entity.GetAttribute("Mark", ref attributeValue))
                {
                    xmlWriter.WriteElementString("mark", "");
                }
                // The single length variable is passed by ref to the Length, Width and Height
                // lookups in turn, so after Height it may no longer hold the entity's length.
                Length length = new Length();
                if(entity.GetAttribute("Length", ref length))
                {
                    xmlWriter.WriteElementString("length", length.Millimeters.ToString());
                }
                else
                {
                    xmlWriter.WriteElementString("length", "1000");
                }
                if(entity.GetAttribute("Width", ref length))
                {
                    xmlWriter.WriteElementString("width", length.Millimeters.ToString());
                }
                if(entity.GetAttribute("Height", ref length))
                {
                    xmlWriter.WriteElementString("thickess", length.Millimeters.ToString());
                }
                xmlWriter.WriteElementString("quantity", "1");
                Area area = new Area();
                if(entity.GetAttribute("Area", ref area))
                {
                    xmlWriter.WriteElementString("aream", area.MetersSquared.ToString());
                }
                else
                {
                    xmlWriter.WriteElementString("aream", "1");
                }

                Mass mass = new Mass();
                // Length is read again here because the Width and Height lookups may have
                // overwritten the variable.
                if(entity.GetAttribute("Length", ref length) && entity.GetAttribute("Weight", ref mass))
                {
                    // Mass per metre is the weight divided by the length in metres. For example,
                    // 500 kg over 2500 mm is 500 / 2.5 = 200.
                    double meterMass = mass.Kilograms / (length.Millimeters / 1000.0);
                    xmlWriter.WriteElementString("kgm", meterMass.ToString());
                }
                else
                {
                    xmlWriter.WriteElementString("kgm", "1");
                }

                xmlWriter.WriteElementString("linear", "linear");
                xmlWriter.WriteElementString("region", "all");
                xmlWriter.WriteElementString("rolltype", "hot");
                xmlWriter.WriteEndElement(); // item                 
            }
            xmlWriter.WriteEndElement(); // estimatelisting
        }

        /// <summary>
        /// Applies branding only when a ProductData folder sits beside the running assembly. The
        /// icon and the application-menu image are loaded from files in that folder.
        /// </summary>
        private void InitialiseProductSpecificAppearance()
        {
            var productDataLocation = 
                            Path.Combine(
                            Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                            "ProductData");
            if(Directory.Exists(productDataLocation))
            {
                Icon = new Icon(Path.Combine(productDataLocation, "Icon.ico"));
                Text = ProductData.ProductName;

                mToolbarsManager.Ribbon.ApplicationMenuButtonImage =
                    Image.FromFile(Path.Combine(productDataLocation, "AppMenu2010Icon.png"));
                mToolbarsManager.Ribbon.FileMenuButtonAppearance.BackColor = ProductData.ColourOne;
                mToolbarsManager.Ribbon.FileMenuButtonAppearance.BackColor2 = ProductData.ColourTwo;
                mToolbarsManager.Ribbon.FileMenuButtonAppearance.BorderColor = ProductData.ColourOne;
                mToolbarsManager.Ribbon.FileMenuButtonAppearance.BorderColor2 = ProductData.ColourTwo;

                // For one specific product name, the listed ribbon tools and three grid options
                // are hidden.
                if(ProductData.ProductName == "MBSBIM")
                {
                    foreach(var tool in new List<string>()
                    {
                        "Extract",
                        "Annotate",
                        "Viewpoints",
                        "Clash",
                        "ShowGanttChartPanel",
                        "Screenshots",
                        "DisplayCoG",
                        "ShowCentresOfGravity",
                        "DisplayAssemblyCentreofGravity",
                        "DisplayClashes",
                        "HighlightShopFittings",
                        "ShowDrawings",
                        "ShowShaftDrawings",
                        "ShowFittingDrawings",
                        "ShowAssemblyDrawings",
                        "ShowCamFile",
                        "PrintDrawing",
                        "PrintAssembly",
                        "FileAttachments", 
                        "LinkAttachments"
                    })
                    {
                        mToolbarsManager.Tools[tool].SharedProps.Visible = false;
                    }

                    if(mModelDataControl != null)
                    {
                        mModelDataControl.HideGridOptionsTools(new List<string>() {"Export", "CopyToClipboard", "PrintPreview"});
                    }
                }
            }
        }

        public void ShowAbout()
        {
            using(AboutForm aboutForm = new AboutForm(this))
            {
                Version applicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                aboutForm.AddDetailsData(StruCadSystemStrings.StruWalkerVersionCaption, applicationVersion.ToString());

                View3DControl.GetGraphicsCardDetailsStatic(
                        StruWalkerSettings.Default.RenderAPI)
                        .ForEach(x => aboutForm.AddDetailsData(x.First, x.Second));

                var aboutStruCadTitle = StruCadSystemStrings.AboutStruWalkerEvolutionCaption;
                // When ProductData is initialised, the fixed product text in the caption is
                // replaced with ProductData.ProductName, ignoring case.
                if(ProductData.Initialised)
                {
                    aboutStruCadTitle = aboutStruCadTitle.Replace(
                        "bim-review",
                        ProductData.ProductName,
                        StringComparison.InvariantCultureIgnoreCase);
                }

                aboutForm.TitleText = aboutStruCadTitle;

                var text = $"<span style=\"font-family:Segoe UI;\">" +
                           $"&edsp;&edsp;&edsp;{ProductData.Address}<br/>" +
                           $"&edsp;&edsp;&edsp;{ProductData.Phone}<br/>" +
                           $"&edsp;&edsp;&edsp;<a title=\"{ProductData.CompanyName}\" " +
                           $"href=\"{ProductData.Website}\">{ProductData.Website}</a><br/>" +
                           $"</span>";
                // The last argument is true for every product except the one named here.
                aboutForm.InitialiseProductSpecificAppearance(text, ProductData.CopyrightNotice, ProductData.ProductName != "MBSBIM");
                aboutForm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the options dialog. On OK it offers a restart if one is needed, then reloads the
        /// settings file and applies the colour scheme from it.
        /// </summary>
        public void ShowOptionsForm()
        {
            using(StruWalkerOptionsForm options = new StruWalkerOptionsForm())
            {
                System.Windows.Forms.DialogResult result = options.ShowDialog(this);
                if(result == System.Windows.Forms.DialogResult.OK)
                {
                    if(options.RestartRequired)
                    {
                        if(System.Windows.Forms.MessageBox.Show(
                            StruCadSystemStrings.RestartPromptCaption,
                            StruCadSystemStrings.RestartTitleCaption,
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The form is closed before Application.Restart is called. The method
                            // then continues to the settings refresh below.
                            Close();
                            System.Windows.Forms.Application.Restart();
                        }
                    }

                    RefreshSettingsFile();

                    object style = null;
                    // The scheme comes from the settings file only when that file loaded and holds
                    // ColorScheme. Otherwise the default setting is used. The stored object is
                    // cast to the enum, then to int, then back to the enum.
                    Office2007ColorTable.ColorScheme = (Office2007ColorScheme)(mSettingsInitialised && mSettings.TryGetSetting("ColorScheme", out style)
                        ? (int)(Office2007ColorScheme) style
                        : StruWalkerSettings.Default.ColorScheme);
                }   
            }
        }

        /// <summary>
        /// Works the same as the parameterless overload, but opens the dialog at the given group
        /// index.
        /// </summary>
        public void ShowOptionsForm(int groupIndex)
        {
            using (StruWalkerOptionsForm options = new StruWalkerOptionsForm(groupIndex))
            {
                System.Windows.Forms.DialogResult result = options.ShowDialog(this);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    if (options.RestartRequired)
                    {
                        if (System.Windows.Forms.MessageBox.Show(StruCadSystemStrings.RestartPromptCaption, StruCadSystemStrings.RestartTitleCaption,
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                        {
                            Close();
                            System.Windows.Forms.Application.Restart();
                        }
                    }

                    RefreshSettingsFile();

                    object style = null;
                    Office2007ColorTable.ColorScheme = (Office2007ColorScheme)(mSettingsInitialised && mSettings.TryGetSetting("ColorScheme", out style)
                        ? (int)(Office2007ColorScheme)style
                        : StruWalkerSettings.Default.ColorScheme);
                }
            }
        }

        /// <summary>
        /// Works the same as the parameterless overload, but opens the dialog at the named group.
        /// </summary>
        public void ShowOptionsForm(string groupName)
        {
            using (StruWalkerOptionsForm options = new StruWalkerOptionsForm(groupName))
            {
                System.Windows.Forms.DialogResult result = options.ShowDialog(this);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    if (options.RestartRequired)
                    {
                        if (System.Windows.Forms.MessageBox.Show(StruCadSystemStrings.RestartPromptCaption, StruCadSystemStrings.RestartTitleCaption,
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                        {
                            Close();
                            System.Windows.Forms.Application.Restart();
                        }
                    }

                    RefreshSettingsFile();

                    object style = null;
                    Office2007ColorTable.ColorScheme = (Office2007ColorScheme)(mSettingsInitialised && mSettings.TryGetSetting("ColorScheme", out style)
                        ? (int)(Office2007ColorScheme)style
                        : StruWalkerSettings.Default.ColorScheme);
                }
            }
        }

        /// <summary>
        /// Clears mSettings and resets the flag first. A missing file therefore leaves empty
        /// settings and a false flag, and otherwise the flag reports whether Read succeeded.
        /// </summary>
        private void RefreshSettingsFile()
        {
            mSettingsInitialised = false;
            mSettings.ClearSettings();
            if (File.Exists(SettingsFilePath))
            {
                mSettingsInitialised = mSettings.Read();
            }
        }

        /// <summary>
        /// Creates MaxSubMenuItems hidden buttons, keyed and captioned "Assembly 0" up to "Assembly
        /// N-1".
        /// </summary>
        private void InitialiseSelectAssemblySubMenuItems()
        {
            PopupMenuTool popupTool = (PopupMenuTool)mToolbarsManager.Tools["SelectAssembly"];

            for (int i = 0; i < MaxSubMenuItems; i++)
            {
                string buttonName = $"Assembly {i}";
                ButtonTool tool = new ButtonTool(buttonName);
                tool.SharedProps.Caption = buttonName;
                tool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                tool.SharedProps.Visible = false;
                // Each button is added to the manager's tool collection and then to the
                // SelectAssembly popup.
                mToolbarsManager.Tools.Add(tool);
                popupTool.Tools.Add(tool);
            }
        }
        #endregion Methods
    }
}
