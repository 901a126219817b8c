/*
 * Fills the options form's length, radius and angle editors, either from the loaded settings store
 * `mSettings` or from the application defaults in `StruWalkerSettings.Default`. Both methods
 * follow the same pattern: for each group of values they branch on the units. In metric, an editor
 * receives the stored value's plain `ToString` text. In imperial, the value is cast to `Length`,
 * formatted with `ToString(UnitsOfMeasurement.Imperial, 64)`, stripped of trailing double-quote
 * characters and left-padded with spaces to `ImperialCharacterLength`. The settings-file path
 * falls back to the defaults only for the notch rounding radius, and skips a cut-angle editor
 * whose key is absent. The two cut-angle editors take doubles and are not unit-converted in either
 * method.
 */
namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    using TALLENEX.Shared;
    using TALLENEX.Shared.Controls;
    using TALLENEX.Shared.Controls.Forms;
    using TALLENEX.Shared.Utility;
    using TALLENEX.Applications.StruWalker.Core;
    using TALLENEX.Applications.StruWalker.Core.Properties;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinMaskedEdit;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinToolbars;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// This form allows users to modify application settings.
    /// </summary>
    public partial class StruWalkerOptionsForm : BaseFormLite
    {
        #region Private Methods

        /// <summary>
        /// Initialises the long value settings from the settings file.  If there is no setting, it uses the application settings default value.
        /// </summary>
        /// <param name="units">The units of measurement the values are shown in.</param>
        private void InitialiseUnitOptionValuesFromSettingsFile(UnitsOfMeasurement units)
        {
            // Centreline lengths.
            if (units == UnitsOfMeasurement.Metric)
            {
                // Metric text is whatever the stored object's own `ToString` yields, with no
                // rounding or padding, so the editor shows the value in the form it was saved.
                mPlateCentrelineLengthMaskedEdit.Value = mSettings["PlateCentrelineLength"].ToString();
                mOtherCentrelineLengthMaskedEdit.Value = mSettings["OthersCentrelineLength"].ToString();
                mCountermarkerLengthMaskedEdit.Value = mSettings["CountermarkerLength"].ToString();

                // The scribing-line values go through the same per-unit handling as the centreline
                // and countermarker lengths above.
                mScribinglineMinLengthMaskedEdit.Value = mSettings["ScribinglineMinLength"].ToString();
                mScribinglineLinelengthMaskedEdit.Value = mSettings["ScribinglineLength"].ToString();
                mScribinglineSpacelengthMaskedEdit.Value = mSettings["ScribinglineSpacelength"].ToString();
            }
            else
            {

                // The `(double)` cast unboxes the stored object, which must be a boxed double; a
                // boxed int, float or decimal would throw `InvalidCastException` here.
                // `TrimEnd('"')` removes every trailing double-quote character. `PadLeft` only
                // adds spaces and never shortens, so text already at or beyond
                // `ImperialCharacterLength` passes through unchanged. For example, a 5-character
                // result with a width of 8 gains 3 leading spaces.
                mPlateCentrelineLengthMaskedEdit.Value = ((Length)(double)mSettings["PlateCentrelineLength"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mOtherCentrelineLengthMaskedEdit.Value = ((Length)(double)mSettings["OthersCentrelineLength"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mCountermarkerLengthMaskedEdit.Value = ((Length)(double)mSettings["CountermarkerLength"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mScribinglineMinLengthMaskedEdit.Value = ((Length)(double)mSettings["ScribinglineMinLength"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mScribinglineLinelengthMaskedEdit.Value = ((Length)(double)mSettings["ScribinglineLength"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mScribinglineSpacelengthMaskedEdit.Value = ((Length)(double)mSettings["ScribinglineSpacelength"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
            }

            // Miscellaneous settings.
            if (units == UnitsOfMeasurement.Metric)
            {
                // The misc distances, text heights and tool sizes follow the same metric rule: the
                // stored object's text is used as is.
                mMinimumEdgeDistanceMaskedEdit.Value = mSettings["MinimumEdgeDistance"].ToString();
                mMinimumHoleDistanceMaskedEdit.Value = mSettings["MinimumHoleDistance"].ToString();
                mMinimumTextHeightMaskedEdit.Value = mSettings["MinimumTextHeight"].ToString();
                mPreferredTextHeightMaskedEdit.Value = mSettings["PreferredTextHeight"].ToString();
                mToolDiameterMaskedEdit.Value = mSettings["ToolDiameter"].ToString();
                mToolSafetyMarginMaskedEdit.Value = mSettings["ToolSafetyMargin"].ToString();
            }
            else
            {
                // Each line repeats the unbox, `Length` cast, imperial format, trim and pad chain
                // used for the centreline group. A change to that formatting must be made on every
                // such line in both methods to stay consistent.
                mMinimumEdgeDistanceMaskedEdit.Value = ((Length)(double)mSettings["MinimumEdgeDistance"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mMinimumHoleDistanceMaskedEdit.Value = ((Length)(double)mSettings["MinimumHoleDistance"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mMinimumTextHeightMaskedEdit.Value = ((Length)(double)mSettings["MinimumTextHeight"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mPreferredTextHeightMaskedEdit.Value = ((Length)(double)mSettings["PreferredTextHeight"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mToolDiameterMaskedEdit.Value = ((Length)(double)mSettings["ToolDiameter"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mToolSafetyMarginMaskedEdit.Value = ((Length)(double)mSettings["ToolSafetyMargin"]).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
            }

            // Notch rounding.
            if (units == UnitsOfMeasurement.Metric)
            {
                // Unlike the keys above, which are read straight through the indexer, the notch
                // rounding radius is looked up with `TryGetSetting`. A settings file without this
                // key still yields a value.
                object notchRoundingRadius;
                if (mSettings.TryGetSetting("DefaultNotchRoundingRadius", out notchRoundingRadius))
                {
                    // A stored value is shown through its own `ToString`, matching the other
                    // metric fields.
                    mDefaultNotchRoundingRadiusEdit.Value = notchRoundingRadius.ToString();
                }
                else
                {
                    // When the key is absent, the application default is shown instead, so the
                    // editor is never left at its previous content on this path.
                    mDefaultNotchRoundingRadiusEdit.Value = StruWalkerSettings.Default.DefaultNotchRoundingRadius.ToString();
                }
            }
            else
            {
                object notchRoundingRadius;
                if (mSettings.TryGetSetting("DefaultNotchRoundingRadius", out notchRoundingRadius))
                {
                    // The found object is unboxed as a double before the `Length` cast, so it
                    // carries the same boxed-double requirement as the other imperial fields.
                    mDefaultNotchRoundingRadiusEdit.Value = ((Length)(double)notchRoundingRadius).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                }
                else
                {
                    // The default is a typed property, so it is cast to `Length` directly without
                    // the unboxing step used for values from the settings store.
                    mDefaultNotchRoundingRadiusEdit.Value = ((Length)StruWalkerSettings.Default.DefaultNotchRoundingRadius).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                }
            }

            // Machine cut-mitre.
            if (mSettings.TryGetSetting("MachineMitreMinCutAngle", out object machineMitreMinCutAngle))
            {
                // The angle is assigned as a double, not as text, and is not converted for the
                // selected units. If the key is missing, this editor keeps whatever value it
                // already held.
                mMachineMitreMinCutAngleEdit.Value = (double)machineMitreMinCutAngle;
            }

            // The maximum angle is looked up independently of the minimum, so either one can be
            // set while the other is left untouched. Nothing here checks that the minimum is below
            // the maximum.
            if (mSettings.TryGetSetting("MachineMitreMaxCutAngle", out object machineMitreMaxCutAngle))
            {
                mMachineMitreMaxCutAngleEdit.Value = (double)machineMitreMaxCutAngle;
            }
        }

        /// <summary>
        /// Initialises the long value settings from the application default settings.
        /// </summary>
        /// <param name="units">The units of measurement the values are shown in.</param>
        private void InitialiseUnitOptionValuesFromStruWalkerSettings(UnitsOfMeasurement units)
        {
            // Centreline lengths.
            if (units == UnitsOfMeasurement.Metric)
            {
                // Unlike the settings-file method, this one reads only from
                // `StruWalkerSettings.Default`, so it does not depend on `mSettings` holding any
                // keys.
                mPlateCentrelineLengthMaskedEdit.Value = StruWalkerSettings.Default.PlateCentrelineLength.ToString();
                mOtherCentrelineLengthMaskedEdit.Value = StruWalkerSettings.Default.OthersCentrelineLength.ToString();
                mCountermarkerLengthMaskedEdit.Value = StruWalkerSettings.Default.CountermarkerLength.ToString();

                mScribinglineMinLengthMaskedEdit.Value = StruWalkerSettings.Default.ScribinglineMinLength.ToString();
                mScribinglineLinelengthMaskedEdit.Value = StruWalkerSettings.Default.ScribinglineLength.ToString();
                mScribinglineSpacelengthMaskedEdit.Value = StruWalkerSettings.Default.ScribinglineSpacelength.ToString();
            }
            else
            {
                // The imperial conversion matches the settings-file method, except that the typed
                // default values are cast to `Length` without unboxing.
                mPlateCentrelineLengthMaskedEdit.Value = ((Length)StruWalkerSettings.Default.PlateCentrelineLength).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mOtherCentrelineLengthMaskedEdit.Value = ((Length)StruWalkerSettings.Default.OthersCentrelineLength).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mCountermarkerLengthMaskedEdit.Value = ((Length)StruWalkerSettings.Default.CountermarkerLength).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mScribinglineMinLengthMaskedEdit.Value = ((Length)StruWalkerSettings.Default.ScribinglineMinLength).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mScribinglineLinelengthMaskedEdit.Value = ((Length)StruWalkerSettings.Default.ScribinglineLength).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mScribinglineSpacelengthMaskedEdit.Value = ((Length)StruWalkerSettings.Default.ScribinglineSpacelength).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
            }

            // Miscellaneous settings.
            if (units == UnitsOfMeasurement.Metric)
            {
                // The misc defaults are written as their plain `ToString` text in metric, the same
                // as the values loaded from file.
                mMinimumEdgeDistanceMaskedEdit.Value = StruWalkerSettings.Default.MinimumEdgeDistance.ToString();
                mMinimumHoleDistanceMaskedEdit.Value = StruWalkerSettings.Default.MinimumHoleDistance.ToString();
                mMinimumTextHeightMaskedEdit.Value = StruWalkerSettings.Default.MinimumTextHeight.ToString();
                mPreferredTextHeightMaskedEdit.Value = StruWalkerSettings.Default.PreferredTextHeight.ToString();
                mToolDiameterMaskedEdit.Value = StruWalkerSettings.Default.ToolDiameter.ToString();
                mToolSafetyMarginMaskedEdit.Value = StruWalkerSettings.Default.ToolSafetyMargin.ToString();
            }
            else
            {
                // The padding to `ImperialCharacterLength` keeps these strings aligned the same
                // way as the values produced by the settings-file method.
                mMinimumEdgeDistanceMaskedEdit.Value = ((Length)StruWalkerSettings.Default.MinimumEdgeDistance).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mMinimumHoleDistanceMaskedEdit.Value = ((Length)StruWalkerSettings.Default.MinimumHoleDistance).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mMinimumTextHeightMaskedEdit.Value = ((Length)StruWalkerSettings.Default.MinimumTextHeight).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mPreferredTextHeightMaskedEdit.Value = ((Length)StruWalkerSettings.Default.PreferredTextHeight).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mToolDiameterMaskedEdit.Value = ((Length)StruWalkerSettings.Default.ToolDiameter).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
                mToolSafetyMarginMaskedEdit.Value = ((Length)StruWalkerSettings.Default.ToolSafetyMargin).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
            }

            // Notch rounding.
            if (units == UnitsOfMeasurement.Metric)
            {
                // With no lookup to fail, the notch radius here is always taken from the defaults.
                mDefaultNotchRoundingRadiusEdit.Value = StruWalkerSettings.Default.DefaultNotchRoundingRadius.ToString();
            }
            else
            {
                // This is the same formatting chain as the fallback branch in the settings-file
                // method, so both paths show an identical string for the default radius.
                mDefaultNotchRoundingRadiusEdit.Value = ((Length)StruWalkerSettings.Default.DefaultNotchRoundingRadius).ToString(UnitsOfMeasurement.Imperial, 64).TrimEnd('"').PadLeft(ImperialCharacterLength, ' ');
            }

            // Machine cut-mitre.
            mMachineMitreMinCutAngleEdit.Value = StruWalkerSettings.Default.MachineMitreMinCutAngle;
            // Both cut-angle editors, here and on the line above, are overwritten unconditionally
            // with the default doubles, whatever the units. The settings-file method, by contrast,
            // leaves them alone when a key is missing.
            mMachineMitreMaxCutAngleEdit.Value = StruWalkerSettings.Default.MachineMitreMaxCutAngle;
        }

        #endregion Private Methods
    }
}
