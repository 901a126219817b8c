// Stand-in for Infragistics Infragistics.Win.Misc: a tile panel (tiles in a grid, one can be made large) built from WinForms panels.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Imitates the tile panel with plain panels. Each tile is a panel holding a header label with
	/// a +/- button, and the panel lays all tiles out again on every layout pass. A state change
	/// goes through the panel, which raises TileStateChanging, may return surplus large tiles to
	/// Normal, and then raises TileStateChanged once for each tile it changed.
	/// </summary>
	public enum TileState { Normal, Large, Minimized }
	public enum TileHeaderPosition { Default, Top, Bottom, Left, Right }
	public enum TileOrientation { Horizontal, Vertical }
	public enum LargeTilePosition { Top, Bottom, Left, Right, Center }

	public class TileSettings
	{
		DefaultableBoolean showStateChangeButton;

		public AppearanceBase HeaderAppearance { get; set; } = new Appearance();
		public DefaultableBoolean ShowCloseButton { get; set; }
		public DefaultableBoolean ShowStateChangeButton
		{
			get { return showStateChangeButton; }
			set { showStateChangeButton = value; Changed?.Invoke(this, EventArgs.Empty); }
		}
		/// <summary>
		/// HeaderAppearance, ShowCloseButton and HeaderPosition are only stored. The header always
		/// sits on top with no close button, whereas the library places and shows them according to
		/// these settings.
		/// </summary>
		public TileHeaderPosition HeaderPosition { get; set; }

		internal event EventHandler Changed;
	}

	public class TileStateChangingEventArgs : CancelEventArgs
	{
		public TileStateChangingEventArgs(UltraTile tile, TileState newState)
		{
			Tile = tile;
			NewState = newState;
		}

		public UltraTile Tile { get; }
		public TileState NewState { get; }
	}

	public class TileStateChangedEventArgs : EventArgs
	{
		public TileStateChangedEventArgs(UltraTile tile, TileState oldState)
		{
			Tile = tile;
			OldState = oldState;
		}

		public UltraTile Tile { get; }
		public TileState OldState { get; }
	}

	public delegate void TileStateChangingEventHandler(object sender, TileStateChangingEventArgs e);
	public delegate void TileStateChangedEventHandler(object sender, TileStateChangedEventArgs e);

	/// <summary>The element the mouse is over inside a tile; its context is the tile.</summary>
	public class UltraTileControlUIElement : UIElement
	{
		public UltraTileControlUIElement(UltraTile tile) : base(null, tile, tile.Bounds)
		{
		}
	}

	/// <summary>A tile: a header caption, with a state change button where the settings show one, over the control it hosts.</summary>
	public class UltraTile : Panel
	{
		readonly Label header = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
		readonly Button stateButton = new Button { Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat, Text = "+", Visible = false };
		Control control;
		TileState state;

		public UltraTile()
		{
			header.Controls.Add(stateButton);
			stateButton.Click += (s, e) => State = state == TileState.Large ? TileState.Normal : TileState.Large;
			Settings.Changed += (s, e) => UpdateStateButton();
			Controls.Add(header);
			header.MouseEnter += (s, e) => Owner?.OnTileMouseEnter(this);
			MouseEnter += (s, e) => Owner?.OnTileMouseEnter(this);
		}

		public UltraTile(string caption) : this()
		{
			Caption = caption;
		}

		public string Caption
		{
			get { return header.Text; }
			set { header.Text = value; }
		}

		public TileSettings Settings { get; } = new TileSettings();
		public UltraTilePanel Owner { get; internal set; }
		public Point PositionInNormalMode { get; set; }

		public Control Control
		{
			get { return control; }
			set
			{
				if (control != null)
				{
					control.MouseEnter -= ControlMouseEnter;
					Controls.Remove(control);
				}
				control = value;
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					control.MouseEnter += ControlMouseEnter;
					Controls.Add(control);
					control.BringToFront();
				}
			}
		}

		public TileState State
		{
			get { return state; }
			set
			{
				if (state == value)
					return;
				if (Owner == null)
				{
					state = value;
					return;
				}
				Owner.ChangeState(this, value);
			}
		}

		internal void SetState(TileState value)
		{
			state = value;
			UpdateStateButton();
		}

		/// <summary>Shows the state change button where the tile's setting, or the panel's when the tile's is Default, is on.</summary>
		internal void UpdateStateButton()
		{
			DefaultableBoolean show = Settings.ShowStateChangeButton == DefaultableBoolean.Default && Owner != null ? Owner.TileSettings.ShowStateChangeButton : Settings.ShowStateChangeButton;
			stateButton.Visible = show == DefaultableBoolean.True;
			stateButton.Text = state == TileState.Large ? "-" : "+";
		}

		void ControlMouseEnter(object sender, EventArgs e)
		{
			Owner?.OnTileMouseEnter(this);
		}
	}

	public class TilesCollection : List<UltraTile>
	{
		readonly UltraTilePanel owner;

		internal TilesCollection(UltraTilePanel owner)
		{
			this.owner = owner;
		}

		public new void Add(UltraTile tile)
		{
			base.Add(tile);
			tile.Owner = owner;
			tile.UpdateStateButton();
			owner.Controls.Add(tile);
			owner.PerformLayout();
		}

		public new void Clear()
		{
			foreach (UltraTile tile in this)
			{
				owner.Controls.Remove(tile);
				tile.Owner = null;
			}
			base.Clear();
		}
	}

	/// <summary>Lays its tiles out in a grid of at most MaximumColumns columns; large tiles take the top part.</summary>
	public class UltraTilePanel : Panel, ISupportInitialize
	{
		UltraTile entered;

		public UltraTilePanel()
		{
			Tiles = new TilesCollection(this);
			AutoScroll = true;
			TileSettings.Changed += (s, e) => Tiles.ForEach(t => t.UpdateStateButton());
		}

		public TilesCollection Tiles { get; }
		public List<UltraTile> LargeTiles { get { return Tiles.FindAll(t => t.State == TileState.Large); } }
		public int MaximumColumns { get; set; }
		public Size NormalModeDimensions { get; set; }
		public int MaximumVisibleLargeTiles { get; set; }
		public TileOrientation LargeTileOrientation { get; set; }
		public LargeTilePosition LargeTilePosition { get; set; }
		public TileSettings TileSettings { get; } = new TileSettings();
		public AppearanceBase Appearance { get; set; } = new Appearance();

		public event TileStateChangingEventHandler TileStateChanging;
		public event TileStateChangedEventHandler TileStateChanged;
		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;
		public event MouseEventHandler MouseClickClient;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void ChangeState(UltraTile tile, TileState value)
		{
			TileStateChangingEventArgs changing = new TileStateChangingEventArgs(tile, value);
			TileStateChanging?.Invoke(this, changing);
			if (changing.Cancel)
				return;
			List<KeyValuePair<UltraTile, TileState>> changed = new List<KeyValuePair<UltraTile, TileState>> { new KeyValuePair<UltraTile, TileState>(tile, tile.State) };
			tile.SetState(value);
			if (value == TileState.Large && MaximumVisibleLargeTiles > 0)
			{
				List<UltraTile> large = LargeTiles;
				large.Remove(tile);
				for (int i = 0; large.Count + 1 - i > MaximumVisibleLargeTiles; i++)
				{
					changed.Add(new KeyValuePair<UltraTile, TileState>(large[i], large[i].State));
					large[i].SetState(TileState.Normal);
				}
			}
			PerformLayout();
			foreach (KeyValuePair<UltraTile, TileState> t in changed)
				TileStateChanged?.Invoke(this, new TileStateChangedEventArgs(t.Key, t.Value));
		}

		internal void OnTileMouseEnter(UltraTile tile)
		{
			if (entered == tile)
				return;
			if (entered != null)
				MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new UltraTileControlUIElement(entered)));
			entered = tile;
			MouseEnterElement?.Invoke(this, new UIElementEventArgs(new UltraTileControlUIElement(tile)));
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			if (entered != null)
			{
				MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new UltraTileControlUIElement(entered)));
				entered = null;
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			MouseClickClient?.Invoke(this, e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (Tiles == null || Tiles.Count == 0)
				return;
			Rectangle area = DisplayRectangle;
			List<UltraTile> large = LargeTiles;
			List<UltraTile> normal = Tiles.FindAll(t => t.State != TileState.Large);
			if (large.Count > 0)
			{
				int normalHeight = normal.Count > 0 ? Math.Min(area.Height / 4, 120) : 0;
				// LargeTilePosition only counts as Bottom or not Bottom: Left, Right and Center
				// put the large tiles on top, like Top. LargeTileOrientation is ignored, so large
				// tiles always sit side by side. The library places them on the named side.
				Rectangle largeArea = new Rectangle(area.X, LargeTilePosition == LargeTilePosition.Bottom ? area.Bottom - (area.Height - normalHeight) : area.Y, area.Width, area.Height - normalHeight);
				for (int i = 0; i < large.Count; i++)
				{
					int w = largeArea.Width / large.Count;
					large[i].Bounds = new Rectangle(largeArea.X + i * w, largeArea.Y, w, largeArea.Height);
				}
				Rectangle rest = LargeTilePosition == LargeTilePosition.Bottom ? new Rectangle(area.X, area.Y, area.Width, normalHeight)
					: new Rectangle(area.X, largeArea.Bottom, area.Width, normalHeight);
				for (int i = 0; i < normal.Count; i++)
				{
					int w = rest.Width / normal.Count;
					normal[i].Bounds = new Rectangle(rest.X + i * w, rest.Y, w, rest.Height);
				}
				return;
			}
			// NormalModeDimensions and each tile's PositionInNormalMode are not used here: tiles
			// fill the grid in list order, whereas the library places a tile at its
			// PositionInNormalMode.
			int columns = Math.Max(1, Math.Min(MaximumColumns > 0 ? MaximumColumns : Tiles.Count, Tiles.Count));
			int rows = (Tiles.Count + columns - 1) / columns;
			int width = area.Width / columns;
			int height = Math.Max(60, area.Height / rows);
			for (int i = 0; i < Tiles.Count; i++)
				Tiles[i].Bounds = new Rectangle(area.X + (i % columns) * width, area.Y + (i / columns) * height, width, height);
		}
	}
}
