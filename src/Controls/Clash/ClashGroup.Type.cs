namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	public partial class ClashGroup
	{
		/// <summary>
		/// Which entities of the model the group takes. The panel's files spell the values in
		/// several ways; each spelling names one value.
		/// </summary>
		public enum SelectionGroupType
		{
			All,
			AllEntities = All,
			SelectionGroupType_All = All,
			/// <summary>The entities shown in the view.</summary>
			Visible,
			VisibleEntities = Visible,
			SelectionGroupType_Displayed = Visible,
			/// <summary>The entities whose attribute SelectionKey has the value SelectionValue.</summary>
			AttributeValue,
			SelectionGroupType_Attribute = AttributeValue,
			/// <summary>The entities of the document's selection set named SelectionKey.</summary>
			SelectionSet,
			SelectionGroupType_SelectionSet = SelectionSet
		}

		public SelectionGroupType GroupType { get; set; }
	}
}
