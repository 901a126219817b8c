/*
 * Drives the main StruWalker window through its ribbon and the shell's menu strip, checking which
 * tabs hold a tool and what opening or clicking a tool does. Each test starts the window with the
 * sample model and works inside a using on the shell, so the shell is disposed when the test ends.
 * After a drop-down opens, Application.DoEvents pumps messages so its items and hosted controls
 * are built before they are inspected. TabsHolding and OpenAttributesTool are the shared helpers:
 * the first reads the ribbon, and the second walks the menu the way a user would. Tests that open
 * nested menus close them again from the outermost item.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Graphics3D;
using Xunit;

namespace StruWalker.Tests
{
    public class RibbonTests
    {
        /// <summary>The keys of the ribbon tabs a tool is placed in.</summary>
        private static string[] TabsHolding(MainStruWalkerForm form, string key)
        {
            // Tabs are filtered rather than groups, so a tab that holds the key in two of its
            // groups still yields its key only once. An empty array means no tab holds the tool,
            // and a longer one means the tool sits on several tabs.
            return MainWindowTests.Toolbars(form).Ribbon.Tabs.Where(tab => tab.Groups.Any(group => group.Tools.Exists(key))).Select(tab => tab.Key).ToArray();
        }

        [Fact]
        public void ComparisonRunsFromTheCompareTabAndListsTheRemovedPart()
        {
            // The out shell owns the MainMenuStrip that later asserts read, and the using below
            // disposes it when the test ends.
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                // Twice: opening the mode again starts afresh, the model shown in its own colours, the Compare tab in the menu.
                Color[] colours = form.StruWalkerControl.GetAllEntities().Select(entity => entity.DisplayColor).ToArray();
                // The colours are captured once, before the loop, so the second round also proves
                // that closing the mode in the first round restored every part's own colour.
                for (int round = 0; round < 2; round++)
                {
                    MainWindowTests.Click(form, "ComparisonMode");
                    // The Compare tab must be the only tab holding LoadModel, and also the only
                    // tab holding Compare. A copy of either tool on another tab would lengthen the
                    // array and fail the assert.
                    Assert.Equal(new[] { "Compare" }, TabsHolding(form, "LoadModel"));
                    Assert.Equal(new[] { "Compare" }, TabsHolding(form, "Compare"));
                    Assert.All(form.StruWalkerControl.GetAllEntities(), entity => Assert.True(entity.ShowEdges && entity.ShowFaces));
                    Assert.Equal(colours, form.StruWalkerControl.GetAllEntities().Select(entity => entity.DisplayColor));
                    Assert.Contains(shell.MainMenuStrip.Items.OfType<ToolStripMenuItem>(), item => item.Text == "Compare" && item.Visible);

                    // The second model as Load Model's import hands it on, then Compare.
                    StruWalkerDocument revision = BswxFile.Read(form.StruWalkerControl.StruWalkerDocument.DocumentPath, out CameraSetup? camera);
                    // Single fails unless the model has exactly one part named P1. Removing it
                    // makes P1 the only difference between the two models.
                    revision.Models.Single().RemoveEntity(revision.Models.Single().Entities.Single(e => e.Name == "P1"));
                    Ui.Call(form, "StruWalkerControl_AlternateModelImportCompleted", form.StruWalkerControl, new ModelImportCompleteEventArgs(revision));
                    MainWindowTests.Click(form, "Compare");

                    ComparisonModeControl panel = Ui.Field<ComparisonModeControl>(form, "mComparisonModeControl");
                    // Each grid row's ListObject is an UltraDataRow whose Tag holds the entity and
                    // whose "Change" column holds the status text. The as cast and ?. let rows
                    // that have no entity tag simply fail to match instead of throwing.
                    Assert.Contains(Ui.DataRows(panel.GridCompare).Select(row => (UltraDataRow)row.ListObject),
                        row => (row.Tag as Entity)?.Name == "P1" && (string)row["Change"] == "Removed");
                    MainWindowTests.Click(form, "CloseComparisonMode");
                    // After the mode closes, the Compare tab must be hidden again. The next round
                    // then reopens the mode from this closed state.
                    Assert.False(MainWindowTests.Toolbars(form).Ribbon.Tabs["Compare"].Visible);
                    // Closing shows again the unchanged parts the comparison left out.
                    Assert.All(form.StruWalkerControl.GetAllEntities(), entity => Assert.True(entity.ShowEdges && entity.ShowFaces));
                }
            }
        }

        /// <summary>Opens View > Attributes > the tool's drop-down in the shell's menu, as a user does; returns the tool's item.</summary>
        private static ToolStripMenuItem OpenAttributesTool(ShellForm shell, string key)
        {
            // The View item is found through the RibbonTab in its Tag, not through its text. First
            // throws if the menu has no such item.
            ToolStripMenuItem view = shell.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(item => (item.Tag as RibbonTab)?.Caption == "View");
            view.ShowDropDown();
            ToolStripMenuItem attributes = view.DropDownItems.OfType<ToolStripMenuItem>().First(item => item.Text == "Attributes");
            attributes.ShowDropDown();
            // Tool items are matched by the ToolBase key in their Tag, because their captions may
            // differ from the keys that tests use.
            ToolStripMenuItem tool = attributes.DropDownItems.OfType<ToolStripMenuItem>().First(item => (item.Tag as ToolBase)?.Key == key);
            tool.ShowDropDown();
            // Pumping messages lets all three nested drop-downs finish opening and filling before
            // the caller inspects the tool's items.
            Application.DoEvents();
            return tool;
        }

        [Fact]
        public void OpeningAnotherTabsMenuAndAnsweringYesLeavesComparisonModeWithThatMenuOpen()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                MainWindowTests.Click(form, "ComparisonMode");
                ToolStripMenuItem modelTab = shell.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(item => (item.Tag as RibbonTab)?.Caption == "Model");
                // Opening another tab's menu while comparison mode is on is expected to ask a
                // question. The second lambda answers Yes on the box that appears.
                Ui.Answering(() => modelTab.ShowDropDown(), box => box.DialogResult = DialogResult.Yes);
                Application.DoEvents();

                Assert.False(MainWindowTests.Toolbars(form).Ribbon.Tabs["Compare"].Visible);
                // The item must still belong to the shell's menu strip, and its drop-down must
                // still be open. This shows that leaving the mode neither replaced nor closed the
                // menu the user opened.
                Assert.Same(shell.MainMenuStrip, modelTab.Owner);
                Assert.True(modelTab.DropDown.Visible);
                // The drop-down is closed before the shell is disposed.
                modelTab.HideDropDown();
            }
        }

        [Fact]
        public void AttachmentEditorsOpenFromTheContextMenuOfASelectedPartAndNotFromTheRibbon()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                // C1 is selected first, because the attachment editors are reached through the
                // context menu of a selected part.
                MainWindowTests.Select(form.StruWalkerControl, "C1");
                ContextMenuStrip menu = form.StruWalkerControl.ContextMenuStrip;
                menu.Show(form.StruWalkerControl, Point.Empty);
                foreach (string key in new[] { "FileAttachments", "LinkAttachments" })
                {
                    // Neither attachment tool may sit on any ribbon tab.
                    Assert.Empty(TabsHolding(form, key));
                    // Single fails if the context menu has zero or several items carrying this
                    // key.
                    ToolStripMenuItem item = menu.Items.OfType<ToolStripMenuItem>().Single(i => (i.Tag as ToolBase)?.Key == key);
                    item.ShowDropDown();
                    Application.DoEvents();
                    // The drop-down must host the very same control instance that the toolbar's
                    // popup tool holds, which Assert.Same checks by reference rather than by
                    // equality.
                    Assert.Same(((PopupControlContainerTool)MainWindowTests.Toolbars(form).Tools[key]).Control,
                        item.DropDownItems.OfType<ToolStripControlHost>().Single().Control);
                    item.HideDropDown();
                }
                menu.Close();
            }
        }

        [Fact]
        public void ChoosingNoGroundUnchecksAndTurnsOffTheGroundPlane()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                StateButtonTool groundPlane = (StateButtonTool)MainWindowTests.Toolbars(form).Tools["DisplayGroundPlane"];
                // Setting Checked in code must be enough to turn on the control's
                // DisplayGroundPlane, without any click.
                groundPlane.Checked = true;
                Assert.True(form.StruWalkerControl.DisplayGroundPlane);

                ((StateButtonTool)MainWindowTests.Toolbars(form).Tools["NoGround"]).Checked = true;
                // Checking NoGround must clear both the ground plane tool's check and the
                // control's setting.
                Assert.False(groundPlane.Checked);
                Assert.False(form.StruWalkerControl.DisplayGroundPlane);
            }
        }

        [Fact]
        public void TypingALengthInTheArrowLengthBoxOfTheMenuAndEnterOrClosingTheMenuAppliesItToTheLabels()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                MainWindowTests.Select(form.StruWalkerControl, "B1");
                PopupGalleryTool gallery = (PopupGalleryTool)MainWindowTests.Toolbars(form).Tools["Label by Attribute"];
                // The gallery item is found through the AttributeDefinition in its Tag, by the
                // attribute name "Profile".
                gallery.SelectedItem = gallery.Items.First(i => (i.Tag as AttributeDefinition)?.Name == "Profile");
                // The click handler receives a freshly built GalleryToolItemEventArgs for the
                // selected Profile item. This should give B1 exactly one attribute annotation,
                // which Single on the next line requires.
                Ui.Call(form, "LabelByAttribute_GalleryToolItemClick", MainWindowTests.Toolbars(form), new GalleryToolItemEventArgs(gallery, gallery.SelectedItem, null));
                Annotation label = form.StruWalkerControl.StruWalkerDocument.Models.Single().AttributeAnnotations.Single();

                ToolStripMenuItem arrow = OpenAttributesTool(shell, "LabelAttribArrowLength");
                ToolStripTextBox box = arrow.DropDownItems.OfType<ToolStripTextBox>().Single();
                // A click on the item shuts and reopens its menu, which refills while the box has the focus.
                System.Exception fault = null;
                // Any exception raised on the UI thread while the menu refills is recorded instead
                // of being shown. The handler is removed again after the refresh, so later tests
                // are not affected.
                System.Threading.ThreadExceptionEventHandler record = (sender, e) => fault = e.Exception;
                Application.ThreadException += record;
                box.TextBox.Focus();
                arrow.HideDropDown();
                arrow.ShowDropDown();
                Application.DoEvents();
                box.TextBox.Refresh();
                Application.ThreadException -= record;
                Assert.Null(fault);
                // The box stays in its menu (its control on the drop-down, so it paints and takes the keys), showing the length.
                Assert.Same(arrow.DropDown, box.TextBox.Parent);
                // The box must show the label's current arrow length, 500, as soon as it appears.
                Assert.Equal("500", box.Text);
                box.Text = "2500";
                // OnKeyDown is protected on Control, so reflection calls it to deliver Enter
                // straight to the text box, without the menu seeing the key.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box.TextBox, new object[] { new KeyEventArgs(Keys.Enter) });

                // The arrow length is read back as the label's end Z minus its start Z. Typing
                // 2500 and pressing Enter must make that difference exactly 2500.
                Assert.Equal(2500, label.EndPosition.Z - label.StartPosition.Z);
                // Mono's menu takes Enter itself, to close: closing the menu takes the text too.
                box.Text = "3000";
                ((ToolStripMenuItem)arrow.OwnerItem.OwnerItem).HideDropDown();
                // Hiding the menu two levels up (tool, then Attributes, then View) must apply the
                // 3000 typed before. No Enter is pressed this time.
                Assert.Equal(3000, label.EndPosition.Z - label.StartPosition.Z);
            }
        }

        [Fact]
        public void APopupToolShowsItsControlAtItsOriginAndSizeEachTimeItOpens()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                // The hosted control's size is captured before the popup first opens, so both
                // rounds compare against that original size.
                Control hosted = ((PopupControlContainerTool)MainWindowTests.Toolbars(form).Tools["FindByAttribute"]).Control;
                Size size = hosted.Size;
                // Two rounds check that a second opening neither moves nor resizes the control.
                for (int i = 0; i < 2; i++)
                {
                    ToolStripMenuItem find = OpenAttributesTool(shell, "FindByAttribute");
                    // The control's bounds must start at its host item's location and keep the
                    // original size. For example, a host at (2, 3) and a 200×150 control must give
                    // the bounds (2, 3, 200, 150) in both rounds.
                    Assert.Equal(new Rectangle(find.DropDownItems.OfType<ToolStripControlHost>().Single().Bounds.Location, size), hosted.Bounds);
                    ((ToolStripMenuItem)find.OwnerItem.OwnerItem).HideDropDown();
                }
            }
        }

        [Fact]
        public void TheUserAttributesPopupShowsItsControlWholeAndAddsAnAttribute()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                Control hosted = ((PopupControlContainerTool)MainWindowTests.Toolbars(form).Tools["UserAttributes"]).Control;
                Size size = hosted.Size;
                ToolStripMenuItem userAttributes = OpenAttributesTool(shell, "UserAttributes");
                // Opening the popup must neither shrink nor grow the control.
                Assert.Equal(size, hosted.Size);

                Ui.Field<TextBox>(hosted, "mNameBox").Text = "Grade";
                // Single fails if mAddPanel holds more than one button. The attribute is checked
                // only after the menu has closed.
                Ui.Field<FlowLayoutPanel>(hosted, "mAddPanel").Controls.OfType<Button>().Single().PerformClick();
                ((ToolStripMenuItem)userAttributes.OwnerItem.OwnerItem).HideDropDown();
                Assert.Contains(form.StruWalkerControl.StruWalkerDocument.GetAllUniqueAttributes(), a => a.Name == "Grade");
            }
        }

        [Fact]
        public void TheClashPanelsImageOnlyButtonsShowTheirCaptionsWhileTheirArtIsBlank()
        {
            // This test uses the bare control in a plain form, not the main window.
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                ClashToolControl panel = new ClashToolControl(control.StruWalkerDocument.ClashJobs);
                using (new PanelHost(control, panel))
                {
                    // Descendants walks every nested control, so tool strips at any depth inside
                    // the panel are searched.
                    ToolStripItem add = Descendants(panel).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>())
                        .Single(item => (item.Tag as ToolBase)?.Key == "AddClashJob");
                    Assert.Equal("Add clash job", add.Text);
                    // With Text as its display style, the tool shows its caption instead of its
                    // blank image.
                    Assert.Equal(ToolStripItemDisplayStyle.Text, add.DisplayStyle);
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            // The recursion is depth first: each child comes before its own descendants. A control
            // with no children yields an empty sequence, which ends the recursion.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        [Fact]
        public void TheWeldExportsSitOnlyOnTheWeldingTabWhereTheSessionIsOpen()
        {
            // The form is built with an empty string and is never shown. Only its ribbon layout is
            // read.
            using (MainStruWalkerForm form = new MainStruWalkerForm(string.Empty))
            {
                Assert.Equal(new[] { "Welding" }, TabsHolding(form, "Export AWS"));
                Assert.Equal(new[] { "Welding" }, TabsHolding(form, "Export Weld Marking"));
            }
        }
    }
}
