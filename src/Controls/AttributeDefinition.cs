using System;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Describes one attribute of a model: its key, display name and value type.
	/// </summary>
	[Serializable]
	public class AttributeDefinition
	{
		public const string CATEGORY_ENTITY = "Entity";

		public string Key { get; set; }
		public string Name { get; set; }
		public Type DataType { get; set; }
		public bool PropagateToChildren { get; set; }
		public bool VisibleInToolTip { get; set; }

		public override string ToString()
		{
			return Name;
		}

		/// <summary>Equal as <see cref="AttributeEqualityComparer"/> judges: a template's or another model's definition finds the model's own.</summary>
		public override bool Equals(object obj)
		{
			return new AttributeEqualityComparer().Equals(this, obj as AttributeDefinition);
		}

		public override int GetHashCode()
		{
			return new AttributeEqualityComparer().GetHashCode(this);
		}
	}

	/// <summary>
	/// Treats definitions with the same key and data type as one attribute, e.g. the same attribute in several models.
	/// </summary>
	public class AttributeEqualityComparer : IEqualityComparer<AttributeDefinition>
	{
		public bool Equals(AttributeDefinition x, AttributeDefinition y)
		{
			if (ReferenceEquals(x, y))
				return true;
			if (x == null || y == null)
				return false;
			return x.Key == y.Key && x.DataType == y.DataType;
		}

		public int GetHashCode(AttributeDefinition obj)
		{
			return obj == null || obj.Key == null ? 0 : obj.Key.GetHashCode();
		}
	}
}
