using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using TALLENEX.Shared.Geometry;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Label by attribute: the parts chosen for labelling, the attributes whose values label
	/// them, and the labels (annotations whose text is the parts' values).
	/// </summary>
	public partial class StruWalkerModel
	{
		/// <summary>How transparent a ghosted part is drawn (0 clear, 255 solid).</summary>
		private const byte GhostTransparency = 60;

		[NonSerialized]
		private List<Entity> mSelectedAttributeEntities = new List<Entity>();
		[NonSerialized]
		private List<AttributeDefinition> mSelectedAttributeAnnotations = new List<AttributeDefinition>();
		[NonSerialized]
		private List<Annotation> mAttributeAnnotations = new List<Annotation>();
		[NonSerialized]
		private Dictionary<Entity, byte> mGhostedEntities = new Dictionary<Entity, byte>();
		[NonSerialized]
		private List<string> mLegendValues;

		/// <summary>The parts to label.</summary>
		public List<Entity> SelectedAttributeEntities
		{
			get { return mSelectedAttributeEntities ?? (mSelectedAttributeEntities = new List<Entity>()); }
		}

		/// <summary>The attributes whose values make the labels.</summary>
		public List<AttributeDefinition> SelectedAttributeAnnotations
		{
			get { return mSelectedAttributeAnnotations ?? (mSelectedAttributeAnnotations = new List<AttributeDefinition>()); }
		}

		/// <summary>The labels shown, one for each labelled part.</summary>
		public List<Annotation> AttributeAnnotations
		{
			get { return mAttributeAnnotations ?? (mAttributeAnnotations = new List<Annotation>()); }
		}

		private Dictionary<Entity, byte> GhostedEntities
		{
			get { return mGhostedEntities ?? (mGhostedEntities = new Dictionary<Entity, byte>()); }
		}

		/// <summary>Adds the parts selected in the view to the parts to label.</summary>
		public void AppendSelectedModelsForLabelByAttribute()
		{
			foreach (Entity entity in GetSelectedEntities())
			{
				if (!SelectedAttributeEntities.Contains(entity))
					SelectedAttributeEntities.Add(entity);
			}
		}

		/// <summary>Makes the parts selected in the view the parts to label.</summary>
		public void SetSelectedModelsForLabelByAttribute()
		{
			SelectedAttributeEntities.Clear();
			AppendSelectedModelsForLabelByAttribute();
		}

		public void ClearSelectedModelsForLabelByAttribute()
		{
			SelectedAttributeEntities.Clear();
		}

		/// <summary>Labels with the attribute when it is not labelling yet; otherwise stops.</summary>
		public void AddOrRemoveAttributeAnnotations(AttributeDefinition attribute)
		{
			if (!SelectedAttributeAnnotations.Remove(attribute))
				SelectedAttributeAnnotations.Add(attribute);
		}

		/// <summary>Stops labelling with any attribute.</summary>
		public void AtributeLabelClearAttributes()
		{
			SelectedAttributeAnnotations.Clear();
		}

		/// <summary>Removes the labels.</summary>
		public void ClearAttributeAnnotations()
		{
			AttributeAnnotations.Clear();
		}

		/// <summary>
		/// Makes a label for each part to label that has a value in the chosen attributes: a
		/// leader of the given length straight up from the top of the part to its values.
		/// </summary>
		public void PopulateAttributeAnnotations(int length, Color colour)
		{
			AttributeAnnotations.Clear();
			if (SelectedAttributeAnnotations.Count == 0)
				return;
			foreach (Entity entity in SelectedAttributeEntities)
			{
				List<string> values = new List<string>();
				foreach (AttributeDefinition attribute in SelectedAttributeAnnotations)
				{
					object value;
					if (entity.GetAttributeRecursive(attribute, out value) && value != null && Convert.ToString(value).Length > 0)
						values.Add(Convert.ToString(value));
				}
				if (values.Count == 0)
					continue;
				Box box = entity.WorldBoundingBox;
				Vector3 start = new Vector3(box.Centre.X, box.Centre.Y, box.MaxPoint.Z);
				AttributeAnnotations.Add(new Annotation(entity, start, start + Vector3.ZAxis * length)
				{
					Text = string.Join(", ", values),
					Color = colour
				});
			}
		}

		/// <summary>Sets the leader length of every label.</summary>
		public void EditAttributeAnnotationsLength(int length)
		{
			foreach (Annotation annotation in AttributeAnnotations)
				annotation.EndPosition = annotation.StartPosition + Vector3.ZAxis * length;
		}

		public void EditAttributeLabelColour(Color colour)
		{
			foreach (Annotation annotation in AttributeAnnotations)
				annotation.Color = colour;
		}

		/// <summary>
		/// Adds the labels' texts not in the legend's values yet. The list is kept: its order
		/// gives the legend colours to <see cref="SetAnnotationAttributeColoursOnLegend"/>.
		/// </summary>
		public void ConvertAttributeAnnotationsToLegend(ref List<string> values)
		{
			foreach (Annotation annotation in AttributeAnnotations)
			{
				if (!values.Contains(annotation.Text))
					values.Add(annotation.Text);
			}
			mLegendValues = values;
		}

		/// <summary>Colours each label with its value's legend colour.</summary>
		public void SetAnnotationAttributeColoursOnLegend(List<Color> colours)
		{
			if (mLegendValues == null)
				return;
			foreach (Annotation annotation in AttributeAnnotations)
			{
				int index = mLegendValues.IndexOf(annotation.Text);
				if (index >= 0 && index < colours.Count)
					annotation.Color = colours[index];
			}
		}

		/// <summary>
		/// Selects the labelled parts whose label reads the value and ghosts the model's other
		/// parts.
		/// </summary>
		public void AttributeLabelGhost(string value)
		{
			AttributeLabelUnGhost();
			HashSet<Entity> matching = new HashSet<Entity>(AttributeAnnotations.Where(a => a.Text == value).Select(a => a.Entity));
			foreach (Entity entity in Entities)
			{
				entity.Selected = matching.Contains(entity);
				if (!entity.Selected)
				{
					GhostedEntities[entity] = entity.Transparency;
					entity.Transparency = Math.Min(entity.Transparency, GhostTransparency);
				}
			}
		}

		/// <summary>Gives the ghosted parts back their transparency.</summary>
		public void AttributeLabelUnGhost()
		{
			foreach (KeyValuePair<Entity, byte> ghosted in GhostedEntities)
				ghosted.Key.Transparency = ghosted.Value;
			GhostedEntities.Clear();
		}
	}
}
