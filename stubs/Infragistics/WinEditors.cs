// Stand-in for Infragistics Infragistics.Win: the embeddable editors grid columns use, with their data filters.
using System;

namespace Infragistics.Win
{
	public enum ConversionDirection { EditorToOwner, OwnerToEditor, EditorToDisplay, DisplayToEditor }

	public class EditorDataFilterConvertArgs
	{
		public EditorDataFilterConvertArgs(ConversionDirection direction, object value, Type destinationType)
		{
			Direction = direction;
			Value = value;
			DestinationType = destinationType;
		}

		public ConversionDirection Direction { get; }
		public object Value { get; }
		public Type DestinationType { get; }
		public bool Handled { get; set; }
		public bool IsValid { get; set; } = true;
	}

	public interface IEditorDataFilter
	{
		object Convert(EditorDataFilterConvertArgs conversionArgs);
	}

	public abstract class EmbeddableEditorBase
	{
		public IEditorDataFilter DataFilter { get; set; }

		/// <summary>Runs <paramref name="value"/> through the data filter; the value is returned unchanged when the filter does not handle it.</summary>
		public object ConvertValue(ConversionDirection direction, object value, Type destinationType)
		{
			if (DataFilter == null)
				return value;
			EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(direction, value, destinationType);
			object result = DataFilter.Convert(args);
			return args.Handled ? result : value;
		}
	}

	public class EditorWithText : EmbeddableEditorBase
	{
	}

	public class EditorWithCombo : EditorWithText
	{
	}
}
