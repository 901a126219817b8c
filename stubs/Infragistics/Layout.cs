// Stand-in for Infragistics Infragistics.Win.Layout: the span-sizing setting of row layouts.
namespace Infragistics.Win.Layout
{
	public enum GridBagLayoutAllowSpanSizing { None, Horizontal, Vertical, Both }
}
