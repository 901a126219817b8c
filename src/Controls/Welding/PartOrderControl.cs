using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// The part order panel: the parts of the assembly being welded in fitting order, moved up and
	/// down by the user. Saved orders (given to every instance) are kept as commands until the
	/// welding session takes them.
	/// </summary>
	public class PartOrderControl : UserControl
	{
		private readonly ListBox mList;
		private readonly List<PartOrderCommand> mCommands = new List<PartOrderCommand>();
		private AssemblyWelding mAssemblyWelding;
		private bool mChanged;

		public PartOrderControl()
		{
			mList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			Button up = new Button { Text = "Up", AutoSize = true };
			Button down = new Button { Text = "Down", AutoSize = true };
			up.Click += delegate { Move(-1); };
			down.Click += delegate { Move(1); };
			buttons.Controls.Add(up);
			buttons.Controls.Add(down);
			Controls.Add(mList);
			Controls.Add(buttons);
		}

		private class PartItem
		{
			public Entity Part;
			public string Text;

			public override string ToString()
			{
				return Text;
			}
		}

		/// <summary>Lists the template's parts by their part order (parts without one last).</summary>
		public void Initialize(AssemblyWelding assemblyWelding)
		{
			mAssemblyWelding = assemblyWelding;
			mChanged = false;
			mList.Items.Clear();
			foreach (Entity part in assemblyWelding.GetTemplateAssemblyParts().OrderBy(p => PartOrder.GetOrder(p) ?? int.MaxValue))
			{
				string mark = assemblyWelding.GetPartMark(part) ?? part.Name;
				mList.Items.Add(new PartItem { Part = part, Text = mark + "  " + assemblyWelding.GetPartProfile(part) });
			}
		}

		private void Move(int step)
		{
			int index = mList.SelectedIndex, target = index + step;
			if (index < 0 || target < 0 || target >= mList.Items.Count)
				return;
			object item = mList.Items[index];
			mList.Items.RemoveAt(index);
			mList.Items.Insert(target, item);
			mList.SelectedIndex = target;
			mChanged = true;
		}

		public void SelectPart(Entity part)
		{
			mList.SelectedItem = mList.Items.Cast<PartItem>().FirstOrDefault(i => i.Part == part);
		}

		/// <summary>Gives every instance's parts the listed order (matched by part id).</summary>
		public void SaveChanges()
		{
			if (!mChanged || mAssemblyWelding == null)
				return;
			mChanged = false;
			List<string> ids = mList.Items.Cast<PartItem>().Select(i => mAssemblyWelding.GetPartId(i.Part)).ToList();
			PartOrder partOrder = new PartOrder();
			foreach (Assembly instance in mAssemblyWelding.AllInstances)
			{
				List<Entity> parts = mAssemblyWelding.GetAssemblyParts(instance);
				// Parts the list does not name keep their place after the listed ones.
				partOrder.SetOrder(instance, parts.OrderBy(p => (uint)ids.IndexOf(mAssemblyWelding.GetPartId(p))).ToList());
			}
			ICommand command = partOrder.CreateCommand(StruCadSystemStrings.PartOrderCaption);
			if (command != null)
			{
				command.Execute();
				AddCommand(command);
			}
		}

		/// <summary>Keeps a part order command that has been done.</summary>
		public void AddCommand(ICommand command)
		{
			PartOrderCommand partOrderCommand = command as PartOrderCommand;
			if (partOrderCommand != null)
				mCommands.Add(partOrderCommand);
		}

		/// <summary>The session's part order changes as one command (already done); null when none.</summary>
		public ICommand GetCommand(AssemblyWelding assemblyWelding)
		{
			SaveChanges();
			if (mCommands.Count == 0)
				return null;
			PartOrderCommand command = PartOrderCommand.Combine(StruCadSystemStrings.PartOrderCaption, mCommands);
			mCommands.Clear();
			return command;
		}
	}
}
