/*
 * Shows one MarkUp as a single card in a card-view grid, with its replies listed underneath, and
 * copies grid edits back onto that markup. The constructor and UpdateData bind the grid to a
 * one-item list holding the markup, subscribe to its change event and rebuild the reply controls.
 * Cell clicks either write the clicked value onto the markup or raise MarkUpViewEvent. The
 * Attachment cell is edited through a drop-down that hosts mFileAttributeControl, which gets its
 * list before opening and writes it back when the files change. Replies are rebuilt after each
 * save and on every resize.
 */
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.StruCad;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class MarkUpDataControl : BaseToolControl
    {
        public event MarkUpEditMadeEventHandler MarkUpEditMadeEvent;
        /// <summary>
        /// Raised through OnMarkUpViewEvent when the ViewPointImage cell is clicked.
        /// </summary>
        public event MarkUpViewEventHandler MarkUpViewEvent;
        /// <summary>
        /// The markup on display; UpdateData replaces it, and the grid's one-item data source list
        /// holds this same object.
        /// </summary>
        private MarkUp mMarkUp;
        private Infragistics.Win.UltraWinGrid.UltraDropDown mStatusDropDown;

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because the columns looked up by key below are
        /// defined in the band the designer builds.
        /// </summary>
        public MarkUpDataControl(MarkUp markUp)
        {
            InitializeComponent();
            // The grid binds to a list, so the markup is wrapped in one, and row 0 is always this
            // markup.
            List<MarkUp> markUpInList = new List<MarkUp>();
            markUpInList.Add(markUp);
            this.mMarkUp = markUp;
            mMarkUpGrid.DataSource = markUpInList;
            mMarkUp.OnMarkUpChanged += new MarkUp.MarkUpChangedEventHandler(mMarkUp_OnMarkUpChanged);
            // Rows[0] is only touched when binding produced a row.
            if (mMarkUpGrid.DisplayLayout.Rows.Count > 0)
            {
                mMarkUpGrid.DisplayLayout.Rows[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            }
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["MarkUpDateTime"].Header.Caption = StruCadSystemStrings.DateCaption;
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["MarkUpDateTime"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            // Combines the culture's short date and long time patterns; under en-US this gives
            // "M/d/yyyy h:mm:ss tt".
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["MarkUpDateTime"].Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["CreatedBy"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            DisplayReplies();
            SetEditorControls();
        }

        private void mMarkUp_OnMarkUpChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        public MarkUp MarkUp
        {
            get { return mMarkUp; }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// ActivateOnly lets the Attachment cell take focus for its drop-down without free typing.
        /// Status gets a drop-down of MarkUpStatus names, so the cell holds the enum's text, not
        /// the enum value.
        /// </summary>
        private void SetEditorControls()
        {
            ///Rivision File Attribute.
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["Attachment"].Style = ColumnStyle.DropDownList;
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["Attachment"].CellActivation = Activation.ActivateOnly;
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["Attachment"].EditorComponent = mFileAttributeTextBox;

            ///Status DropDown.
            mStatusDropDown = new UltraDropDown();
            // Adding the drop-down to Controls ties its disposal to this control.
            this.Controls.Add(mStatusDropDown);
            List<string> statuses = new List<string>();
            foreach (MarkUpStatus status in Enum.GetValues(typeof(MarkUpStatus)))
            {

                statuses.Add(status.ToString());
            }
            mStatusDropDown.SetDataBinding(statuses, "");
            mMarkUpGrid.DisplayLayout.Bands[0].Columns["Status"].ValueList = mStatusDropDown;
        }

        /// <summary>
        /// Writes the clicked cell's current value onto the markup field that matches the column
        /// key; keys not listed here are ignored.
        /// </summary>
        private void mMarkUpGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            switch (e.Cell.Column.Key)
            {
                case "Notes":
                    mMarkUp.Notes = (string)e.Cell.Value;
                    break;
                case "CreatedBy":
                    mMarkUp.CreatedBy = (string)e.Cell.Value;
                    break;
                case "Status":
                    mMarkUp.Status = (string)e.Cell.Value;
                    break;
                case "Visible":
                    // Compares the cell text, so any text other than exactly "True", including
                    // empty, sets Visible to false.
                    if ("True" == e.Cell.Text)
                    {
                        mMarkUp.Visible = true;
                    }
                    else
                        mMarkUp.Visible = false;
                    break;
                case "ViewPointImage":
                    OnMarkUpViewEvent(new EventArgs());
                    break;
                case "Attachment":
                    // Only in edit mode does this open the first right-hand button, the
                    // DropDownEditorButton hosting mFileAttributeControl, which first raises
                    // BeforeEditorButtonDropDown.
                    if (e.Cell.IsInEditMode)
                    {
                        ((Infragistics.Win.UltraWinEditors.DropDownEditorButton)e.Cell.EditorResolved.ButtonsRight[0]).DropDown();
                    }
                    break;
            }
        }

        /// <summary>
        /// Expects strData ordered as comment, commentor, DateTime; fewer than three items makes
        /// ElementAt throw, and a wrong type makes the cast throw.
        /// </summary>
        private void mMarkUpReplyControl_OnSaveClicked(List<object> strData)
        {
            MarkUpCommentInfo newComment = new MarkUpCommentInfo();
            newComment.Guid = Guid.NewGuid().ToString();
            newComment.Comment = (string)strData.ElementAt(0);
            newComment.Commentor = (string)strData.ElementAt(1);
            newComment.CommentDateAndTime = (DateTime)strData.ElementAt(2);
            mMarkUp.MarUpReplies.Add(newComment);
            // Rebuilds the whole reply list, so the new comment appears last.
            DisplayReplies();
        }

        /// <summary>
        /// Returns early when there is no markup; otherwise it clears the panel and adds one
        /// WriteReply per reply in list order, each as wide as the flow panel.
        /// </summary>
        private void DisplayReplies()
        {
            if (mMarkUp == null)
                return;
            this.ClearReplies();
            for (int i = 0; i < mMarkUp.MarUpReplies.Count; i++)
            {
                flowLayoutReply.Controls.Add(CreateControl(mMarkUp.MarUpReplies.ElementAt(i),
                    flowLayoutReply.Width, 0));
            }
        }

        private void ClearReplies()
        {
            // Clear detaches controls without disposing them, so a snapshot is taken first and
            // disposed after, which keeps Dispose from changing the collection while it is being
            // walked.
            Control[] replies = flowLayoutReply.Controls.Cast<Control>().ToArray();
            flowLayoutReply.Controls.Clear();
            foreach (Control reply in replies)
            {
                reply.Dispose();
            }
        }

        /// <summary>
        /// Rebuilding on resize lets each reply pick up the flow panel's new width.
        /// </summary>
        private void MarkUpDataControl_Resize(object sender, EventArgs e)
        {
            this.DisplayReplies();
            
        }


        /// <summary>
        /// Loads the active cell's file list into the control before it opens; a value that is not
        /// a MarkupFileList, such as null or DBNull, is replaced by a new empty list.
        /// </summary>
        private void FileAttributeTextBox_BeforeEditorButtonDropDown(object sender, Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventArgs e)
        {
            if (mMarkUpGrid.ActiveCell != null)
            {
                var swRevisionFileList = mMarkUpGrid.ActiveCell.Value as MarkupFileList;
                if (swRevisionFileList == null)
                {
                    swRevisionFileList = new MarkupFileList();
                }
                mFileAttributeControl.FileListAttribute = swRevisionFileList;
            }
        }

        /// <summary>
        /// A list with no attachments is stored as DBNull, so the cell is empty instead of holding
        /// an empty list.
        /// </summary>
        private void FileAttributeControl_FilesChanged(object sender, EventArgs e)
        {
            if (mMarkUpGrid.ActiveCell != null)
            {
                if (mFileAttributeControl.FileListAttribute.Attachments.Count > 0)
                {
                    mMarkUpGrid.ActiveCell.Value = mFileAttributeControl.FileListAttribute;
                }
                else
                    mMarkUpGrid.ActiveCell.Value = DBNull.Value;
            }
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Each reply box is width by 70 pixels; the date is shown with DateTime.ToString under the
        /// current culture.
        /// </summary>
        public WriteReply CreateControl(MarkUpCommentInfo reply, int width, int height)
        {
            WriteReply writeReply = new WriteReply { Name = "writeReply" };
            StringBuilder strRepliesString = new StringBuilder();

            strRepliesString.AppendLine(reply.CommentDateAndTime.ToString());
            strRepliesString.Append("\t" + reply.Commentor);
            strRepliesString.AppendLine(reply.Comment);

            writeReply.SetDateTime(reply.CommentDateAndTime.ToString());
            writeReply.SetUserName(reply.Commentor);
            writeReply.SetComment(reply.Comment);
            writeReply.Size = new System.Drawing.Size(width, 70);
            return writeReply;


        }
        #endregion
        #region Class Events
        /// <summary>
        /// Only raised when a handler is attached.
        /// </summary>
        public void OnMarkUpEditEvent(System.EventArgs e)
        {
            if (MarkUpEditMadeEvent != null)
            {
                MarkUpEditMadeEvent(this, e);
            }
        }
        public void OnMarkUpViewEvent(System.EventArgs e)
        {
            if (MarkUpViewEvent != null)
            {
                MarkUpViewEvent(this, e);
            }
        }
        /// <summary>
        /// Repaints row 0 so that changed markup values show; it does not rebind.
        /// </summary>
        public void RefreshData()
        {
            if (mMarkUpGrid.DisplayLayout.Rows.Count > 0)
            {
                mMarkUpGrid.DisplayLayout.Rows[0].Refresh(RefreshRow.RefreshDisplay);
            }
        }
        /// <summary>
        /// Rebinds the grid to the new markup, subscribes to its change event, rebuilds its replies
        /// and repaints, in the same way the constructor does.
        /// </summary>
        public void UpdateData(MarkUp markup)
        {
            List<MarkUp> markUpInList = new List<MarkUp>();
            markUpInList.Add(markup);
            this.mMarkUp = markup;
            mMarkUpGrid.DataSource = markUpInList;
            mMarkUp.OnMarkUpChanged += new MarkUp.MarkUpChangedEventHandler(mMarkUp_OnMarkUpChanged);
            DisplayReplies();
            this.RefreshData();
        }
        #endregion
    }
}
