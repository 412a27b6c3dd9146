using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenCapturing
{
	/// <summary>
	/// Window over the whole screen on which the user drags the region to record
	/// </summary>
	public sealed class RegionSelector : Form
	{
		/// <summary>
		/// Where the drag started, in screen coordinates; null while not dragging
		/// </summary>
		private Point? _dragStart;

		/// <summary>
		/// Constructor
		/// </summary>
		public RegionSelector()
		{
			InitializeComponent();

			// Spans all monitors, and its origin can be negative, hence the screen coordinates
			// below.
			Bounds = SystemInformation.VirtualScreen;
		}

		/// <summary>
		/// The dragged rectangle in screen coordinates
		/// </summary>
		public Rectangle SelectedRectangle { get; private set; }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Kept in screen coordinates so the rectangle is the area the capturer records.
			_dragStart = PointToScreen(e.Location);
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (_dragStart.HasValue)
			{
				Point start = _dragStart.Value;
				Point end = PointToScreen(e.Location);

				// Min and Max allow a drag in any direction: in client terms, from (301,251) to
				// (100,100) gives left 100, top 100, 201x151.
				SelectedRectangle = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The release point becomes the last corner, even if no move came before it.
			OnMouseMove(e);

			if (SelectedRectangle.Width > 0 && SelectedRectangle.Height > 0)
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				Close();
			}
			base.OnMouseUp(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
			base.OnKeyDown(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closed without a rectangle: nothing is recorded
			if (DialogResult != DialogResult.OK)
			{
				// Escape, a click without a drag and any other close all give Abort.
				DialogResult = DialogResult.Abort;
			}
			base.OnFormClosing(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.Red, RectangleToClient(SelectedRectangle));
			base.OnPaint(e);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // RegionSelector
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RegionSelector";
            this.Opacity = 0.4D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);

		}

		#endregion
	}
}
