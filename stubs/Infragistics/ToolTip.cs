// Stand-in for Infragistics UltraWinToolTip: a tool tip manager that shows a (formatted) tip for a control through a WinForms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	public class UltraToolTipInfo
	{
		/// <summary>The tip text with simple markup (&lt;br/&gt; and styling spans).</summary>
		public string ToolTipTextFormatted { get; set; }

		/// <summary>The tip as plain text: line breaks kept, other markup dropped.</summary>
		internal string PlainText
		{
			get
			{
				if (ToolTipTextFormatted == null)
					return string.Empty;
				string text = Regex.Replace(ToolTipTextFormatted, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
				text = Regex.Replace(text, "<[^>]+>", string.Empty);
				return System.Net.WebUtility.HtmlDecode(text);
			}
		}
	}

	public class UltraToolTipManager : Component
	{
		readonly ToolTip toolTip = new ToolTip();
		readonly Dictionary<Control, UltraToolTipInfo> tips = new Dictionary<Control, UltraToolTipInfo>();
		Control shownOn;

		public UltraToolTipManager()
		{
		}

		public UltraToolTipManager(IContainer container)
		{
			container.Add(this);
		}

		public AppearanceBase Appearance { get; set; }
		public Control ContainingControl { get; set; }
		public ToolTipDisplayStyle DisplayStyle { get; set; }
		public ToolTipTextStyle ToolTipTextStyle { get; set; }

		public int AutoPopDelay
		{
			get { return toolTip.AutoPopDelay; }
			set { toolTip.AutoPopDelay = value; }
		}

		public int InitialDelay
		{
			get { return toolTip.InitialDelay; }
			set { toolTip.InitialDelay = value; }
		}

		/// <summary>Sets (or with null removes) the tip of a control.</summary>
		public void SetUltraToolTip(Control control, UltraToolTipInfo info)
		{
			if (info == null)
			{
				tips.Remove(control);
				toolTip.SetToolTip(control, null);
				return;
			}
			tips[control] = info;
			toolTip.SetToolTip(control, info.PlainText);
		}

		/// <summary>Shows the control's tip now, near the mouse.</summary>
		public void ShowToolTip(Control control)
		{
			UltraToolTipInfo info;
			if (!tips.TryGetValue(control, out info))
				return;
			Point point = control.PointToClient(Cursor.Position);
			point.Offset(12, 16);
			toolTip.Show(info.PlainText, control, point, toolTip.AutoPopDelay > 0 ? toolTip.AutoPopDelay : 5000);
			shownOn = control;
		}

		public void HideToolTip()
		{
			if (shownOn != null)
				toolTip.Hide(shownOn);
			shownOn = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
