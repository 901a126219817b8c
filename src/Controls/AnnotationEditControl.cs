/*
 * A small editor that stacks a category combo box above a multiline annotation box and turns key
 * presses into finish or cancel events for its host. The host fills the combo with SetCategories,
 * sets the two texts, then calls StartEdit to focus the annotation with its text selected. Any
 * text change in either box resizes the boxes and the control to fit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
    // 注释文本
    public partial class AnnotationEditControl : UserControl
    {
        public AnnotationEditControl()
        {
            InitializeComponent();
        }

        public string CategoryText
        {
            get { return mCategoryComboEditor.Text; }
            set { mCategoryComboEditor.Text = value; }
        }

        public string AnnotationText
        {
            get { return mAnnotateTextBox.Text; }
            set { mAnnotateTextBox.Text = value; }
        }

        // 编辑完成
        public event EventHandler FinishEditEvent;
        // 取消编辑
        public event EventHandler CancelEditEvent;

        public void StartEdit()
        {
            mAnnotateTextBox.Focus();
            mAnnotateTextBox.SelectAll();
        }

        public void SetCategories(IEnumerable<string> categories)
        {
            // Clearing first makes each call replace the list rather than add to it, and null or
            // empty names are skipped.
            mCategoryComboEditor.Items.Clear();
            foreach (var category in categories)
            {
                if (!string.IsNullOrEmpty(category))
                    mCategoryComboEditor.Items.Add(category);
            }
        }

        // 根据注释内容调整控件的尺寸
        public void UpdateControlSize()
        {
            SizeF sizeF1, sizeF2;
            using (Graphics g = mAnnotateTextBox.CreateGraphics())
            using (StringFormat sf = new StringFormat(StringFormatFlags.MeasureTrailingSpaces))
            {
                var text = mAnnotateTextBox.Text;
                // The period keeps an empty annotation measuring one full line of height instead
                // of zero.
                text += ".";
                sizeF1 = g.MeasureString(text, mAnnotateTextBox.Font, PointF.Empty, sf);
                sizeF2 = g.MeasureString(mCategoryComboEditor.Text, mCategoryComboEditor.Font, PointF.Empty, sf);
            }
            // For example, widths of 100 and 120 give 150, so both boxes end up 150 wide.
            mAnnotateTextBox.Width = (int)(Math.Max(sizeF1.Width, sizeF2.Width) + 30);  // 加30的余量应对滚动条出现的情况
            mAnnotateTextBox.Height = (int)(sizeF1.Height + 5);
            mAnnotateTextBox.Top = mCategoryComboEditor.Bottom;
            mCategoryComboEditor.Width = mAnnotateTextBox.Width;
            // The control is sized to the text box's bottom-right corner, which fits because both
            // boxes sit at left 0.
            Height = mAnnotateTextBox.Bottom;
            Width = mAnnotateTextBox.Right;
        }

        void AnnotateTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControlSize();
        }

        private void CategoryComboEditor_TextChanged(object sender, EventArgs e)
        {
            UpdateControlSize();
        }

        void AnnotateTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                // Enter with Ctrl or Shift raises nothing, and other keys are ignored.
                if (e.KeyCode == Keys.Enter && !e.Control && !e.Shift)  // ctrl + enter与shift + enter用于换行
                {
                    FinishEditEvent(this, new EventArgs());
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    CancelEditEvent(this, new EventArgs());
                }
            }
        }

        private void CategoryComboEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike the text box, Enter finishes here whatever modifier keys are held.
            if (e.KeyCode == Keys.Enter)
            {
                FinishEditEvent(this, new EventArgs());
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CancelEditEvent(this, new EventArgs());
            }
        }
    }
}
