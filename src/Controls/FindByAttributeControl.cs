/*
 * Lets the user pick an attribute and one of its values, then selects, isolates and frames the
 * matching entities and assemblies across all models of the document. PopulateAttributes fills the
 * attribute list and then calls PopulateValues, which gathers the distinct values of the chosen
 * attribute. Changing the value runs FindByAttribute. The StruWalkerControl setter must be called
 * before PopulateAttributes, because gathering values and searching both read the document through
 * it. The next and previous buttons step through the selected entities using mCurrentIndex, which
 * each search resets to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class FindByAttributeControl : TALLENEX.Shared.Controls.BaseControls.BaseControl
	{
		public FindByAttributeControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only property; the stored host control supplies the document, the units and the 3D
		/// view to every later method.
		/// </summary>
		public StruWalkerControl StruWalkerControl
		{
			set
			{
				mStruWalkerControl = value;
			}
		}

		public void PopulateAttributes(IEnumerable<StruWalkerModel> models)
		{
			mAttributeComboEditor.Items.Clear();

			// Attribute definitions from all models are merged, and AttributeEqualityComparer
			// removes duplicates, so each definition is listed once.
			foreach (var attribute in models.SelectMany(model => model.AttributeDefinitions).Distinct(new AttributeEqualityComparer()))
			{
				string attributeName = string.Empty;
				// Names of three or more characters that don't start with "EUA" may use a caption
				// found under Key plus "Caption". Otherwise, or when Key is null, the raw name is
				// shown. For example, "EUAWeight" is shown as it is.
				if (attribute.Name.Length > 2 && attribute.Name.Substring(0, 3) != "EUA")
				{
					if (attribute.Key != null)
					{
						attributeName = SystemStringHandler.StringExists(attribute.Key + "Caption") ? SystemStringHandler.GetString(attribute.Key + "Caption") : attribute.Name;
					}
				}

				if (attributeName == string.Empty)
				{
					attributeName = attribute.Name;
				}
				
				mAttributeComboEditor.Items.Add(attribute, attributeName);
			}
			
			// The value list is rebuilt so it matches the newly filled attribute list.
			PopulateValues();
		}

		private void PopulateValues()
		{
			var entities = mStruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities);
			var assemblies = mStruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Assemblies);
			
			mValueComboEditor.Items.Clear();
			mValueComboEditor.Value = null;
			mValueComboEditor.Text = string.Empty;

			if (entities != null)
			{
				// If no attribute is chosen, the value list stays empty and is disabled at the
				// end.
				var attribute = mAttributeComboEditor.Value as AttributeDefinition;
				if (attribute != null)
				{
					// The set drops duplicate values using their own Equals and GetHashCode.
					var values = new HashSet<object>();
					foreach (Entity entity in entities)
					{
						object value = null;
						if (entity.GetAttribute(attribute, ref value))
						{
							// Attachment values whose file list is empty are skipped, so an empty
							// list isn't offered as a value. This check runs for entities only,
							// not for assemblies.
							if (attribute.Key == "EUAFileAttachments" || attribute.Key == "FileAttachments")
							{
								var fileListAttribute = value as FileListAttribute;
								if (fileListAttribute != null)
								{
									if (fileListAttribute.Files.Count == 0)
									{
										continue;
									}
								}
							}
							
							values.Add(value);
						}
					}
					
					foreach (Assembly assembly in assemblies)
					{
						object value = null;
						if (assembly.Attributes.TryGetValue(attribute, ref value))
						{
							values.Add(value);
						}
					}

					var valueListItems = new ValueListItem[values.Count];
					int i = 0;
					// Values are sorted with the default comparer. Lengths, areas, volumes and
					// masses are shown in the host's current units; everything else uses ToString.
					foreach (object value in values.OrderBy(x => x))
					{
						var valueText = value.ToString();
						
						if (value is Length)
						{
							valueText = ((Length) value).ToString(mStruWalkerControl.Units, mStruWalkerControl.ImperialPrecision);
						}
						else if (value is Area)
						{
							valueText = ((Area)value).ToString(mStruWalkerControl.Units, mStruWalkerControl.UnitsOfArea);
						}
						else if (value is Volume)
						{
							valueText = ((Volume)value).ToString(mStruWalkerControl.Units, mStruWalkerControl.UnitsOfVolume);
						}
						else if (value is Mass)
						{
							valueText = ((Mass)value).ToString(mStruWalkerControl.UnitsOfMass);
						}
						
						valueListItems[i++] = new ValueListItem(value, valueText);
					}
					
					mValueComboEditor.Items.AddRange(valueListItems);
				}
			}

			// Leaves the value box disabled when the chosen attribute has no values.
			mValueComboEditor.Enabled = mValueComboEditor.Items.Count > 0;
		}

		private void FindByAttribute()
		{
			var entities = mStruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities);
			var assemblies = mStruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Assemblies);
			
			if (entities != null && assemblies != null)
			{
				var attribute = mAttributeComboEditor.Value as AttributeDefinition;
				if (attribute != null && mValueComboEditor.Value != null)
				{
					// The old selection is cleared first, so only this search's matches end up
					// selected.
					mStruWalkerControl.StruWalkerDocument.DeselectAllEntities();

					foreach (Entity entity in entities)
					{
						object value = null;
						if (entity.GetAttribute(attribute, ref value))
						{
							// Compares against the value object stored in the combo, not against
							// its display text.
							if (value.Equals(mValueComboEditor.Value))
							{
								entity.Selected = true;
							}
						}
					}

					foreach (Assembly assembly in assemblies)
					{
						object value = null;
						if (assembly.Attributes.TryGetValue(attribute, ref value))
						{
							if (value.Equals(mValueComboEditor.Value))
							{
								assembly.Selected = true;
							}
						}
					}

					// The view is isolated and fitted only when the selection has a defined box.
					// It is redrawn and selection listeners are notified in either case.
					var box = mStruWalkerControl.GetSelectedBoundingBox();
					if (box.IsDefined)
					{
						mStruWalkerControl.ResetIsolate(true);
						mStruWalkerControl.IsolateSelected(true);
						mStruWalkerControl.View3DControl.Camera.FitBox(box, StruWalkerControl.AnimateViews);
					}

					mStruWalkerControl.View3DControl.Invalidate();
					mStruWalkerControl.OnSelectionChanged();
					
					// Stepping is disabled when exactly one entity is selected. With zero or
					// several selected it is enabled.
					if (mStruWalkerControl.GetSelectedEntities().Count() == 1)
					{
						mNextButton.Enabled = false;
						mPreviousButton.Enabled = false;
					}
					else
					{
						mNextButton.Enabled = true;
						mPreviousButton.Enabled = true;
					}

					// Stepping starts at the first entity, so the first Next click frames the
					// entity at index 1.
					mCurrentIndex = 0;
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			mNextButton.Click += NextButton_Click;
			mPreviousButton.Click += PreviousButton_Click;
		}

		private void AttributeComboEditor_ValueChanged(object sender, EventArgs e)
		{
			// Stepping stays off until a value is chosen and a new search runs.
			mNextButton.Enabled = false;
			mPreviousButton.Enabled = false;

			PopulateValues();
		}

		private void ValueComboEditor_ValueChanged(object sender, EventArgs e)
		{
			FindByAttribute();
		}

		private void NextButton_Click(object sender, EventArgs e)
		{
			mCurrentIndex += 1;
			var items = mStruWalkerControl.GetSelectedEntities().ToList();

			if (items.Count > 0)
			{
				// Wraps past the end back to the first item. With 3 items, index 2 becomes 3 and
				// then 0.
				if (mCurrentIndex > items.Count - 1)
				{
					mCurrentIndex = 0;
				}

				// Only this entity's box is framed, but the whole selection stays isolated.
				var box = items[mCurrentIndex].BoundingBox;
				if (box.IsDefined)
				{
					mStruWalkerControl.ResetIsolate(true);
					mStruWalkerControl.IsolateSelected(true);
					mStruWalkerControl.View3DControl.Camera.FitBox(box, StruWalkerControl.AnimateViews);
				}

				mStruWalkerControl.View3DControl.Invalidate();
			}
		}
		
		private void PreviousButton_Click(object sender, EventArgs e)
		{
			mCurrentIndex -= 1;
			var items = mStruWalkerControl.GetSelectedEntities().ToList();

			if (items.Count > 0)
			{
				// Wraps below zero to the last item and also pulls back an index past a shrunken
				// selection. With 3 items, index 0 becomes -1 and then 2.
				if (mCurrentIndex < 0 || mCurrentIndex > items.Count - 1)
				{
					mCurrentIndex = items.Count - 1;
				}

				var box = items[mCurrentIndex].BoundingBox;
				if (box.IsDefined)
				{
					mStruWalkerControl.ResetIsolate(true);
					mStruWalkerControl.IsolateSelected(true);
					mStruWalkerControl.View3DControl.Camera.FitBox(box, StruWalkerControl.AnimateViews);
				}

				mStruWalkerControl.View3DControl.Invalidate();
			}
		}

		private StruWalkerControl mStruWalkerControl;
		/// <summary>
		/// Position, in GetSelectedEntities order, of the entity most recently framed by the step
		/// buttons.
		/// </summary>
		private int mCurrentIndex;
	}
}
