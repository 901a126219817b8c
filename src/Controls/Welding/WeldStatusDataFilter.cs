/*
 * Converts weld status values to and from the text an Infragistics editor shows. Display text is
 * parsed back to a Weld.WeldStatusEnum with the localised enum parser. Enum values are formatted
 * with Weld.FormatStatus, and each value's text is cached in mWeldStatusText after first use.
 */
using System;
using System.Collections.Generic;

using Infragistics.Win;

using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{

    /// <summary>
    /// A data filter for converting weld status values to strings to be used by UltraGrid
    /// </summary>
    public class WeldStatusDataFilter : IEditorDataFilter
    {
        /// <summary>
        /// Caching
        /// </summary>
        Dictionary<Weld.WeldStatusEnum, String> mWeldStatusText = new Dictionary<Weld.WeldStatusEnum, string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public WeldStatusDataFilter()
        {
        }

        #region IEditorDataFilter Members

        public object Convert(EditorDataFilterConvertArgs conversionArgs)
        {
            // Converted from display text
            if (conversionArgs.Direction == ConversionDirection.DisplayToEditor)
            {
                // Only a string bound for a Weld.WeldStatusEnum target is parsed. Anything else
                // falls through to return null without setting Handled.
                if (conversionArgs.Value is String
                    && conversionArgs.DestinationType == typeof(Weld.WeldStatusEnum))
                {
                    conversionArgs.Handled = true;
                    return SystemStringHandler.ParseLocalisedEnumValue((conversionArgs.DestinationType as Type), 
                        (conversionArgs.Value as String));
                }
            }
            else if (conversionArgs.Direction == ConversionDirection.EditorToDisplay)
            {
                if (conversionArgs.Value is System.Enum)
                {
                    conversionArgs.Handled = true;
                    Weld.WeldStatusEnum sval = (Weld.WeldStatusEnum)conversionArgs.Value;

                    String strVal = null;
                    // Each status is formatted at most once per filter instance; later conversions
                    // of the same value read the dictionary.
                    if (!mWeldStatusText.TryGetValue(sval, out strVal))
                    {
                        strVal = TALLENEX.Applications.StruWalker.Controls.Welding.Weld.FormatStatus(sval);
                        mWeldStatusText.Add(sval, strVal);
                    }

                    return strVal;
                }
            }
            // Conversions not handled above return null, with Handled left as it was.
            return null;
        }
        #endregion
    }
}
