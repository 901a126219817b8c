// Stand-in for Infragistics UltraWinStatusBar: a status bar with keyed text panels, built on StatusStrip.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	public class UltraStatusPanel
	{
		internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel();

		internal UltraStatusPanel(string key)
		{
			Key = key;
		}

		public string Key { get; }

		public string Text
		{
			get { return Label.Text; }
			set { Label.Text = value; }
		}

		public bool Visible
		{
			get { return Label.Available; }
			set { Label.Available = value; }
		}
	}

	public class StatusPanelsCollection
	{
		readonly UltraStatusBar owner;
		readonly List<UltraStatusPanel> panels = new List<UltraStatusPanel>();

		internal StatusPanelsCollection(UltraStatusBar owner)
		{
			this.owner = owner;
		}

		public UltraStatusPanel this[string key] { get { return panels.Find(p => string.Equals(p.Key, key, System.StringComparison.OrdinalIgnoreCase)) ?? throw new KeyNotFoundException(key); } }

		public UltraStatusPanel Add(string key)
		{
			UltraStatusPanel panel = new UltraStatusPanel(key);
			panel.Label.Spring = panels.Count == 0;
			panel.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			panels.Add(panel);
			owner.Items.Add(panel.Label);
			return panel;
		}
	}

	public class UltraStatusBar : StatusStrip
	{
		public UltraStatusBar()
		{
			Panels = new StatusPanelsCollection(this);
		}

		public StatusPanelsCollection Panels { get; }
	}
}
