/*
 * Shows the document's annotations in a details list, and each row keeps its annotation in Tag so
 * the edit and delete buttons act on the annotation objects themselves. The list is rebuilt from
 * scratch when the host control reports an annotation added, removed or changed, or a model
 * change, and again after each delete. The buttons do nothing while StruWalkerControl is null.
 */
using System;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Panel of the annotate tool: lists the document's annotations by category and text. A
	/// double click opens one for editing in the view; Delete removes the selected ones.
	/// </summary>
	public class AnnotationToolControl : BaseToolControl
	{
		private readonly ListView mAnnotationList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
		private readonly FlowLayoutPanel mToolBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };

		public AnnotationToolControl()
		{
			mAnnotationList.Columns.Add("Category", 100);
			mAnnotationList.Columns.Add("Text", 200);
			mAnnotationList.DoubleClick += (s, e) => EditSelected();
			AddButton("Edit", (s, e) => EditSelected());
			AddButton("Delete", (s, e) => DeleteSelected());
			AddButton("Colour by category", (s, e) =>
			{
				StruWalkerControl.AssignAnnotationColorsByCategory();
				StruWalkerControl.View3DControl.Invalidate();
			});
			// The filled list is added before the top-docked bar so that the bar takes its height
			// first and the list fills the rest.
			Controls.Add(mAnnotationList);
			Controls.Add(mToolBar);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In the designer nothing is hooked and nothing is listed.
			if (!DesignMode)
			{
				StruWalkerControl.AnnotationAdded += (s, a) => PopulateAnnotations();
				StruWalkerControl.AnnotationRemoved += (s, a) => PopulateAnnotations();
				StruWalkerControl.AnnotationChanged += (s, a) => PopulateAnnotations();
				StruWalkerControl.ModelChanged += (s, a) => PopulateAnnotations();
				PopulateAnnotations();
			}
		}

		private void AddButton(string text, EventHandler click)
		{
			Button button = new Button { Text = text, AutoSize = true };
			button.Click += (s, e) =>
			{
				if (StruWalkerControl != null)
					click(s, e);
			};
			mToolBar.Controls.Add(button);
		}

		/// <summary>
		/// BeginUpdate and EndUpdate hold back redrawing while every row is cleared and added
		/// again.
		/// </summary>
		private void PopulateAnnotations()
		{
			mAnnotationList.BeginUpdate();
			mAnnotationList.Items.Clear();
			foreach (Annotation annotation in StruWalkerControl.StruWalkerDocument.Annotations)
				mAnnotationList.Items.Add(new ListViewItem(new[] { annotation.Category, annotation.Text }) { Tag = annotation });
			mAnnotationList.EndUpdate();
		}

		private void EditSelected()
		{
			// Only the first selected annotation is opened.
			if (StruWalkerControl != null && mAnnotationList.SelectedItems.Count > 0)
				StruWalkerControl.EditAnnotation((Annotation)mAnnotationList.SelectedItems[0].Tag);
		}

		private void DeleteSelected()
		{
			// The list items stay in place while their annotations are removed, so the loop over
			// the selection is not disturbed, and the repopulate at the end drops the rows.
			foreach (ListViewItem item in mAnnotationList.SelectedItems)
				StruWalkerControl.StruWalkerDocument.Annotations.Remove((Annotation)item.Tag);
			StruWalkerControl.ChangesMade = true;
			StruWalkerControl.View3DControl.Invalidate();
			PopulateAnnotations();
		}
	}
}
