/*
 * Bit flags for where a drop line may sit relative to a tree node; the values can be combined.
 */
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Forms;
using Infragistics.Win.UltraWinTree;
using System;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
	[Flags]
	public enum DropLinePositionEnum
	{
		None = 0,
		OnNode = 1,
		AboveNode = 2,
		BelowNode = 4,
		/// <summary>
		/// 1 | 2 | 4 = 7, so All holds every single position.
		/// </summary>
		All = OnNode | AboveNode | BelowNode
	}
}
