// Stand-in for Infragistics Infragistics.Win.Misc: labels, buttons, group boxes, panels, drop-down buttons, splitters and tile panels as WinForms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Imitates the library's misc controls with plain WinForms ones. Labels, buttons and panels
	/// copy their Appearance onto the base control through AppearanceApplier. The drop-down button
	/// opens its popup through PopupItemProvider and clears its open flag from the close callback.
	/// </summary>
	public enum GroupBoxViewStyle { Default, Office2003, Office2007, Office2013, XP, VisualStudio2005 }
	public enum SplitButtonDisplayStyle { DropDownButtonOnly, DropDownSplitButton, SplitDropDown }
	public enum CollapseUIType { Default, None, ExpandIndicator }

	public class UltraLabel : Label
	{
		AppearanceBase appearance = new Appearance();

		public AppearanceBase Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); ApplyAppearance(); }
		}

		/// <summary>
		/// BorderStyleInner is only stored. BorderStyleOuter shows every style except None and
		/// Default as one flat line, whereas the library draws each border style its own way.
		/// </summary>
		public UIElementBorderStyle BorderStyleInner { get; set; }

		public UIElementBorderStyle BorderStyleOuter
		{
			get { return borderStyleOuter; }
			set
			{
				borderStyleOuter = value;
				BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? BorderStyle.None : BorderStyle.FixedSingle;
			}
		}
		UIElementBorderStyle borderStyleOuter;

		protected override void OnHandleCreated(EventArgs e)
		{
			ApplyAppearance();
			base.OnHandleCreated(e);
		}

		void ApplyAppearance()
		{
			AppearanceApplier.Apply(appearance, this);
			TextAlign = AppearanceApplier.Alignment(appearance.TextHAlign, appearance.TextVAlign, TextAlign);
			if (appearance.Image is Image image)
			{
				Image = image;
				ImageAlign = AppearanceApplier.Alignment(appearance.ImageHAlign, appearance.ImageVAlign, ContentAlignment.MiddleLeft);
			}
		}
	}

	public class UltraButton : Button
	{
		AppearanceBase appearance = new Appearance();

		public AppearanceBase Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); ApplyAppearance(); }
		}

		/// <summary>
		/// These are only stored, so the button keeps the plain WinForms look, whereas the library
		/// draws it according to these settings.
		/// </summary>
		public DefaultableBoolean UseHotTracking { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }

		protected override void OnHandleCreated(EventArgs e)
		{
			ApplyAppearance();
			base.OnHandleCreated(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			ApplyImage();
			base.OnPaint(pevent);
		}

		/// <summary>The form takes the button's DialogResult once the Click handlers have run, so a handler that throws
		/// leaves it open (Mono's Button gives it first, and a modal form closes at once).</summary>
		protected override void OnClick(EventArgs e)
		{
			DialogResult result = DialogResult;
			DialogResult = DialogResult.None;
			try
			{
				base.OnClick(e);
			}
			finally
			{
				DialogResult = result;
			}
			if (FindForm() is Form form && form.DialogResult == DialogResult.None)
				form.DialogResult = result;
		}

		void ApplyAppearance()
		{
			AppearanceApplier.Apply(appearance, this);
			ApplyImage();
		}

		/// <summary>Shows the appearance's image (it may be changed after the appearance was assigned).</summary>
		void ApplyImage()
		{
			if (appearance.Image is Image image && Image != image)
			{
				Image = image;
				ImageAlign = AppearanceApplier.Alignment(appearance.ImageHAlign, appearance.ImageVAlign, ContentAlignment.MiddleLeft);
				TextImageRelation = TextImageRelation.ImageBeforeText;
			}
		}
	}

	/// <summary>A button that opens a popup (a popup menu of a toolbars manager) below itself.</summary>
	public class UltraDropDownButton : UltraButton
	{
		bool droppedDown;

		public IPopupItemProvider PopupItemProvider { get; set; }
		public string PopupItemKey { get; set; }
		public SplitButtonDisplayStyle Style { get; set; }
		public AppearanceBase PressedAppearance { get; } = new Appearance();

		public event CancelEventHandler DroppingDown;
		public event EventHandler ClosedUp;

		/// <summary>
		/// Style is ignored here: every click raises Click and also opens the popup, whereas the
		/// library's split style opens it only from the arrow part.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (droppedDown || PopupItemProvider == null || PopupItemKey == null)
				return;
			CancelEventArgs args = new CancelEventArgs();
			DroppingDown?.Invoke(this, args);
			if (args.Cancel)
				return;
			droppedDown = PopupItemProvider.ShowPopup(PopupItemKey, this, PointToScreen(new Point(0, Height)), (s, a) =>
			{
				droppedDown = false;
				ClosedUp?.Invoke(this, EventArgs.Empty);
			});
		}
	}

	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		AppearanceBase contentAreaAppearance = new Appearance();

		public GroupBoxViewStyle ViewStyle { get; set; }

		/// <summary>The appearance of the area inside the frame (its back colour is the box's).</summary>
		public AppearanceBase ContentAreaAppearance
		{
			get { return contentAreaAppearance; }
			set { contentAreaAppearance = value ?? new Appearance(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (!contentAreaAppearance.BackColor.IsEmpty && contentAreaAppearance.BackColor != BackColor)
				BackColor = contentAreaAppearance.BackColor;
			base.OnPaintBackground(e);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class UltraExpandableGroupBoxPanel : Panel
	{
	}

	public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
	{
		public Size ExpandedSize { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>A panel whose child controls live in its ClientArea.</summary>
	public class UltraPanel : Panel
	{
		AppearanceBase appearance = new Appearance();

		public UltraPanel()
		{
			ClientArea = new Panel { Dock = DockStyle.Fill, BackColor = Color.Transparent };
			ClientArea.MouseClick += (s, e) => MouseClickClient?.Invoke(this, e);
			Controls.Add(ClientArea);
		}

		public Panel ClientArea { get; }

		public AppearanceBase Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); Invalidate(); }
		}

		/// <summary>Raised when the client area is clicked.</summary>
		public event MouseEventHandler MouseClickClient;

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			AppearanceApplier.Apply(appearance, this);
			base.OnPaintBackground(e);
		}
	}

	public class UltraSplitter : Splitter
	{
		public new UIElementBorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; }
			set { base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public CollapseUIType CollapseUIType { get; set; }
		public AppearanceBase HotTrackingAppearance { get; set; }
		public int RestoreExtent { get; set; }
	}

	public class UltraPopupControlContainer : Component
	{
		public UltraPopupControlContainer()
		{
		}

		public UltraPopupControlContainer(IContainer container)
		{
			container.Add(this);
		}

		public Size PreferredDropDownSize { get; set; }
	}
}
