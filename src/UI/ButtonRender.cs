using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace IconTests.UI
{
	/// <summary>
	/// This class is used to encapsulate the custom gradient rendering of the toolstrip.
	/// </summary>
	sealed class ButtonRender : ToolStripProfessionalRenderer
	{
		#region Fields

		/// <summary>
		/// Base64 image data for the grip picture, decoded once for each renderer.
		/// </summary>
		private const string TITLEBARENCODED = "Qk16AQAAAAAAADYAAAAoAAAAIwAAAAMAAAABABgAAAAAAAAAAADEDgAAxA4AAAAAAAAAAAAAuGMy+/n5+/n5" +
												"uGMyuGMy+/n5+/n5uGMyuGMy+/n5+/n5uGMyuGMy+/n5+/n5uGMyuGMy+/n5+/n5uGMyuGMy+/n5+/n5uGMyuGMy" +
												"+/n5+/n5uGMyuGMy+/n5+/n5uGMyuGMy+/n5+/n5ANj+RzIomHRh+/n5wm8/RzIomHRh+/n5wm8/RzIomHRh+/n5" +
												"wm8/RzIomHRh+/n5wm8/RzIomHRh+/n5wm8/RzIomHRh+/n5wm8/RzIomHRh+/n5wm8/RzIomHRh+/n5wm8/RzIo" +
												"mHRh+/n5ANj+RzIoRzIozHtMzHtMRzIoRzIozHtMzHtMRzIoRzIozHtMzHtMRzIoRzIozHtMzHtMRzIoRzIozHtM" +
												"zHtMRzIoRzIozHtMzHtMRzIoRzIozHtMzHtMRzIoRzIozHtMzHtMRzIoRzIozHtMzHtMRzIoRzIozHtMANj+";

		/// <summary>
		/// Grip used for title bar. Each renderer owns its copy, which its finalizer disposes.
		/// </summary>
		private Bitmap titleBarGripBmp = new Bitmap(Image.FromStream(
		   new MemoryStream(Convert.FromBase64String(TITLEBARENCODED)), true, false));

		/// <summary>
		/// Color bars utilized for 7 bars across toolstrip.
		/// </summary>
		private static Color titlebarColor1 = Color.FromArgb(89, 135, 214);
		/// <summary>
		/// The seven colors darken row by row: red by about 13, green by about 12 and blue by
		/// exactly 10. They run from (89,135,214) down to (12,64,154).
		/// </summary>
		private static Color titlebarColor2 = Color.FromArgb(76, 123, 204);
		private static Color titlebarColor3 = Color.FromArgb(63, 111, 194);
		private static Color titlebarColor4 = Color.FromArgb(50, 99, 184);
		private static Color titlebarColor5 = Color.FromArgb(38, 88, 174);
		private static Color titlebarColor6 = Color.FromArgb(25, 76, 164);
		private static Color titlebarColor7 = Color.FromArgb(12, 64, 154);

		/// <summary>
		/// Starting color of rectangle button and toolstrip render.
		/// </summary>
		private static Color StartGrad = Color.FromArgb(203, 225, 252);

		/// <summary>
		/// Ending color of rectangle button and toolstrip render.
		/// </summary>
		private static Color EndGrad = Color.FromArgb(125, 165, 224);
		#endregion

		#region Destructor
		/// <summary>
		/// Finalizes an instance of the ButtonRender class.
		/// </summary>
		~ButtonRender()
		{
			if (titleBarGripBmp != null) titleBarGripBmp.Dispose();
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Designer generated constructor for the ButtonRender class.
		/// </summary>
		public ButtonRender()
			: base()
		{
			this.RoundedEdges = true;
		}
		#endregion

		#region Methods
		/// <summary>
		/// This function deals with the border of the toolstrip.
		/// </summary>
		/// <param name="e">The event instance passing in the Graphics and toolstrip.</param>
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			// The border is drawn as a dotted focus rectangle that alternates between the two
			// gradient colors.
			if (e == null) base.OnRenderToolStripBorder(e);
			else if (e.Graphics == null) base.OnRenderToolStripBorder(e);
			else ControlPaint.DrawFocusRectangle(e.Graphics, e.AffectedBounds, StartGrad, EndGrad);
		}

		/// <summary>
		/// This function expands the polymorphic idea of the renderer being implemented for the toolstrip buttons to produce
		/// rectangles with the custom linear gradient.
		/// </summary>
		/// <param name="e">The event instance passing in the Graphics and current toolstrip button.</param>
		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if (e == null) base.OnRenderButtonBackground(e);
			else if (e.Graphics == null) base.OnRenderButtonBackground(e);
			else if (e.Item == null) base.OnRenderButtonBackground(e);
			else
			{
				// Item graphics use item coordinates, so the bounds start at the origin rather
				// than at the item's location on the strip.
				Rectangle bgBound = new Rectangle(Point.Empty, e.Item.Size);
				using (Brush back = new LinearGradientBrush(bgBound, StartGrad, EndGrad, LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(back, bgBound);
				}
			}
		}

		/// <summary>
		/// Used for split button event render, expands upon the custom rendering to include split buttons with a toolstrip.
		/// </summary>
		/// <param name="e">The event instance passing in the Graphics and toolstrip split button.</param>
		protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if (e == null) base.OnRenderSplitButtonBackground(e);
			else if (e.Graphics == null || e.Item == null) base.OnRenderSplitButtonBackground(e);
			else
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				Rectangle bgBounds = Rectangle.Empty;
				bgBounds.Size = e.Item.Size;
				using (Brush back = new LinearGradientBrush(bgBounds, StartGrad, EndGrad, LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(back, bgBounds);
				}
				// The exact type check skips subclasses of ToolStripSplitButton.
				if (e.Item.GetType() == typeof(ToolStripSplitButton))
				{
					ToolStripSplitButton tssb = e.Item as ToolStripSplitButton;
					// The arrow is drawn only when there are drop-down items. It is a 14x14 box at
					// the right edge; for a 22-pixel-high item its top is at 22 / 2 - 6 = 5.
					if (tssb.DropDownItems != null && tssb.DropDownItems.Count > 0)
						ControlPaint.DrawMenuGlyph(e.Graphics,
						   new Rectangle(bgBounds.Right - 14, bgBounds.Height / 2 - 6, 14, 14),
						    MenuGlyph.Arrow, Color.Black, StartGrad);
				}
			}
		}

		/// <summary>
		/// Necessary polymorphic method function needed to add the title bar icon to the toolstrip.
		/// </summary>
		/// <param name="e">The event instance passed in the toolstrip with it's Graphics.</param>
		protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
		{
			if (e == null) base.OnRenderGrip(e);
			else if (e.Graphics == null) base.OnRenderGrip(e);
			else if (e.ToolStrip == null) base.OnRenderGrip(e);
			else DrawTitleBar(e.Graphics, new Rectangle(0, 0, e.ToolStrip.Width, 7));
		}

		/// <summary>
		/// This function fills the drop down portion of the event buttons with the gradient,
		/// used for shortcut menus.
		/// </summary>
		/// <param name="e">The event instance passing in the Graphics and drop down button.</param>
		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if (e == null) base.OnRenderDropDownButtonBackground(e);
			else if (e.Item == null || e.Graphics == null) base.OnRenderDropDownButtonBackground(e);
			else
			{
				// Only the content rectangle is filled, not the item's full bounds.
				using (Brush dpBrush = new LinearGradientBrush(e.Item.ContentRectangle, StartGrad, EndGrad,
				   LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(dpBrush, e.Item.ContentRectangle);
				}
			}
		}

		/// <summary>
		/// This function is the polymorphic responsibility to implement the toolstrip-wide rendering.
		/// </summary>
		/// <param name="e">The event instance passing in the Graphics and the full size toolstrip container.</param>
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			if (e == null) base.OnRenderToolStripBackground(e);
			else if (e.Graphics == null) base.OnRenderToolStripBackground(e);
			else
			{
				using (Brush back = new LinearGradientBrush(e.AffectedBounds, StartGrad, EndGrad,
				   LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(back, e.AffectedBounds);
				}
			}
		}

		/// <summary>
		/// This is NOT a polymorphic method, but a helper that draws the lines for the gripper bar seen in the application, doing
		/// the manual labor of drawing the lines in this function, returned to the OnRenderGrip above.
		/// </summary>
		/// <param name="g">The graphics instance passed to it by OnRenderGrip.</param>
		/// <param name="rect">The entire toolstrip sized rectangle</param>
		private void DrawTitleBar(Graphics g, Rectangle rect)
		{
			if (g == null) return;
			else if (rect.IsEmpty) return;
			else
			{
				// Rows Y through Y+6 each get one color, then the grip image is centered one pixel
				// down. With integer division, a 200-wide strip and a 35-wide image put the image
				// at x = 100 - 17 = 83.
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				using (Pen pen = new Pen(titlebarColor1)) g.DrawLine(pen, rect.X, rect.Y, rect.X + rect.Width, rect.Y);
				using (Pen pen = new Pen(titlebarColor2)) g.DrawLine(pen, rect.X, rect.Y + 1, rect.X + rect.Width, rect.Y + 1);
				using (Pen pen = new Pen(titlebarColor3)) g.DrawLine(pen, rect.X, rect.Y + 2, rect.X + rect.Width, rect.Y + 2);
				using (Pen pen = new Pen(titlebarColor4)) g.DrawLine(pen, rect.X, rect.Y + 3, rect.X + rect.Width, rect.Y + 3);
				using (Pen pen = new Pen(titlebarColor5)) g.DrawLine(pen, rect.X, rect.Y + 4, rect.X + rect.Width, rect.Y + 4);
				using (Pen pen = new Pen(titlebarColor6)) g.DrawLine(pen, rect.X, rect.Y + 5, rect.X + rect.Width, rect.Y + 5);
				using (Pen pen = new Pen(titlebarColor7)) g.DrawLine(pen, rect.X, rect.Y + 6, rect.X + rect.Width, rect.Y + 6);
				if (titleBarGripBmp != null)
					g.DrawImage(titleBarGripBmp,
					   new Point(rect.X + (rect.Width / 2 - titleBarGripBmp.Width / 2), rect.Y + 1));
			}
		}
		#endregion
	}
}
