using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// Changes a property, the sizes or the standard of many welds at once; each change is an
	/// undoable command (already done) in CommandList.
	/// </summary>
	public class WeldBatchEditor
	{
		public enum StandardChangeOptionEnum
		{
			None,
			ChangeDefinitions,
			ChangeDefinitionsAndValues
		}

		/// <summary>Properties of the weld itself; the others belong to each weld line.</summary>
		private static readonly string[] CommonKeys = { "ReferenceText", "ShopWeld", "ElectrodeClassification", "Finish", "NDTInspection", "RootFace", "RootOpening" };
		private static readonly string[] PathKeys = { "WeldType", "Size", "EffectiveThroat", "StitchLength", "StitchPitch", "GrooveAngle", "Contour" };

		private const double ThroatPerLeg = 0.7071067811865476;

		private readonly List<Weld> mWelds;
		private readonly List<Assembly> mModifiedAssemblies = new List<Assembly>();

		public WeldBatchEditor(IEnumerable<Weld> welds)
		{
			mWelds = welds.Where(w => w != null).Distinct().ToList();
			CommandList = new List<ICommand>();
		}

		/// <summary>An editor of every weld of the models.</summary>
		public WeldBatchEditor(IEnumerable<StruWalkerModel> models)
			: this(models.SelectMany(m => m.Entities.OfType<Weld>()))
		{
		}

		public List<ICommand> CommandList { get; private set; }

		public IEnumerable<Assembly> ModifiedAssemblies
		{
			get { return mModifiedAssemblies; }
		}

		/// <summary>The editable properties: Key (primary key), Caption, DataType and Common (of the weld, not of a weld line).</summary>
		public static DataTable CreatePropertyTable()
		{
			DataTable table = new DataTable("Properties");
			DataColumn key = table.Columns.Add("Key", typeof(string));
			table.Columns.Add("Caption", typeof(string));
			table.Columns.Add("DataType", typeof(Type));
			table.Columns.Add("Common", typeof(bool));
			table.PrimaryKey = new[] { key };
			foreach (string name in CommonKeys.Concat(PathKeys))
			{
				PropertyInfo property = GetProperty(name);
				if (property != null)
					table.Rows.Add(name, Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " "), property.PropertyType, CommonKeys.Contains(name));
			}
			return table;
		}

		private static PropertyInfo GetProperty(string key)
		{
			return CommonKeys.Contains(key) ? typeof(Weld).GetProperty(key) : typeof(WeldPath).GetProperty(key);
		}

		/// <summary>The objects holding the property: the welds, or their lines at the position.</summary>
		private IEnumerable<object> Targets(string key, Weld.WeldLinePositionEnum? position)
		{
			if (CommonKeys.Contains(key) || position == null)
				return mWelds;
			return mWelds.SelectMany(w => new[]
			{
				position != Weld.WeldLinePositionEnum.WeldLineBelow ? w.AbovePath : null,
				position != Weld.WeldLinePositionEnum.WeldLineAbove ? w.BelowPath : null
			}).Where(p => p != null);
		}

		/// <summary>The value the property has on all the welds (lines); null when they differ.</summary>
		public object GetCommonValue(string key, Weld.WeldLinePositionEnum? position)
		{
			PropertyInfo property = GetProperty(key);
			if (property == null)
				return null;
			List<object> values = Targets(key, position).Select(t => property.GetValue(t, null)).Distinct().ToList();
			return values.Count == 1 ? values[0] : null;
		}

		public void ChangeProperty(Weld.WeldLinePositionEnum? position, string key, object value, string caption)
		{
			PropertyInfo property = GetProperty(key);
			if (property == null)
				return;
			Change(caption, mWelds, () =>
			{
				foreach (object target in Targets(key, position).ToList())
					property.SetValue(target, value, null);
			});
		}

		/// <summary>
		/// Sets the size of the fillet and other lines from the table: "BySize" rows (FromSize, ToSize,
		/// SetSize, Type) by the line's size, "ByThickness" rows (FromThickness, ToThickness, SetSize,
		/// Type) by the thinner welded part. From is exclusive, To inclusive.
		/// </summary>
		public void ModifyWeldSizes(DataTable table, string tableName, ref bool someWeldSizesReduced)
		{
			bool bySize = tableName == "BySize";
			bool reduced = false;
			Change(StruCadSystemStrings.WeldCaption, mWelds, () =>
			{
				foreach (Weld weld in mWelds)
				{
					if (!bySize && (weld.MainPart == null || weld.SecondaryPart == null))
						continue;
					double thickness = bySize ? 0 : Math.Min(WeldCalculator.Thickness(weld.MainPart), WeldCalculator.Thickness(weld.SecondaryPart));
					foreach (WeldPath path in new[] { weld.AbovePath, weld.BelowPath }.Where(p => p != null))
					{
						double measure = bySize ? (double)path.Size : thickness;
						foreach (DataRow row in table.Rows)
						{
							if ((Weld.WeldTypeEnum)row["Type"] != path.WeldType
								|| !(WeldCalculator.Millimetres(row[bySize ? "FromSize" : "FromThickness"]) < measure && measure <= WeldCalculator.Millimetres(row[bySize ? "ToSize" : "ToThickness"])))
								continue;
							Length size = WeldCalculator.Millimetres(row["SetSize"]);
							if (size < path.Size)
								reduced = true;
							path.Size = size;
							break;
						}
					}
					weld.UpdateBody();
				}
			});
			someWeldSizesReduced |= reduced;
		}

		/// <summary>
		/// Gives the models the standard; with the option, also the welds, converting fillet sizes
		/// between leg (AISC) and throat (ISO) when the values are to change.
		/// </summary>
		public void ChangeWeldStandard(IEnumerable<StruWalkerModel> models, Weld.WeldStandard standard, StandardChangeOptionEnum option)
		{
			List<StruWalkerModel> modelList = models.ToList();
			List<Weld> welds = mWelds.Where(w => modelList.Contains(w.ParentModel)).ToList();
			Change(StruCadSystemStrings.WeldCaption, welds, () =>
			{
				foreach (StruWalkerModel model in modelList)
					model.WeldStandard = standard;
				if (option == StandardChangeOptionEnum.None)
					return;
				foreach (Weld weld in welds.Where(w => w.Standard != standard))
				{
					if (option == StandardChangeOptionEnum.ChangeDefinitionsAndValues)
					{
						double factor = standard == Weld.WeldStandard.ISO ? ThroatPerLeg : weld.Standard == Weld.WeldStandard.ISO ? 1 / ThroatPerLeg : 1;
						foreach (WeldPath path in new[] { weld.AbovePath, weld.BelowPath }.Where(p => p != null && (p.WeldType == Weld.WeldTypeEnum.ContinuousFillet || p.WeldType == Weld.WeldTypeEnum.IntermittentFillet)))
							path.Size = path.Size * factor;
					}
					weld.Standard = standard;
				}
			}, modelList.Select(m => m.Assemblies.FirstOrDefault()));
		}

		private void Change(string caption, IEnumerable<Weld> welds, Action change, IEnumerable<Assembly> moreAssemblies = null)
		{
			List<Assembly> assemblies = welds.Select(w => w.ParentAssembly).Where(a => a != null).Distinct().ToList();
			if (moreAssemblies != null)
				assemblies = assemblies.Union(moreAssemblies.Where(a => a != null)).ToList();
			WeldCommand command = new WeldCommand(caption, assemblies);
			change();
			if (!command.Complete())
				return;
			CommandList.Add(command);
			foreach (Assembly assembly in command.Assemblies.Where(a => !mModifiedAssemblies.Contains(a)))
				mModifiedAssemblies.Add(assembly);
		}
	}
}
