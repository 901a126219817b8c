/*
 * Holds the static string keys and a one-byte version value for the partial ClashToolControl
 * class, plus a nested enum whose six names share just two underlying values.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.Controls;
namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class ClashToolControl : BaseToolControl
    {
        #region Static Fields

        /// <summary>
        /// Because these are static readonly and not const, they are not compile-time constants, so
        /// they cannot serve as switch case labels or attribute arguments.
        /// </summary>
        private static readonly string ClashJobNameColumnKey = "ClashJobName";
        private static readonly string ClashJobTotalColumnKey = "ClashJobTotal";
        private static readonly string ClashJobResultWarningColumnKey = "ClashJobWarning";
        private static readonly string ClashJobStatusColumnKey = "ClashJobStatus";
        private static readonly string ClashJobIdentifierColumnKey = "ClashJobIdentifier";

        /// <summary>
        /// Each value must stay distinct within its group, since two entries with the same key
        /// string could not be told apart by that key.
        /// </summary>
        private static readonly string SelectionGroupModelColumnKey = "SelectionGroupModel";
        private static readonly string SelectionGroupSelectionColumnKey = "SelectionGroupSelection";
        private static readonly string SelectionGroupValueColumnKey = "SelectionGroupValue";
        private static readonly string SelectionGroupIdentifierColumnKey = "SelectionGroupIdentifier";
        private static readonly string SelectionGroupSelfClashColumnKey = "SelectionGroupSelfClash";
        /// <summary>
        /// Text column keys are plain names without a prefix, and ReferenceText differs from the
        /// Reference key below only by its suffix.
        /// </summary>
        private static readonly string ClashResultReferenceTextColumnKey = "ReferenceText";
        private static readonly string ClashResultParentJobTextColumnKey = "ParentJobText";
        private static readonly string ClashResultObjectATextColumnKey  = "ObjectAText";
        private static readonly string ClashResultObjectBTextColumnKey  = "ObjectBText";
        private static readonly string ClashResultTypeTextColumnKey     = "TypeText";
        private static readonly string ClashResultStatusTextColumnKey   = "StatusText";
        private static readonly string ClashResultAssignedToColumnKey   = "AssignedTo";
        private static readonly string ClashResultVisibleTextColumnKey = "VisibleText";
        private static readonly string ClashResultViewpointTextColumnKey  = "ViewpointText";
        private static readonly string ClashResultLocationTextColumnKey   = "LocationText";
        private static readonly string ClashResultNotesColumnKey          = "Notes";

        /// <summary>
        /// This is the only key here not named as a column key.
        /// </summary>
        private static readonly string StatusToolKey = "StatusKey";

        private static readonly string ClashResultReferenceColumnKey = "Reference";
        private static readonly string ClashResultViewpointIdentifierColumnKey = "ViewpointIdentifier";

        private static readonly string FilterAttributeColumnKey = "Attribute";
        private static readonly string FilterConditionColumnKey = "Condition";
        private static readonly string FilterValueColumnKey = "Value";
        private static readonly string FilterIdentifierColumnKey = "FilterIdentifier";

        /// <summary>
        /// Being a byte, this version value can range only from 0 to 255.
        /// </summary>
        private static readonly byte CurrentFilterFileVersion = 1;
        #endregion Static Fields

        #region Delegates/Events
        /// <summary>
        /// Only Panel (0) and Tree (1) are distinct values, so Summary and Preview equal Panel, and
        /// Full and FullPreview equal Tree.
        /// </summary>
        public enum TileControlMode
        {
            Panel,
            Tree,
            /// <summary>
            /// An alias equals its target, so a switch cannot have both Panel and Summary as case
            /// labels, and ToString on such a value may return any of the aliased names.
            /// </summary>
            Summary = Panel,
            Full = Tree,
            Preview = Panel,
            FullPreview = Tree,
        }
        #endregion Delegates/Events
    }
}
