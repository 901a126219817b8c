// Stand-in for the outside estimating program ACEEstimatingLite.exe: reads the estimate file it is given (/F:"path") and lists its items.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ACEEstimatingLite
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			string path = args.Where(a => a.StartsWith("/F:", StringComparison.OrdinalIgnoreCase)).Select(a => a.Substring(3).Trim('"')).FirstOrDefault();
			XElement root;
			try
			{
				root = XDocument.Load(path).Root;
			}
			catch (Exception e)
			{
				MessageBox.Show("The estimate file can't be read: " + e.Message, "Estimating");
				return;
			}
			XElement[] items = root.Elements("estimatelisting").Elements("item").ToArray();
			string[] columns = items.SelectMany(item => item.Elements()).Select(value => value.Name.LocalName).Distinct().ToArray();
			DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
			foreach (string column in columns)
				grid.Columns.Add(column, column);
			foreach (XElement item in items)
				grid.Rows.Add(columns.Select(column => (object)(string)item.Element(column)).ToArray());
			Label header = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4),
				Text = string.Join("   ", root.Elements("header").Elements().Select(value => value.Name.LocalName + ": " + value.Value)) };
			Form form = new Form { Text = "Estimate - " + Path.GetFileName(path) + " (" + items.Length + " items)", Width = 900, Height = 500 };
			form.Controls.Add(grid);
			form.Controls.Add(header);
			Application.Run(form);
		}
	}
}
