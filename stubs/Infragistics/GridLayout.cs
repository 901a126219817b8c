// Stand-in for Infragistics Infragistics.Win.UltraWinGrid: the grid's layout, its bands and their settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridOverride
	{
		public Appearance ActiveCellAppearance { get; set; } = new Appearance();
		public Appearance ActiveCellColumnHeaderAppearance { get; set; } = new Appearance();
		public Appearance ActiveCellRowSelectorAppearance { get; set; } = new Appearance();
		public Appearance ActiveRowAppearance { get; set; } = new Appearance();
		public Appearance CardAreaAppearance { get; set; } = new Appearance();
		public Appearance CellAppearance { get; set; } = new Appearance();
		public Appearance GroupByRowAppearance { get; set; } = new Appearance();
		public Appearance HeaderAppearance { get; set; } = new Appearance();
		public Appearance HotTrackHeaderAppearance { get; set; } = new Appearance();
		public Appearance HotTrackRowSelectorAppearance { get; set; } = new Appearance();
		public Appearance RowAppearance { get; set; } = new Appearance();
		public Appearance RowSelectorAppearance { get; set; } = new Appearance();
		public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
		public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
		public AllowAddNew AllowAddNew { get; set; }
		public AllowColMoving AllowColMoving { get; set; }
		public AllowColSizing AllowColSizing { get; set; }
		public AllowColSwapping AllowColSwapping { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean AllowGroupBy { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public RowLayoutSizing AllowRowLayoutCellSizing { get; set; }
		public Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing { get; set; }
		public AllowRowSummaries AllowRowSummaries { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public int CellPadding { get; set; }
		public FilterComparisonStyle FilterComparisonStyle { get; set; }
		public object FilterUIProvider { get; set; }
		public DefaultableBoolean GroupByColumnsHidden { get; set; }
		public string GroupByRowDescriptionMask { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public HeaderPlacement HeaderPlacement { get; set; }
		public HeaderStyle HeaderStyle { get; set; }
		public RowFilterMode RowFilterMode { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
		public RowSizing RowSizing { get; set; }
		public int RowSizingAutoMaxLines { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public SelectType SelectTypeGroupByRow { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public SummaryDisplayAreas SummaryDisplayArea { get; set; }
		public TipStyle TipStyleScroll { get; set; }
	}

	public class GroupByBox : SpecialBoxBase
	{
		public Appearance BandLabelAppearance { get; set; } = new Appearance();
		public Appearance PromptAppearance { get; set; } = new Appearance();
		/// <summary>
		/// The group-by box starts hidden in this stub; in the library's grid it is shown unless
		/// Hidden is set to true.
		/// </summary>
		public bool Hidden { get; set; } = true;
		public GroupByBoxStyle Style { get; set; }
	}

	public class UltraGridLayout
	{
		private readonly List<UltraGridBand> mTemplates = new List<UltraGridBand>();
		private RowsCollection mRows;
		private IList mList;
		private string mSignature;
		private int mCheckedVersion;

		/// <summary>Moves whenever the bound source changes; rows collections and the bands catch up when next used.</summary>
		internal int SourceVersion { get; set; }

		internal UltraGridLayout(UltraGridBase grid)
		{
			Grid = grid;
			Bands = new BandsCollection(this);
			BandsSerializer = new BandsSerializer(mTemplates, () => { mSignature = null; SourceVersion++; });
		}

		public UltraGridBase Grid { get; }
		public BandsCollection Bands { get; }
		public BandsSerializer BandsSerializer { get; }
		public UltraGridOverride Override { get; } = new UltraGridOverride();
		public GroupByBox GroupByBox { get; } = new GroupByBox();
		public Appearance Appearance { get; set; } = new Appearance();
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; } = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
		public AutoFitStyle AutoFitStyle { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public DefaultableBoolean CaptionVisible { get; set; }
		public int MaxColScrollRegions { get; set; }
		public int MaxRowScrollRegions { get; set; }
		public int MaxBandDepth { get; set; } = 100;
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public TabNavigation TabNavigation { get; set; }
		public ViewStyle ViewStyle { get; set; } = ViewStyle.MultiBand;
		public ViewStyleBand ViewStyleBand { get; set; }
		public RowsCollection Rows => mRows ?? (mRows = new RowsCollection(this, null, null, (IList)null));

		/// <summary>Drops the band settings made so far; the next binding starts from default bands.</summary>
		public void ResetBands()
		{
			mTemplates.Clear();
			foreach (UltraGridBand band in Bands.ToList()) band.Reset();
		}

		public void RefreshFilters()
		{
			Rows.ApplyFilterAndSort();
			Grid.ScheduleView();
		}

		/// <summary>Builds the bands from the list's item properties (child lists give child bands) and loads the rows.</summary>
		internal void Bind(IList list)
		{
			mList = list;
			mCheckedVersion = SourceVersion;
			mSignature = list == null ? null : Signature(list, new PropertyDescriptor[0]);
			List<UltraGridBand> pool = mTemplates.Concat(Bands.Where(b => !mTemplates.Contains(b))).ToList();
			Bands.Clear();
			if (list == null)
			{
				mRows = null;
				return;
			}
			BindBand(list, new PropertyDescriptor[0], list is ITypedList typed ? typed.GetListName(null) : System.Windows.Forms.ListBindingHelper.GetListName(list, null), null, pool);
			mRows = new RowsCollection(this, Bands[0], null, list);
		}

		private void BindBand(IList rootList, PropertyDescriptor[] path, string key, UltraGridBand parent, List<UltraGridBand> pool)
		{
			UltraGridBand band = pool.FirstOrDefault(b => b.Key == key) ?? (Bands.Count < mTemplates.Count ? pool.FirstOrDefault(b => b == mTemplates[Bands.Count]) : null);
			if (band == null) band = new UltraGridBand(key, parent == null ? -1 : parent.Index);
			else pool.Remove(band);
			band.Attach(this, parent, Bands.Count);
			Bands.Add(band);
			PropertyDescriptorCollection properties = System.Windows.Forms.ListBindingHelper.GetListItemProperties(rootList, path);
			List<PropertyDescriptor> childProperties = new List<PropertyDescriptor>();
			List<PropertyDescriptor> valueProperties = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in properties)
			{
				if (IsChildList(property.PropertyType)) childProperties.Add(property);
				else valueProperties.Add(property);
			}
			band.BindColumns(valueProperties);
			band.ChildProperties.Clear();
			// In this stub, child bands stop six levels below the root whatever MaxBandDepth says;
			// the library's grid limits band depth by MaxBandDepth.
			if (path.Length >= 6) return;
			foreach (PropertyDescriptor child in childProperties)
			{
				band.ChildProperties.Add(child);
				BindBand(rootList, path.Concat(new[] { child }).ToArray(), child.Name, band, pool);
			}
		}

		/// <summary>Binds again when the source's bands or columns changed since the last binding.</summary>
		internal void EnsureCurrent()
		{
			if (mCheckedVersion == SourceVersion) return;
			mCheckedVersion = SourceVersion;
			if (mList != null && (mSignature == null || Signature(mList, new PropertyDescriptor[0]) != mSignature)) Bind(mList);
		}

		private static string Signature(IList list, PropertyDescriptor[] path)
		{
			if (path.Length >= 6) return "";
			System.Text.StringBuilder text = new System.Text.StringBuilder("(");
			foreach (PropertyDescriptor property in System.Windows.Forms.ListBindingHelper.GetListItemProperties(list, path))
			{
				text.Append(property.Name).Append(',');
				if (IsChildList(property.PropertyType)) text.Append(Signature(list, path.Concat(new[] { property }).ToArray()));
			}
			return text.Append(')').ToString();
		}

		private static bool IsChildList(Type type) => typeof(IList).IsAssignableFrom(type) && !type.IsArray;

		/// <summary>The grid's main element, with an element for each displayed row and its cells.</summary>
		public UIElement UIElement => Grid.BuildElements();
	}

	/// <summary>Takes the designer's bands; a bound grid binds again so that they apply.</summary>
	public class BandsSerializer
	{
		private readonly List<UltraGridBand> mTemplates;
		private readonly Action mChanged;
		internal BandsSerializer(List<UltraGridBand> templates, Action changed) { mTemplates = templates; mChanged = changed; }

		public void Add(UltraGridBand band)
		{
			mTemplates.Add(band);
			mChanged();
		}
	}

	public class BandsCollection : IEnumerable<UltraGridBand>
	{
		private readonly List<UltraGridBand> mBands = new List<UltraGridBand>();
		private readonly UltraGridLayout mLayout;
		internal BandsCollection(UltraGridLayout layout) { mLayout = layout; }

		public int Count { get { mLayout.EnsureCurrent(); return mBands.Count; } }

		/// <summary>Band 0 always exists: asked for before any binding it is a blank band whose settings the binding keeps.</summary>
		public UltraGridBand this[int index]
		{
			get
			{
				mLayout.EnsureCurrent();
				if (index == 0 && mBands.Count == 0)
				{
					UltraGridBand band = new UltraGridBand("Band 0", -1);
					mLayout.BandsSerializer.Add(band);
					band.Attach(mLayout, null, 0);
					mBands.Add(band);
				}
				return mBands[index];
			}
		}

		public UltraGridBand this[string key] => Items().FirstOrDefault(b => b.Key == key) ?? throw new ArgumentException("Key not found: " + key);
		public bool Exists(string key) => Items().Any(b => b.Key == key);
		internal void Add(UltraGridBand band) => mBands.Add(band);
		internal void Clear() => mBands.Clear();
		private List<UltraGridBand> Items() { mLayout.EnsureCurrent(); return mBands; }
		public IEnumerator<UltraGridBand> GetEnumerator() => Items().ToList().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class UltraGridBand
	{
		public UltraGridBand(string key, int parentIndex)
		{
			Key = key;
			Columns = new ColumnsCollection(this);
			SortedColumns = new SortedColumnsCollection(this);
			ColumnFilters = new ColumnFiltersCollection(this);
		}

		public string Key { get; private set; }
		public int Index { get; private set; }
		public UltraGridLayout Layout { get; private set; }
		public UltraGridBand ParentBand { get; private set; }
		public ColumnsCollection Columns { get; }
		public SortedColumnsCollection SortedColumns { get; }
		public ColumnFiltersCollection ColumnFilters { get; }
		public SummarySettingsCollection Summaries { get; } = new SummarySettingsCollection();
		public UltraGridOverride Override { get; private set; } = new UltraGridOverride();
		public HeaderBase Header { get; } = new HeaderBase();
		public bool ColHeadersVisible { get; set; } = true;
		public bool HeaderVisible { get; set; }
		public bool Hidden { get; set; }
		public bool CardView { get; set; }
		public UltraGridCardSettings CardSettings { get; } = new UltraGridCardSettings();
		public RowLayoutStyle RowLayoutStyle { get; set; }
		public LabelPosition RowLayoutLabelPosition { get; set; }
		public bool GroupHeadersVisible { get; set; }
		public GroupsCollection Groups { get; } = new GroupsCollection();
		public object Tag { get; set; }
		internal List<PropertyDescriptor> ChildProperties { get; } = new List<PropertyDescriptor>();
		internal int Depth => ParentBand == null ? 0 : ParentBand.Depth + 1;

		internal void Attach(UltraGridLayout layout, UltraGridBand parent, int index)
		{
			Layout = layout;
			ParentBand = parent;
			Index = index;
		}

		internal void Reset()
		{
			Override = new UltraGridOverride();
			SortedColumns.Clear();
			ColumnFilters.ClearAll();
			foreach (UltraGridColumn column in Columns) column.Reset();
		}

		/// <summary>Designer or bound columns whose field the current source lacks; they come back with their settings when it has it again.</summary>
		private readonly List<UltraGridColumn> mDormant = new List<UltraGridColumn>();

		internal void BindColumns(List<PropertyDescriptor> properties)
		{
			foreach (UltraGridColumn column in Columns.ToList())
				if (column.IsTemplateOrBound && !properties.Any(p => p.Name == column.Key))
				{
					Columns.Remove(column);
					mDormant.Add(column);
				}
			foreach (PropertyDescriptor property in properties)
			{
				UltraGridColumn column = Columns[property.Name];
				if (column == null)
				{
					column = mDormant.FirstOrDefault(c => c.Key == property.Name);
					if (column != null) { mDormant.Remove(column); Columns.AddRange(new object[] { column }); }
					else column = Columns.AddBound(property.Name);
				}
				column.Bind(property);
			}
		}

		internal List<UltraGridColumn> VisibleColumns() =>
			Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ThenBy(c => c.Index).ToList();

		/// <summary>All rows of this band, in every rows collection of the grid.</summary>
		public IEnumerable GetRowEnumerator(GridRowType rowTypes) => Layout.Rows.GetRowEnumerator(rowTypes, this, null);

		public UltraGridRow AddNew() => (Layout.Grid as UltraGrid)?.InsertRow(this, Layout.Grid.ActiveRow?.Band.Index == Index - 1 && Index > 0 ? Layout.Grid.ActiveRow : null) ?? AddNewRow(null);

		internal UltraGridRow AddNewRow(UltraGridRow parentRow)
		{
			RowsCollection rows = parentRow == null ? Layout.Rows : parentRow.ChildBands[Key].Rows;
			return rows.AddNewFromSource();
		}
	}

	public class UltraGridCardSettings
	{
		public CardStyle Style { get; set; }
		public bool ShowCaption { get; set; } = true;
		public int MaxCardAreaCols { get; set; }
		public int MaxCardAreaRows { get; set; }
		public bool AutoFit { get; set; }
		public int Width { get; set; }
	}

	public class UltraGridGroup
	{
		public UltraGridGroup() { }
		public UltraGridGroup(string key, int index) { Key = key; }
		public string Key { get; set; }
		public HeaderBase Header { get; } = new HeaderBase();
		public RowLayoutGroupInfo RowLayoutGroupInfo { get; } = new RowLayoutGroupInfo();
	}

	public class RowLayoutGroupInfo : RowLayoutColumnInfo { }

	public class GroupsCollection : List<UltraGridGroup>
	{
		public new UltraGridGroup Add(UltraGridGroup group) { base.Add(group); return group; }
		public UltraGridGroup this[string key] => this.FirstOrDefault(g => g.Key == key);
	}

	public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
	{
		private readonly List<UltraGridColumn> mColumns = new List<UltraGridColumn>();
		private readonly UltraGridBand mBand;
		internal SortedColumnsCollection(UltraGridBand band) { mBand = band; }

		public int Count => mColumns.Count;
		public UltraGridColumn this[int index] => mColumns[index];

		public void Add(UltraGridColumn column, bool descending) => Add(column, descending, false);
		public void Add(string key, bool descending) => Add(mBand.Columns[key], descending, false);

		internal void Add(UltraGridColumn column, bool descending, bool clearOthers)
		{
			if (clearOthers) foreach (UltraGridColumn other in mColumns) if (other != column) other.SetSort(SortIndicator.None);
			if (clearOthers) mColumns.RemoveAll(c => c != column);
			if (!mColumns.Contains(column)) mColumns.Add(column);
			column.SetSort(descending ? SortIndicator.Descending : SortIndicator.Ascending);
			RefreshSort(false);
		}

		internal void Sync(UltraGridColumn column)
		{
			if (column.SortIndicator == SortIndicator.Ascending || column.SortIndicator == SortIndicator.Descending)
			{
				if (!mColumns.Contains(column)) mColumns.Add(column);
			}
			else mColumns.Remove(column);
		}

		public void Clear()
		{
			foreach (UltraGridColumn column in mColumns.ToList()) column.SetSort(SortIndicator.None);
			mColumns.Clear();
			RefreshSort(false);
		}

		/// <summary>Sorts the rows of the band again by the sorted columns.</summary>
		public void RefreshSort(bool regroup)
		{
			// In this stub, regroup is ignored and every call filters and sorts the rows again;
			// the library's RefreshSort regroups the group-by rows only when regroup is true.
			if (mBand.Layout == null) return;
			mBand.Layout.Rows.ApplyFilterAndSort();
			mBand.Layout.Grid.ScheduleView();
		}

		public IEnumerator<UltraGridColumn> GetEnumerator() => mColumns.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
