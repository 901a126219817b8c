using System;
using System.Collections.Generic;
using System.Globalization;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Holds attribute values by definition, for entities, bodies and assemblies. Values are read
	/// with a <c>ref</c> argument here; the <c>out</c> forms are in <see cref="AttributeOwnerExtensions"/>.
	/// </summary>
	[Serializable]
	public abstract class AttributeOwner
	{
		private readonly Dictionary<AttributeDefinition, object> mAttributes = new Dictionary<AttributeDefinition, object>();

		public Dictionary<AttributeDefinition, object> Attributes
		{
			get { return mAttributes; }
		}

		/// <summary>
		/// The model whose definitions new attribute keys are added to, or null.
		/// </summary>
		protected abstract StruWalkerModel OwnerModel { get; }

		private AttributeDefinition Find(string key)
		{
			foreach (AttributeDefinition definition in mAttributes.Keys)
			{
				if (definition.Key == key)
					return definition;
			}
			return null;
		}

		private AttributeDefinition Find(AttributeDefinition definition)
		{
			if (definition == null)
				return null;
			return mAttributes.ContainsKey(definition) ? definition : Find(definition.Key);
		}

		public bool GetAttribute<T>(string key, ref T value)
		{
			return GetValue(Find(key), ref value);
		}

		public bool GetAttribute<T>(AttributeDefinition definition, ref T value)
		{
			return GetValue(Find(definition), ref value);
		}

		private bool GetValue<T>(AttributeDefinition definition, ref T value)
		{
			if (definition == null)
				return false;
			object stored = mAttributes[definition];
			if (stored is T || stored == null && !typeof(T).IsValueType)
			{
				value = (T)stored;
				return true;
			}
			if (stored is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)) && !typeof(T).IsEnum)
			{
				try
				{
					value = (T)Convert.ChangeType(stored, typeof(T), CultureInfo.InvariantCulture);
					return true;
				}
				catch (FormatException)
				{
				}
			}
			return false;
		}

		public void SetAttribute<T>(string key, T value)
		{
			AttributeDefinition definition = Find(key);
			if (definition == null)
			{
				Type type = value == null ? typeof(T) : value.GetType();
				StruWalkerModel model = OwnerModel;
				definition = model != null
					? model.GetAttributeDefinition(key) ?? model.AddAttributeDefinition(key, type)
					: new AttributeDefinition { Key = key, Name = key, DataType = type };
			}
			mAttributes[definition] = value;
		}

		public void SetAttribute<T>(AttributeDefinition definition, T value)
		{
			mAttributes[Find(definition) ?? definition] = value;
		}

		public void RemoveAttribute(string key)
		{
			AttributeDefinition definition = Find(key);
			if (definition != null)
				mAttributes.Remove(definition);
		}

		public void RemoveAttribute(AttributeDefinition definition)
		{
			definition = Find(definition);
			if (definition != null)
				mAttributes.Remove(definition);
		}
	}

	/// <summary>
	/// The <c>out</c> forms of GetAttribute (and a <c>ref</c> TryGetValue on the attributes). C# cannot overload on ref against out, so these are
	/// extension methods, which are tried only when no instance method applies.
	/// </summary>
	public static class AttributeOwnerExtensions
	{
		public static bool GetAttribute<T>(this AttributeOwner owner, string key, out T value)
		{
			value = default(T);
			return owner.GetAttribute(key, ref value);
		}

		public static bool GetAttribute<T>(this AttributeOwner owner, AttributeDefinition definition, out T value)
		{
			value = default(T);
			return owner.GetAttribute(definition, ref value);
		}

		public static bool GetAttribute(this AttributeOwner owner, string key, out object value)
		{
			value = null;
			return owner.GetAttribute(key, ref value);
		}

		public static bool GetAttribute(this AttributeOwner owner, AttributeDefinition definition, out object value)
		{
			value = null;
			return owner.GetAttribute(definition, ref value);
		}

		/// <summary>The <c>ref</c> form of the attribute dictionary's TryGetValue.</summary>
		public static bool TryGetValue(this Dictionary<AttributeDefinition, object> attributes, AttributeDefinition definition, ref object value)
		{
			return attributes.TryGetValue(definition, out value);
		}
	}
}
