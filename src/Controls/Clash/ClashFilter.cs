using System;
using System.IO;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// A condition on one attribute. Entities that meet a filter of their job are left out of
	/// the job's clash detection.
	/// </summary>
	public class ClashFilter
	{
		/// <summary>
		/// The panel's files spell some operators in two ways; each spelling names one value.
		/// </summary>
		public enum FilterOperator
		{
			Equal,
			OperatorEquals = Equal,
			Contains,
			StartsWith,
			OperatorStartsWith = StartsWith,
			EndsWith,
			GreaterThan,
			GreaterThanOrEqual,
			LessThan,
			/// <summary>The value is a pattern with * (any text) and ? (any one character).</summary>
			Wildcard
		}

		/// <summary>
		/// The kind of value a filter compares. The panel classes string attributes as Null,
		/// numbers and units as Double and every enumeration (the body type) as Enum, and tests
		/// for String, Number and BodyType elsewhere, so those names share the values.
		/// </summary>
		public enum SimpleType
		{
			Null,
			String = Null,
			Bool,
			Int,
			Enum,
			BodyType = Enum,
			Double,
			Number = Double
		}

		public ClashFilter()
		{
			Identifier = Guid.NewGuid().ToString();
			AttributeKey = string.Empty;
		}

		public string Identifier { get; private set; }
		/// <summary>The name of the attribute.</summary>
		public string AttributeKey { get; set; }
		/// <summary>
		/// The source of the models the filter applies to; Source1 and Source2 are the first and
		/// second side of each pair of selection groups, Source1Or2 either side.
		/// </summary>
		public StruWalkerModel.ModelSource Source { get; set; }
		public SimpleType AttributeType { get; set; }
		public FilterOperator Operator { get; set; }
		public object FilterValue { get; set; }
		/// <summary>Set while no loaded model offers the filter's attribute; the filter can't be edited.</summary>
		public bool Locked { get; set; }

		public static string GetOperatorString(FilterOperator filterOperator)
		{
			switch (filterOperator)
			{
				case FilterOperator.Contains: return "Contains";
				case FilterOperator.StartsWith: return "Starts with";
				case FilterOperator.EndsWith: return "Ends with";
				case FilterOperator.GreaterThan: return ">";
				case FilterOperator.GreaterThanOrEqual: return ">=";
				case FilterOperator.LessThan: return "<";
				case FilterOperator.Wildcard: return "Like";
				default: return "=";
			}
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Identifier);
			writer.Write(AttributeKey);
			writer.Write((int)Source);
			writer.Write((int)AttributeType);
			writer.Write((int)Operator);
			// The value is written with a tag for its type: 0 none, 1 bool, 2 int, 3 double,
			// 4 body type, 5 text.
			if (FilterValue is bool)
			{
				writer.Write((byte)1);
				writer.Write((bool)FilterValue);
			}
			else if (FilterValue is int)
			{
				writer.Write((byte)2);
				writer.Write((int)FilterValue);
			}
			else if (FilterValue is double)
			{
				writer.Write((byte)3);
				writer.Write((double)FilterValue);
			}
			else if (FilterValue is Body.BodyType)
			{
				writer.Write((byte)4);
				writer.Write((int)FilterValue);
			}
			else if (FilterValue != null)
			{
				writer.Write((byte)5);
				writer.Write(FilterValue.ToString());
			}
			else
			{
				writer.Write((byte)0);
			}
		}

		public void Deserialize(BinaryReader reader)
		{
			Identifier = reader.ReadString();
			AttributeKey = reader.ReadString();
			Source = (StruWalkerModel.ModelSource)reader.ReadInt32();
			AttributeType = (SimpleType)reader.ReadInt32();
			Operator = (FilterOperator)reader.ReadInt32();
			switch (reader.ReadByte())
			{
				case 1: FilterValue = reader.ReadBoolean(); break;
				case 2: FilterValue = reader.ReadInt32(); break;
				case 3: FilterValue = reader.ReadDouble(); break;
				case 4: FilterValue = (Body.BodyType)reader.ReadInt32(); break;
				case 5: FilterValue = reader.ReadString(); break;
				default: FilterValue = null; break;
			}
		}
	}
}
