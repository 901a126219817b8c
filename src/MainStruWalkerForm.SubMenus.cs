using System;
using System.Drawing.Printing;
using TALLENEX.Shared.Controls.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker.Controls;

namespace TALLENEX.Applications.StruWalker
{
    public partial  class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        /// <summary>
        /// Initializes the select similar sub menu items.
        /// </summary>
        private void InitialiseSelectSimilarSubMenuItems()
        {
            PopupMenuTool popupMenuTool = (PopupMenuTool)mToolbarsManager.Tools["SelectSimilar"];

            for (int i = 0; i < MaxSubMenuItems; i++)
            {
                string text = string.Format("Select Similar {0}", i);
                // The key embeds the index, giving unique keys from 0 to MaxSubMenuItems - 1;
                // running this twice would add duplicate keys to the Tools collection.
                ButtonTool newTool = new ButtonTool(text);
                newTool.SharedProps.Caption = text;
                newTool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                // Entries start hidden; each is shown only when a caption is assigned to it, so
                // the submenu never shows empty slots.
                newTool.SharedProps.Visible = false;
  
                mToolbarsManager.Tools.Add(newTool);

                // Now add the tools to the sub menu of the Select Similar tool, as required.
                popupMenuTool.Tools.InsertTool(i, newTool.Key);
            }
        }

        /// <summary>
        /// Sets the model source.
        /// </summary>
        /// <param name="modelSource">The model source.</param>
        private void SetModelSource(TALLENEX.Applications.StruWalker.Controls.StruWalkerModel.ModelSource modelSource)
        {
            switch (modelSource)
            {

                case TALLENEX.Applications.StruWalker.Controls.StruWalkerModel.ModelSource.Advance_Advanced__3_X_or_4_X:
                    this.MarkAttributeKey = "Part markSystem.String";
                    break;
                case TALLENEX.Applications.StruWalker.Controls.StruWalkerModel.ModelSource.SDS:
                    this.MarkAttributeKey = "Piecemark";
                    break;

                // Any other source, including ones added later, falls back to the plain "Mark"
                // attribute.
                default:

                    this.MarkAttributeKey = "Mark";
                    break;
            }
        }

        /// <summary>
        /// Starts the blink timer if it is not already running.
        /// </summary>
        public void Finalise()
        {
            // The null check makes repeated calls start only one timer and attach the handler only
            // once.
            if (this.blinktimer == null)
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread,
                // so BlinkTimer_Tick must marshal any control access back to the form.
                this.blinktimer = new System.Timers.Timer(1000);
                this.blinktimer.Elapsed += BlinkTimer_Tick;
                this.blinktimer.Start();
            }
        }
    }
}
