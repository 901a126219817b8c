/*
 * Checks that the options dialog stores what the user picks and reads it back, by reaching its
 * private controls and handlers through reflection and never showing the dialog except in one
 * test. The main test sets controls, calls the private OK handler, and checks three readers: a
 * reopened dialog, the main window's settings after RefreshSettingsFile, and a dialog opened after
 * the options file is deleted. It keeps the machine-wide options file and the Units setting
 * beforehand and puts both back in finally. The other tests cover an empty length blocking OK,
 * which changes ask for a restart, and the first units item's text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls.Forms;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Utility;
using Xunit;

namespace StruWalker.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Instance plus NonPublic reaches the form's private fields and handlers; a name these
        /// flags do not find gives null, and the GetValue or Invoke that follows then throws.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Machine-wide path under CommonApplicationData, so every run on the machine reads and
        /// writes the same file.
        /// </summary>
        private static readonly string OptionsFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Northgate Systems\\BIMReview\\"), "BIMReviewOptions.xml");

        /// <summary>
        /// A wrong field name throws on the null from GetField, and a field of another control type
        /// throws InvalidCastException.
        /// </summary>
        private static UltraComboEditor Combo(StruWalkerOptionsForm options, string name)
        {
            return (UltraComboEditor)typeof(StruWalkerOptionsForm).GetField(name, Private).GetValue(options);
        }

        private static UltraColorPicker Picker(StruWalkerOptionsForm options, string name)
        {
            return (UltraColorPicker)typeof(StruWalkerOptionsForm).GetField(name, Private).GetValue(options);
        }

        [Fact]
        public void TheOptionsSavedOnOkAreReadBackByTheFormAndTheMainWindow()
        {
            // The options file is shared by every run on the machine: it is written over, never deleted while in use.
            string kept = File.Exists(OptionsFile) ? File.ReadAllText(OptionsFile) : null;
            // OK writes the units into the application settings, so the value from before the test
            // is kept and saved back in finally.
            UnitsOfMeasurement units = StruWalkerSettings.Default.Units;
            string toolDiameter;
            try
            {
                using (StruWalkerOptionsForm options = new StruWalkerOptionsForm())
                {
                    Combo(options, "mUnitsComboEditor").SelectedIndex = 1;
                    // Read after units index 1 is chosen, so it is the text the reopened form,
                    // also on index 1, must show again.
                    toolDiameter = Ui.Field<Control>(options, "mToolDiameterMaskedEdit").Text;
                    Combo(options, "mColourSchemeComboEditor").SelectedIndex = 2;
                    Combo(options, "mNumbersOnMainPartComboEditor").SelectedIndex = 2;
                    Combo(options, "mNumbersOnSecondaryPartsComboEditor").SelectedIndex = 0;
                    Combo(options, "mSquareHoleandSlotOriginComboEditor").SelectedIndex = 0;
                    Combo(options, "mDstvLengthOption").SelectedIndex = 1;
                    Picker(options, "mHighlightColorColorPicker").Color = Color.Red;
                    Picker(options, "mSolidBackgroundColorPicker").Color = Color.Blue;
                    // Lite mode or the load filter left in the machine-wide file by another run stays out of this run's settings.
                    foreach (string box in new[] { "mLiteModeCheckBox", "mFilterModelCheckBox" })
                        ((CheckBox)typeof(StruWalkerOptionsForm).GetField(box, Private).GetValue(options)).Checked = false;

                    // Calls the click handler directly with a null sender; the DialogResult it
                    // leaves on the form shows OK finished without rejecting any value.
                    typeof(StruWalkerOptionsForm).GetMethod("OkButton_Click", Private).Invoke(options, new object[] { null, EventArgs.Empty });

                    Assert.Equal(DialogResult.OK, options.DialogResult);
                }

                // A fresh instance has only the saved options to go on, so each assert below
                // checks a value written by OK.
                using (StruWalkerOptionsForm reopened = new StruWalkerOptionsForm())
                {
                    Assert.Equal(2, Combo(reopened, "mColourSchemeComboEditor").SelectedIndex);
                    Assert.Equal(1, Combo(reopened, "mUnitsComboEditor").SelectedIndex);
                    Assert.Equal(toolDiameter, Ui.Field<Control>(reopened, "mToolDiameterMaskedEdit").Text);
                    Assert.Equal(2, Combo(reopened, "mNumbersOnMainPartComboEditor").SelectedIndex);
                    Assert.Equal(0, Combo(reopened, "mNumbersOnSecondaryPartsComboEditor").SelectedIndex);
                    Assert.Equal(Color.Red, Picker(reopened, "mHighlightColorColorPicker").Color);
                    Assert.Equal(Color.Blue, Picker(reopened, "mSolidBackgroundColorPicker").Color);
                }

                // Start hands back the shell too; disposing the shell ends the main window at the
                // end of the block.
                MainStruWalkerForm form = MainWindowTests.Start(out ShellForm shell);
                using (shell)
                {
                    // Reloads the private mSettings from the saved file; ColorScheme must then
                    // equal 2, the colour scheme combo index chosen above.
                    typeof(MainStruWalkerForm).GetMethod("RefreshSettingsFile", Private).Invoke(form, null);
                    SettingsFile settings = (SettingsFile)typeof(MainStruWalkerForm).GetField("mSettings", Private).GetValue(form);

                    Assert.True(settings.TryGetSetting("ColorScheme", out object scheme));
                    // Convert.ToInt32 accepts the stored value whether it comes back as a number
                    // or as numeric text.
                    Assert.Equal(2, Convert.ToInt32(scheme));
                }

                // With no options file the form reads the application settings that the same OK saved.
                File.Delete(OptionsFile);
                // The DSTV length option and both colours are checked here, so they come from the
                // application settings and not from the deleted file.
                using (StruWalkerOptionsForm fromSettings = new StruWalkerOptionsForm())
                {
                    Assert.Equal(1, Combo(fromSettings, "mDstvLengthOption").SelectedIndex);
                    Assert.Equal(Color.Red, Picker(fromSettings, "mHighlightColorColorPicker").Color);
                    Assert.Equal(Color.Blue, Picker(fromSettings, "mSolidBackgroundColorPicker").Color);
                }
            }
            finally
            {
                StruWalkerSettings.Default.Units = units;
                StruWalkerSettings.Default.Save();
                // If no options file existed before the test, the one it wrote is deleted, so the
                // machine is left as found.
                if (kept != null)
                    File.WriteAllText(OptionsFile, kept);
                else
                    File.Delete(OptionsFile);
            }
        }

        [Fact]
        public void AnEmptyLengthLeavesTheOptionsDialogOpenWithItsError()
        {
            using (StruWalkerOptionsForm options = new StruWalkerOptionsForm())
            {
                ((Control)typeof(StruWalkerOptionsForm).GetField("mScribinglineLinelengthMaskedEdit", Private).GetValue(options)).Text = string.Empty;
                Exception error = null;
                bool open = false;
                // The click runs inside Shown because ShowDialog blocks until the form closes, and
                // Visible only means something while the dialog is up.
                options.Shown += (sender, e) =>
                {
                    // Record.Exception catches what the click throws, so the handler still reaches
                    // Close below.
                    error = Record.Exception(() => ((Button)typeof(StruWalkerOptionsForm).GetField("mOkButton", Private).GetValue(options)).PerformClick());
                    open = options.Visible && options.DialogResult == DialogResult.None;
                    // Closing ends the modal loop; without it ShowDialog would never return and
                    // the test would hang.
                    options.Close();
                };
                options.ShowDialog();

                Assert.IsType<FormatException>(error);
                // Still visible with DialogResult None after the failed click means OK did not
                // close the dialog.
                Assert.True(open);
            }
        }

        [Fact]
        public void OnlyAnOptionThatTakesEffectAtTheNextStartAsksForARestart()
        {
            using (StruWalkerOptionsForm options = new StruWalkerOptionsForm())
            {
                UltraComboEditor scheme = Combo(options, "mColourSchemeComboEditor");
                // Picks an index different from the current one: 1 becomes 2, anything else
                // becomes 1, so a change always happens.
                scheme.SelectedIndex = scheme.SelectedIndex == 1 ? 2 : 1;
                Assert.False(options.RestartRequired);

                CheckBox liteMode = (CheckBox)typeof(StruWalkerOptionsForm).GetField("mLiteModeCheckBox", Private).GetValue(options);
                // Toggling guarantees a change whatever state the saved options left the box in.
                liteMode.Checked = !liteMode.Checked;
                Assert.True(options.RestartRequired);
            }
        }

        [Fact]
        public void TheUnitsListNamesTheMetricUnitsPlainly()
        {
            using (StruWalkerOptionsForm options = new StruWalkerOptionsForm())
                Assert.Equal("Metric", Combo(options, "mUnitsComboEditor").Items[0].DisplayText);
        }
    }
}
