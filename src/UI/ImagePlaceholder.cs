using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace IconTests.UI
{
	/// <summary>
	/// WinForms PictureBox with drawing overlay text and paint options.
	/// </summary>
	sealed class ImagePlaceholder : PictureBox
	{
		#region Constants
		/// <summary>
		/// MINPENWIDTH is the floor for the pen width in OnPaint. DEFAULTPENWIDTH is the default
		/// width and also feeds the DefaultValue attribute, so both must stay compile-time constants.
		/// </summary>
		private const float MINPENWIDTH = 1.0F;
		private const float DEFAULTPENWIDTH = 2.0F;
		#endregion

		#region Fields
		/// <summary>
		/// Color matrix used to apply the image alpha when drawing the bitmap.
		/// </summary>
		private static readonly ColorMatrix ALPHAMATRIX = new ColorMatrix()
		{
			Matrix00 = 1.0F,
			Matrix11 = 1.0F,
			Matrix22 = 1.0F,
			Matrix33 = 1.0F,
			Matrix44 = 1.0F
		};

		/// <summary>
		/// Designer generated. Should be the same here.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// List for last array of points change.
		/// </summary>
		private readonly List<Point> _points;

		/// <summary>
		/// List for all point arrays when erase is considered to be done.
		/// </summary>
		private readonly List<Point[]> _pointsDraw;
		private Color _color; // Current overlay text color.
		private Color _colorPen; // The color for the freehand drawing.
		private Font _font; // The font of the text for the overlay.
		private Rectangle _lastTextPosition; //Location of the text on the Picture.
		private Rectangle _glyphGripRectangle; // Rectangle for resizing the Image.

		private bool _isMoving; // Indicates that the overlay text is moving on the Image.
		private bool _isResizing; // Indicates that the Image should be resized based on size grip being moved.
		private bool _saving; // Do not show size grip at this time.
		private bool _isThreeD; // Indicates that the overlay text is 3-D render and shadowing.
		private bool _isDraw; // If the free-hand drawing is active.

		private string _text; // Overlay Text for custom image.
		private float _imageAlpha; // Amount of alpha image will render based on Policy from caller.
		private float _widthPen;  // Width of drawing pen.
		#endregion

		#region Destructor
		/// <summary>
		/// Releases all resources used by this <see cref="ImagePlaceholder"/> instance.
		/// </summary>
		/// <param name="disposing">
		/// <c>True</c> to release both managed and unmanaged resources;
		/// <c>false</c> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && (components != null)) components.Dispose();
				// The control disposes whatever font it holds when it is disposed, including one
				// handed in through TextFont.
				if (_font != null) _font.Dispose();
				_text = null;
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Windows Designer Methods
		/// <summary>
		/// Required method for designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ImagePlaceholder
			// 
			this.AccessibleDescription = "Custom image to convert to icon.";
			this.AccessibleName = "Custom Image";
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(16, 16);
			this.Size = new System.Drawing.Size(150, 150);
			this.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructors
		/// <summary>
		/// Designer generated constructor for the ImagePlaceholder class.
		/// </summary>
		public ImagePlaceholder()
		{
			// Init runs after InitializeComponent, so where both set the same property, Init's
			// value wins.
			InitializeComponent();
			Init();

			// Free-handed drawing management drawing.
			if (_points == null) _points = new List<Point>();
			else _points.Clear();
			// Both lists are readonly and can only be created in the constructor. Every other
			// member assumes they are non-null.
			if (_pointsDraw == null) _pointsDraw = new List<Point[]>();
			else _pointsDraw.Clear();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Write-only BackgroundImageLayout, hidden from callers.
		/// </summary>
		private new ImageLayout BackgroundImageLayout
		{
			// Hides the inherited property from callers. The setter still forwards, so the Stretch
			// layout set in Init reaches the base control.
			set
			{
				base.BackgroundImageLayout = value;
			}
		}

		/// <summary>
		/// The text to display as an overlay on the picture.
		/// </summary>
		[DefaultValue("")]
		[Description("The custom text to display as an overlay.")]
		[Browsable(true)]
		public override string Text
		{
			get { return this._text; }
			set
			{
				_text = value;
				// Keeps the hit area for moving the text in step with the line count. Like
				// OnPaint, this needs a non-null font.
				if (!String.IsNullOrEmpty(_text)) _lastTextPosition.Height = 10 + (int)_font.GetHeight() * GetLinesLength();
				Invalidate();
			}
		}

		/// <summary>
		/// The current class text color.
		/// </summary>
		[Browsable(true)]
		[Description("The current overlay text color.")]
		[DefaultValue(typeof(System.Drawing.Color), "Green")]
		public Color TextColor
		{
			get { return this._color; }
			internal set
			{
				_color = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The current class overlay font.
		/// </summary>
		[Description("The font for the overlay text.")]
		[Browsable(true)]
		public Font TextFont
		{
			get { return this._font; }
			internal set
			{
				_font = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The amount of alpha to use for drawing the picture.
		/// </summary>
		[Description("The alpha 0 to 1 for the image being displayed.")]
		[Browsable(true)]
		public float ImageAlpha
		{
			set
			{
				// Values are clamped to 0..1; for example 1.7 becomes 1 and -0.2 becomes 0. There
				// is no Invalidate here, so the change shows at the next repaint.
				if (value > 1.0F) value = 1.0F;
				else if (value < 0.0F) value = 0.0F;
				this._imageAlpha = value;
			}
		}

		/// <summary>
		/// The color of the freehand drawing.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "Blue")]
		[Description("The color to use for the custom free hand drawing.")]
		[Browsable(true)]
		public Color PenColor
		{
			get { return this._colorPen; }
			set
			{
				if (this._colorPen != value)
				{
					this._colorPen = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// The width of the freehand drawing.
		/// </summary>
		[Description("The width to use for the free hand drawing pen.")]
		[DefaultValue(DEFAULTPENWIDTH)]
		[Browsable(true)]
		public float PenWidth
		{
			get { return this._widthPen; }
			set
			{
				// Zero or negative widths are ignored, and an unchanged width skips the repaint.
				if (value > 0.0F && _widthPen.CompareTo(value) != 0)
				{
					_widthPen = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Whether the overlay text displays as 3D and shadowing.
		/// </summary>
		[Description("Displays any text as 3D and shadow when set.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool IsThreeD
		{
			get { return this._isThreeD; }
			set
			{
				_isThreeD = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Tells callers whether anything has been drawn with the pen.
		/// </summary>
		[Browsable(false)]
		public bool IsDirty
		{
			get;
			private set;
		}
        #endregion

        #region Methods
        /// <summary>
        /// Variables initialization.
        /// </summary>
        private void Init()
        {
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together let the control
            // repaint during drags without flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // This style must be set before BackColor is set to Transparent, otherwise WinForms
            // rejects the transparent color.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _imageAlpha = 1.0F; // (0.0)-(1.0) only.
            _font = new Font("Tahoma", 10.0F, FontStyle.Regular);
            _color = Color.Green;
            _colorPen = Color.Blue;
            _widthPen = DEFAULTPENWIDTH;
            _lastTextPosition = new Rectangle(this.Top, this.Left, this.Width, 36);
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ResizeRedraw = true;
            this.DoubleBuffered = true; // Double buffering paints via a memory bitmap.
        }

        /// <summary>
        /// Determines the number of overlay text lines for most renders.
        /// </summary>
        /// <returns></returns>
        private int GetLinesLength()
        {
            // The split is on the whole newline string, so on Windows one "\r\n" is one break.
            // For example, "a\r\nb" counts as 2 lines.
            if (String.IsNullOrEmpty(_text)) return 1;
            else if (_text.Contains(Environment.NewLine))
                return _text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Length;
            else return 1;
        }

        /// <summary>
        /// Starting point of bitmap GDI drawing, not drawing all at once, complex drawing,
        /// clipping considered.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (pe == null)
            {
                base.OnPaint(pe);
                return;
            }
            else if (pe.Graphics == null)
            {
                base.OnPaint(pe);
                return;
            }
                pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                pe.Graphics.CompositingMode = CompositingMode.SourceOver;
                pe.Graphics.CompositingQuality = CompositingQuality.GammaCorrected;
            if (Image != null)
            {
                using 
                    (ImageAttributes ia = new ImageAttributes())
                {
                    // Pure white pixels are keyed out and drawn as transparent.
                    ia.SetColorKey(Color.White, Color.White, ColorAdjustType.Bitmap);
                    // The matrix is static and shared by every instance, so its alpha is set again
                    // from this instance before each draw. Matrix33 scales the alpha channel: at
                    // 0.5, an opaque pixel renders at about half opacity.
                    ALPHAMATRIX.Matrix33 = _imageAlpha;
                    ia.SetColorMatrix(ALPHAMATRIX, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    // The whole source image, in pixels, is stretched over the whole control.
                    pe.Graphics.DrawImage(this.Image,
                       this.ClientRectangle,
                       0F, 0F, Image.Width, Image.Height,
                       GraphicsUnit.Pixel, ia);
                }
            }
            if (!string.IsNullOrEmpty(_text) && _font != null)
            {
				pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				Rectangle rect = new Rectangle(this._lastTextPosition.X, this._lastTextPosition.Y,
				   _lastTextPosition.Width, _lastTextPosition.Height);
                // The 3-D effect draws ten shadow copies and then three gray copies, each one
                // pixel further down and right. The final colored text therefore sits 14 pixels
                // right of and below _lastTextPosition, against 1 pixel without 3-D.
                if (_isThreeD)
                {
                    Color shadowColor = Color.FromArgb(20, 0, 0, 0);
                    for (int i = 0; i < 10; ++i)
                    {
                        using (SolidBrush brush = new SolidBrush(shadowColor))
                            pe.Graphics.DrawString(_text, _font, brush,
                               rect, StringFormat.GenericDefault);
                        rect.X += 1;
                        rect.Y += 1;
                    }
                    shadowColor = Color.Gray;
                    for (int i = 0; i < 3; ++i)
                    {
                        using (SolidBrush brush = new SolidBrush(shadowColor))
                            pe.Graphics.DrawString(_text, _font, brush,
                               rect, StringFormat.GenericDefault);
                        rect.X += 1;
                        rect.Y += 1;
                    }
                }
                // The cast truncates the line height before multiplying. A 16.6-pixel font with
                // two lines gives 10 + 16 * 2 = 42.
                rect.Height = 10 + (int)_font.GetHeight() * GetLinesLength();
                rect.X += 1;
                rect.Y += 1;
                using (SolidBrush brush = new SolidBrush(_color))
                    pe.Graphics.DrawString(_text, _font, brush,
                       rect, StringFormat.GenericDefault);
                // The stored text area only grows here, so a taller render widens the hit area for
                // moving and scrolling.
                if (rect.Height > _lastTextPosition.Height)
                {
                    _lastTextPosition.Height = rect.Height;
                    _lastTextPosition.Width = rect.Width;
                }
            }
			// Free-handed drawing on top of the image.
			if (_points.Count > 1)
			{
				// The stroke in progress is drawn dashed in green. Finished strokes use PenColor
				// below.
				using (Pen pen = new Pen(Color.Green, _widthPen))
				{
					pen.DashStyle = DashStyle.Dash;
					pe.Graphics.DrawLines(pen, _points.ToArray());
				}
			}
			// PenWidth already refuses values of zero or less. This clamp raises any width below
			// one to one.
			if (_widthPen < MINPENWIDTH) _widthPen = MINPENWIDTH;
			using (Pen pen = new Pen(_colorPen, _widthPen))
			{
				foreach (Point[] arr in _pointsDraw)
				{
					if (arr != null && arr.Length > 1) pe.Graphics.DrawLines(pen, arr);
				}
			}
            // The grip area is recomputed from the client area on every paint. Mouse handling
            // hit-tests against the value from the last paint.
            _glyphGripRectangle = new Rectangle
                (ClientRectangle.Right - 16, ClientRectangle.Bottom - 16, 16, 16);
			// While SaveImage(false) is in effect, the grip is not painted.
			if (!_saving) ControlPaint.DrawSizeGrip(pe.Graphics, SystemColors.ControlLight, _glyphGripRectangle);
        }

        /// <summary>
        /// The beginning point of interactions with the user to determine what should be going on in the paint event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
			try
			{
				if (e == null) return;
				else if (e.Button == MouseButtons.Left)
				{
					Point pt = e.Location;
					// A press at exactly (0,0) is ignored.
					if (pt.IsEmpty) return;
					if (_glyphGripRectangle.Contains(pt))
					{
						this.Cursor = Cursors.SizeNWSE;
						_isResizing = true;
						// A control docked to Fill is sized by its parent, so it is undocked first
						// to let the grip change its size.
						if (this.Dock == DockStyle.Fill) this.Dock = DockStyle.None;
					}
					else _isResizing = false;
					if (_lastTextPosition.Contains(pt) && !String.IsNullOrEmpty(_text))
					{
						this.Cursor = Cursors.NoMove2D;
						_isMoving = true;
					}
					else _isMoving = false;
					// Any left press inside the client area arms drawing. OnMouseMove adds points
					// only when the press is neither a resize nor a text move.
					if (this.ClientRectangle.Contains(pt))
					{
						_isDraw = true;
						if (_points.Count > 0) _points.RemoveAt(_points.Count - 1);
					}
					else _isDraw = false;
				}
				else
				{
					_isMoving = false;
					_isResizing = false;
				}
			}
			finally
			{
				base.OnMouseDown(e);
			}
        }

        /// <summary>
        /// Routing while the mouse continues to move for overlay text moving.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
			if (e == null)
			{
				base.OnMouseMove(e);
				return;
			}
			try
			{
				// The hover cursor changes only when no button is held and no drag is active.
				if (!_isMoving && !_isResizing && e.Button == MouseButtons.None)
				{
					Point pt = e.Location;
					if (_glyphGripRectangle.Contains(pt)) this.Cursor = Cursors.SizeNWSE;
					else Cursor = Cursors.Default;
					// The grip cursor takes priority over the move cursor where the two areas
					// overlap.
					if (_lastTextPosition.Contains(pt) && Cursor == Cursors.Default && !String.IsNullOrEmpty(_text))
						Cursor = Cursors.NoMove2D;
				}
				if (e.Button == MouseButtons.Left)
				{
					Point pt = e.Location;
					if (pt.IsEmpty) return;
					bool invalidate = false;
					if (_isResizing)
					{
						// The grip sits at the bottom-right corner, so the pointer's client
						// position becomes the new size. Dragging to (200,120) gives 200 wide by
						// 120 high, bounded below by MinimumSize.
						Size newSz = new Size(pt);
						this.Height = newSz.Height;
						this.Width = newSz.Width;
						invalidate = true;
					}
					if (_isMoving)
					{
						// The text's top-left corner follows the pointer, but only while the
						// pointer stays inside the client area.
						if (this.ClientRectangle.Contains(pt))
						{
							_lastTextPosition.X = pt.X;
							_lastTextPosition.Y = pt.Y;
							invalidate = true;
						}
					}
					if (_isDraw && !_isResizing && !_isMoving)
					{
						_points.Add(new Point(pt.X, pt.Y));
						invalidate = true;
					}
					if (invalidate) Invalidate();
				}
			}
			finally
			{
				base.OnMouseMove(e);
			}
        }

        /// <summary>
        /// Contained freehand drawing, finished overlay movement, or picture resize. (Resets all Movement flags.)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
			if (e == null)
			{
				base.OnMouseUp(e);
				return;
			}
			try
			{
				Cursor = Cursors.Default;
				_isMoving = false;
				_isResizing = false;
				_isDraw = false;
				_points.TrimExcess();
				// Every release, with any button, stores the current points as a stroke, even an
				// empty or single-point one. OnPaint skips arrays shorter than two points.
				_pointsDraw.Add(_points.ToArray());
				_pointsDraw.TrimExcess();
				_points.Clear();
				// IsDirty needs one stored stroke that OnPaint draws, one of two points or more.
				IsDirty = _pointsDraw.Exists(arr => arr.Length > 1);
				if (IsDirty) Invalidate();
			}
			finally
			{
				base.OnMouseUp(e);
			}
        }

        /// <summary>
        /// Font scrolling support over the overlay text only. (Easier to scroll.)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
			if (e == null)
			{
				base.OnMouseWheel(e);
				return;
			}
			try
			{
				if (_lastTextPosition.Contains(e.Location) && _font != null)
				{
					// Each wheel notch changes the size by one point. Steps stop outside the
					// checks, so the size stays within 4 to 73 points.
					if (e.Delta > 0 && _font.Size <= 72.0F) _font = new Font(_font.FontFamily, _font.Size + 1.0F, _font.Style);
					else if (e.Delta < 0 && _font.Size >= 5.0F) _font = new Font(_font.FontFamily, _font.Size - 1.0F, _font.Style);
					if (!String.IsNullOrEmpty(_text)) _lastTextPosition.Height = 10 + (int)_font.GetHeight() * GetLinesLength();
					Invalidate();
				}
			}
			finally
			{
				base.OnMouseWheel(e);
			}
        }

        /// <summary>
        /// Keeps the overlay text area sized to the control width and the current font.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
			try
			{
				// The text area always spans the control's width. Without text or a font, it is 10
				// pixels per line.
				if (_font != null && !String.IsNullOrEmpty(_text))
					_lastTextPosition = new Rectangle(_lastTextPosition.X, _lastTextPosition.Y,
					   this.Width, 10 + (int)_font.GetHeight() * GetLinesLength());
				else _lastTextPosition = new Rectangle(_lastTextPosition.X, _lastTextPosition.Y,
				   Width, 10 * GetLinesLength());
			}
			finally
			{
				base.OnResize(e);
			}
        }

        /// <summary>
        /// Called from parent form when to show size grip.
        /// </summary>
        /// <param name="complete"> State of saving itself.</param>
        internal void SaveImage(bool complete)
        {
            // false means a save is in progress and the grip is hidden; true shows it again.
            // Neither repaints by itself.
            if (!complete)
            {
                this._saving = true;
                return;
            }
            this._saving = false;
        }

        /// <summary>
        /// Used to overwrite current image flipped by rotate flip type of instance.
        /// </summary>
        /// <param name="rotate"></param>
        internal void RotateImage(RotateFlipType rotate)
        {
            if (Image == null) return;
            // Rotates the image in place. The stroke points and the text position are not
            // transformed.
            Image.RotateFlip(rotate);
            this.Invalidate();
        }

        /// <summary>
        /// Used for free-hand drawing loss, and to track if anything is still being handled. (dirty)
        /// </summary>
        internal void ClearDrawing()
        {
            try
            {
                if (this.IsDirty || _pointsDraw.Count > 0)
                {
                    _points.Clear();
                    _pointsDraw.Clear();
                    Invalidate();
                }
            }
            finally
            {
                // IsDirty is reset even when nothing needed clearing.
                this.IsDirty = false;
            }
        }
        #endregion
    }
}
