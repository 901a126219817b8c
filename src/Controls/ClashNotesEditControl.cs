/*
 * Hosts a single text box for editing a clash result's notes inline, sizes itself to the text, and
 * signals the end of an edit through two events. A plain Return or leaving the control raises
 * FinishEditEvent, and Escape raises CancelEditEvent. The owner reads or sets the text through
 * ClashResultNotesText and calls StartEdit to focus the box and select its text.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Geometry;

#endregion // Using directives

namespace TALLENEX.Applications.StruWalker.Controls
{
  public partial class ClashNotesEditControl : UserControl
  {
    public ClashNotesEditControl()
    {
      InitializeComponent();
    }

    public string ClashResultNotesText
    {
      get
      {
        return mNotesTextBox.Text;
      }
      set
      {
        mNotesTextBox.Text = value;
      }
    }

    public event EventHandler FinishEditEvent;
    public event EventHandler CancelEditEvent;

    public void StartEdit()
    {
      mNotesTextBox.Focus();
      mNotesTextBox.SelectAll();
    }

    public void UpdateControlSize()
    {
      SizeF strSize;
      using (Graphics g = mNotesTextBox.CreateGraphics())
      {
        using (StringFormat sf = new StringFormat(StringFormatFlags.MeasureTrailingSpaces))
        {
          string gridText = mNotesTextBox.Text;
          // The appended period stops an empty text from measuring zero, so the control stays at
          // least one character wide and one line high.
          gridText = gridText + ".";
          strSize = g.MeasureString(gridText, mNotesTextBox.Font, PointF.Empty, sf);

        }
      }

      this.Width = (int)(strSize.Width+30);
      this.Height = (int)(strSize.Height + 5);
    }

    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      FinishEditEvent.Invoke(this, EventArgs.Empty);

    }

    private void NotesTextBox_TextChanged(object sender, EventArgs e)
    {
      UpdateControlSize();
    }

    private void NotesTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
      {
        // Ctrl+Return and Shift+Return do not finish the edit.
        if( (e.Control == false) && (e.Shift == false) )
        {
          FinishEditEvent.Invoke(this, EventArgs.Empty);
        }
      }
      else if(e.KeyCode == Keys.Escape)
      {
        CancelEditEvent.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
