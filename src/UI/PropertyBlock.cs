/*
 * Implements a docked side panel that edits either text settings (font family, size, style, bold,
 * italic, 3D, typed text and color) or pen settings (thickness and color), and shows only the
 * controls for the current EditMode. The constructor builds the designer controls first, then Init
 * fills the color list, one Label per installed font family and the style combo, and picks the
 * starting values. Control handlers write the private fields and then raise the panel's own
 * events, so owners read the new values back through the public properties. Handlers are stored in
 * the inherited Events list under static key objects rather than in delegate fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IconTests.Properties;

namespace IconTests.UI {
    internal sealed partial class PropertyBlock : UserControl {
        #region Constants and Fields
        /// <summary>
        /// Composite format for the title label. EditMode passes the enum value, so Pen gives "Pen
        /// Properties".
        /// </summary>
        private const string TITLEFMT = "{0} Properties";
        /// <summary>
        /// Each static object is a unique key into the inherited Events list. The add/remove
        /// accessor and the raising handler for one event must use the same key, or subscribers are
        /// never called.
        /// </summary>
        private static readonly Object ColorSelectionChangedKey = new Object();
        private static readonly Object FontSizeChangedKey = new Object();
        private static readonly Object TextChangingKey = new Object();
        private static readonly Object CheckChangeKey = new Object();
        private static readonly Object EraseClickedKey = new Object();
        private static readonly Object CloseClickedKey = new Object();
        /// <summary>
        /// Color used for text editing. Init points this field and _colorPenSelectedItem at the
        /// same Blue instance, so a Value changed through one is seen through the other until a
        /// list selection replaces one of them.
        /// </summary>
        private ColorItem _colorSelectedItem;
        private ColorItem _colorPenSelectedItem;
        /// <summary>
        /// Font owned by this control. The handlers replace it with new instances built from the
        /// selected family, _fontSize and _fontStyle.
        /// </summary>
        private Font _fontSelected;
        /// <summary>
        /// Style from comboFontStyle combined with the Bold and Italic checkboxes. Only
        /// ComboStyleIndexChanged sets it after Init.
        /// </summary>
        private FontStyle _fontStyle;
        private PropertyEditType _editType;
        /// <summary>
        /// Integer point size for text. It starts at 11 and is set to 2 in pen mode.
        /// </summary>
        private Int32 _fontSize;
        /// <summary>
        /// Pen thickness, starting at 2. Pen mode parses comboSizes text into it.
        /// </summary>
        private Int32 _penSize;
        private String _typedText;
        /// <summary>
        /// One-shot flag shared by both combo handlers: while it is set, the next handler to run
        /// clears it and skips its work.
        /// </summary>
        private Boolean _internalIndexSet;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run before Init, because Init fills and wires the controls it
        /// creates.
        /// </summary>
        public PropertyBlock() {
            InitializeComponent();
            Init();
        }
        #endregion

        #region Events
        [Description("Handler for a color selection change.")]
        [Browsable(true)]
        public event EventHandler ColorSelectionChanged {
            // EventHandlerList combines every handler added under the same key, so several
            // subscribers all run when the key is looked up and invoked.
            add { Events.AddHandler(ColorSelectionChangedKey, value); }
            remove { Events.RemoveHandler(ColorSelectionChangedKey, value); }
        }

        [Description("Handler for a font size selection change.")]
        [Browsable(true)]
        public event EventHandler FontSizeChanged {
            add { Events.AddHandler(FontSizeChangedKey, value); }
            remove { Events.RemoveHandler(FontSizeChangedKey, value); }
        }

        [Description("Handler for the typed text changed event.")]
        [Browsable(true)]
        public event EventHandler TextChanging {
            add { Events.AddHandler(TextChangingKey, value); }
            remove { Events.RemoveHandler(TextChangingKey, value); }
        }

        [Description("Checkbox check changed handler.")]
        [Browsable(true)]
        public event EventHandler CheckChange {
            add { Events.AddHandler(CheckChangeKey, value); }
            remove { Events.RemoveHandler(CheckChangeKey, value); }
        }

        [Description("Erase button click handler.")]
        [Browsable(true)]
        public event EventHandler EraseClicked {
            add { Events.AddHandler(EraseClickedKey, value); }
            remove { Events.RemoveHandler(EraseClickedKey, value); }
        }

        [Description("Close button clicked event for custom display.")]
        [Browsable(true)]
        public event EventHandler CloseClicked {
            add { Events.AddHandler(CloseClickedKey, value); }
            remove { Events.RemoveHandler(CloseClickedKey, value); }
        }
        #endregion

        #region Public Properties
        [Browsable(false)]
        public ColorItem SelectedColorItem {
            get {
                return _colorSelectedItem;
            }
            // A null value is ignored, so this setter can never clear the color. It only repaints:
            // it updates neither labelSelectedColor nor the list, and raises no event.
            internal set {
                if(value == null) {
                    return;
                }
                if(_colorSelectedItem != value) {
                    _colorSelectedItem = value;
                    Invalidate();
                }
            }
        }

        [Browsable(false)]
        public ColorItem SelectedPenColorItem {
            get {
                return _colorPenSelectedItem;
            }
            internal set {
                if (value == null) {
                    return;
                }
                if (_colorPenSelectedItem != value) {
                    _colorPenSelectedItem = value;
                    Invalidate();
                }
            }
        }

        [Browsable(false)]
        public Boolean SelectedThreeD {
            // Reads the checkbox directly, so it is false before the designer controls exist.
            get { return (checkThreeD != null && checkThreeD.Checked); }
        }

        [Browsable(false)]
        public Int32 SelectedPenSize {
            get { 
                return _penSize;
            }
            // The value is stored without touching comboSizes, so the combo can show a different
            // number until OnEditPropertyChanged reselects _penSize.
            internal set {
                if(_penSize.CompareTo(value) != 0) {
                    _penSize = value;
                    Invalidate();
                }
            }
        }

        [Browsable(false)]
        public String TypedText {
            get {
                return _typedText;
            }
            // Assigning textBoxTyped.Text raises TextChanged when the text differs, which runs
            // TypedTextChanged and raises TextChanging to subscribers.
            internal set {
                _typedText = value;
                textBoxTyped.Text = _typedText;
                Invalidate();
            }
        }

        [Browsable(false)]
        public Font SelectedFont {
            get {
                return _fontSelected;
            }
            // Stores a new Font built from name, size and style, so the caller keeps ownership of
            // the Font it passed. _fontSize and the combos are not updated here.
            internal set {
                if(value == null) {
                    return;
                }
                if(!ReferenceEquals(value, _fontSelected)) {
                    _fontSelected = new Font(value.Name, value.Size, value.Style);
                    Invalidate();
                }
            }
        }

        [DefaultValue(typeof(PropertyEditType), "None")]
        [Description("The current property type being edited.")]
        [Browsable(true)]
        public PropertyEditType EditMode {
            get {
                return _editType;
            }
            // _editType is stored before OnEditPropertyChanged runs, so size-combo events raised
            // while it rebuilds the list already take the new mode's branch. Setting the same mode
            // again still rebuilds the list, and None leaves the title unchanged.
            set {
                _editType = value;
                if(_editType != PropertyEditType.None) {
					labelTitle.Text = String.Format(Resources.Culture, TITLEFMT, _editType);
                }
                OnEditPropertyChanged();
                Invalidate();
            }
        }
        #endregion

        #region Overridden Methods
        protected override void OnPaint(PaintEventArgs e) {
            if(e == null) {
                base.OnPaint(e);
                return;
            }
            try {
                if(e.Graphics == null) {
                    base.OnPaint(e);
                    return;
                }
			    // Draws the outline 3 pixels short on the right and bottom. For a 225x460 client
			    // area the rectangle is 222x457 from the origin.
			    Rectangle rectTemp = new Rectangle(ClientRectangle.X, ClientRectangle.Y, 
                                                   ClientRectangle.Width - 3, ClientRectangle.Height - 3);
			    e.Graphics.DrawRectangle(Pens.Black, rectTemp);
            } finally {
                // base.OnPaint runs after the border is drawn, so Paint subscribers draw on top of
                // it.
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Keeps the bottom-docked color list at 160 pixels unless the control is taller than 460
        /// and half its height is at least 290. At height 700, half is 350, so the list becomes
        /// 350. At height 560, half is 280, so it stays 160.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            if(listBoxColor == null) {
                return;
            }
            try {
                listBoxColor.BeginUpdate();
                Int32 halfHeight;
                if(ClientRectangle.Height > 460) {
                    halfHeight = ClientRectangle.Height / 2;
                    if(halfHeight >= 290) {
                        listBoxColor.Height = halfHeight;
                    } else {
                        listBoxColor.Height = 160;
                    }
                } else {
                    listBoxColor.Height = 160;
                }
                listBoxColor.EndUpdate();
            } finally {
                base.OnResize(e);
            }
        }
        #endregion

        #region Event Methods
        /// <summary>
        /// Raises EraseClicked with this panel as sender, passing on the button's EventArgs.
        /// </summary>
        private void EraseClick(object sender, EventArgs e) {
            if(Events[EraseClickedKey] != null) {
                EventHandler handler = (EventHandler)Events[EraseClickedKey];
                if(handler != null) {
                    handler(this, e);
                }
            }
        }

        private void CloseClick(object sender, EventArgs e) {
            if(Events[CloseClickedKey] != null) {
                EventHandler handler = (EventHandler)Events[CloseClickedKey];
                if(handler != null) {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The text is stored before TextChanging is raised, so handlers reading TypedText see the
        /// new value.
        /// </summary>
        private void TypedTextChanged(object sender, EventArgs e) {
            _typedText = textBoxTyped.Text;
            if (Events == null) {
                return;
            }
            if(Events[TextChangingKey] != null) {
                EventHandler handler = (EventHandler)Events[TextChangingKey];
                if(handler != null) {
                    handler(this, e);
                }
            }
        }
        #endregion

        #region Color Listbox Events and Methods
        /// <summary>
        /// Owner-draw for the color list, whose rows are 20 pixels high from the designer. Only
        /// items whose runtime type is exactly ColorItem are drawn.
        /// </summary>
        private void ListColorsItemDraw(Object sender, DrawItemEventArgs e) {
            if(e == null) {
                return;
            }
            if(e.Graphics == null) {
                return;
            }
            if(listBoxColor == null) {
                return;
            }
            if(listBoxColor.Items == null) {
                return;
            }
            if(listBoxColor.Items.Count > e.Index) {
                if(ReferenceEquals(listBoxColor.Items[e.Index].GetType(), typeof(ColorItem))) {
                    ColorItem item = (ColorItem)listBoxColor.Items[e.Index];
                    if(item == null) {
                        return;
                    }
                    e.DrawFocusRectangle();
                    // Swatch on the right half of the row. For a 219x20 row it starts at x 109, is
                    // 104 wide and 18 high.
                    Rectangle halfRect = new Rectangle(e.Bounds.Width / 2, e.Bounds.Y, e.Bounds.Width / 2 - 5, e.Bounds.Height - 2);
                    StringFormat drawFormat = new StringFormat{
                        FormatFlags = StringFormatFlags.NoWrap,
                        Trimming = StringTrimming.EllipsisCharacter,
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Near
                    };
                    using(SolidBrush b = new SolidBrush(item.Value)) {
                        // A selected row is filled completely with its color. Other rows fill only
                        // the swatch, so the name stays readable on the list's white background.
                        if((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
                            e.Graphics.FillRectangle(b, e.Bounds);
                        } else {
                            e.Graphics.FillRectangle(b, halfRect);
                        }
                        e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
                    }
                    // The name is drawn from the row's left edge on one line and trimmed with an
                    // ellipsis.
                    e.Graphics.DrawString(item.Name, e.Font, Brushes.Black, e.Bounds, drawFormat);
                    drawFormat.Dispose();
                }
            }
        }

        /// <summary>
        /// The sender must be exactly a ListBox holding a ColorItem. The color goes to the text
        /// field or the pen field depending on the mode. In None mode neither field changes, but
        /// ColorSelectionChanged is still raised.
        /// </summary>
        private void ListColorsSelectionChange(object sender, EventArgs e) {
            if(sender == null) {
                return;
            }
            if(ReferenceEquals(sender.GetType(), typeof(ListBox))) {
                Object selectedItem = ((ListBox)sender).SelectedItem;
                if(selectedItem == null) {
                    return;
                }
                if(ReferenceEquals(selectedItem.GetType(), typeof(ColorItem))) {
                    var ci = (ColorItem)selectedItem;
                    if(_editType == PropertyEditType.Text) {
                        _colorSelectedItem = ci;
                        labelSelectedColor.BackColor = _colorSelectedItem.Value;
                    } else if(_editType == PropertyEditType.Pen) {
                        _colorPenSelectedItem = ci;
                        labelSelectedColor.BackColor = _colorPenSelectedItem.Value;
                    }
                    if (Events[ColorSelectionChangedKey] != null) {
                        EventHandler handler = (EventHandler)Events[ColorSelectionChangedKey];
                        if (handler != null) {
                            handler(this, e);
                        }
                    }
                }
            }
            // The list is repainted so the owner-drawn highlight follows the new selection. This
            // happens only on the UI thread and while the list is alive.
            if(listBoxColor != null && !listBoxColor.IsDisposed && !listBoxColor.InvokeRequired) {
                listBoxColor.Invalidate();
            }
        }

        /// <summary>
        /// Nothing happens until a text color exists. The dialog opens on the current text color.
        /// </summary>
        private void LinkColorsClick(object sender, LinkLabelLinkClickedEventArgs e) {
            if(_colorSelectedItem == null) {
                return;
            }
            using(ColorDialog cd = new ColorDialog {
                            AnyColor = true,
                            AllowFullOpen = true,
                            FullOpen = true,
                            SolidColorOnly = false,
                            ShowHelp = false,
                            Color = _colorSelectedItem.Value
                        }) {
                DialogResult dr = cd.ShowDialog();
                if(dr == DialogResult.OK) {
                    // The chosen color is written into the existing ColorItem. If that item came
                    // from the list, the list entry changes color too.
                    _colorSelectedItem.Value = cd.Color;
                    // The label shows the text color in Text mode and the pen color in any other
                    // mode, even though only the text item was changed.
                    if(_editType == PropertyEditType.Text) {
                        labelSelectedColor.BackColor = _colorSelectedItem.Value;
                    } else {
                        labelSelectedColor.BackColor = _colorPenSelectedItem.Value;
                    }
                    if (Events[ColorSelectionChangedKey] != null) {
                        EventHandler handler = (EventHandler)Events[ColorSelectionChangedKey];
                        if (handler != null) {
                            handler(this, e);
                        }
                    }
                }
            }
        }
        #endregion

        #region Fonts and Font Styles

        /// <summary>
        /// Draws each family name in its own Label's font. Index -1, used for the empty edit area,
        /// is skipped.
        /// </summary>
        private void ComboFontsDrawItem(Object sender, DrawItemEventArgs e) {
            if(e == null) {
                return;
            }
            if(e.Graphics == null) {
                return;
            }
            if(comboFonts.Items.Count > e.Index && e.Index >= 0) {
                Object o = comboFonts.Items[e.Index];
                if(ReferenceEquals(o.GetType(), typeof(Label))) {
                    e.DrawFocusRectangle();
                    Label l = (Label)o;
                    if(!String.IsNullOrEmpty(l.Text)) {
                        e.Graphics.DrawString(l.Text, l.Font, Brushes.Black, e.Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// This handler runs on both SelectedIndexChanged and TextChanged, so typing fires it on
        /// every keystroke. Text that does not parse as an integer keeps the previous size, and in
        /// text mode so does a size of zero or less.
        /// </summary>
        private void ComboFontSizeIndexChanged(Object sender, EventArgs e) {
            // Skips the call when nothing is selected and the box is empty, which can happen while
            // OnEditPropertyChanged clears and refills the items.
            if(comboSizes.SelectedItem == null && String.IsNullOrEmpty(comboSizes.Text)) {
                return;
            }
            String s = comboSizes.Text;
            if(!String.IsNullOrEmpty(s)) {
                Int32 oldVal = 0;
                if(_editType == PropertyEditType.Text) {
                    oldVal = _fontSize;
                    if(!Int32.TryParse(s, out _fontSize) || _fontSize <= 0) {
                        _fontSize = oldVal;
                    }
                    // The comparison uses the current font's size cut to an integer. With an 11 pt
                    // font, typing "14" makes the sizes differ, so the font is rebuilt at 14 and
                    // FontSizeChanged is raised from there. A size equal to the current one raises
                    // nothing.
                    if(_fontSize.CompareTo((Int32)_fontSelected.Size) != 0) {
                        ComboFontIndexChanged(this, EventArgs.Empty);
                        return;
                    }
                } else {
                    oldVal = _penSize;
                    // In pen mode, zero and negative numbers are accepted. FontSizeChanged is
                    // raised on every call, even when the text did not parse.
                    if(!Int32.TryParse(s, out _penSize)) {
                        _penSize = oldVal;
                    }
                    if(Events[FontSizeChangedKey] != null) {
                        EventHandler handler = (EventHandler)Events[FontSizeChangedKey];
                        if(handler != null) {
                            handler(this, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also called directly from ComboFontSizeIndexChanged, with this panel as sender, to
        /// rebuild the font at a new size.
        /// </summary>
        private void ComboFontIndexChanged(Object sender, EventArgs e) {
            // The internal-selection skip applies only once a font exists. Before that, the call
            // goes on and builds one.
            if(_internalIndexSet && _fontSelected != null) {
                _internalIndexSet = false;
                return;
            }
            if(comboFonts.SelectedItem == null) {
                return;
            }
            Object o = comboFonts.SelectedItem;
            if(ReferenceEquals(o.GetType(), typeof(Label))) {
                // The previous font is disposed before the new one replaces it, because this
                // control owns _fontSelected.
                if(_fontSelected != null) {
                    _fontSelected.Dispose();
                    _fontSelected = null;
                }
                Label l = (Label)o;
                // Only the family name is taken from the Label. Size and style come from _fontSize
                // and _fontStyle, not from the Label's 11 pt preview font.
                _fontSelected = new Font(l.Font.Name, _fontSize, _fontStyle);
                if(Events[FontSizeChangedKey] != null) {
                    EventHandler handler = (EventHandler)Events[FontSizeChangedKey];
                    if(handler != null) {
                        handler(this, e);
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the font style from the combo's single style plus the checkboxes. For example,
        /// Underline with Bold checked and Italic unchecked gives Bold | Underline. The current
        /// font's name and size are kept.
        /// </summary>
        private void ComboStyleIndexChanged(Object sender, EventArgs e) {
            if(_internalIndexSet) {
                _internalIndexSet = false;
                return;
            }
            if(comboFontStyle.SelectedItem == null) {
                return;
            }
            if(ReferenceEquals(comboFontStyle.SelectedItem.GetType(), typeof(FontStyle))) {
                _fontStyle = (FontStyle)comboFontStyle.SelectedItem;
                if(checkBold.Checked) {
                    _fontStyle = FontStyle.Bold | _fontStyle;
                }
                if(checkItalic.Checked) {
                    _fontStyle = FontStyle.Italic | _fontStyle;
                }
                // The old font is disposed once it is replaced, as in ComboFontIndexChanged.
                Font oldFont = _fontSelected;
                _fontSelected = new Font(oldFont.Name, oldFont.Size, _fontStyle);
                oldFont.Dispose();
                if(Events[FontSizeChangedKey] != null) {
                    EventHandler handler = (EventHandler)Events[FontSizeChangedKey];
                    if(handler != null) {
                        handler(this, e);
                    }
                }
            }
        }
        #endregion

        #region Check Change Event Methods
        /// <summary>
        /// Wired only to the 3D checkbox. It raises CheckChange with EventArgs.Empty, and owners
        /// read SelectedThreeD.
        /// </summary>
        private void CheckChanged(object sender, EventArgs e) {
            if(Events[CheckChangeKey] != null) {
                EventHandler handler = (EventHandler)Events[CheckChangeKey];
                if(handler != null) {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Both the Bold and Italic checkboxes route here, so toggling either one recomputes the
        /// whole style from the current combo selection.
        /// </summary>
        private void CheckBoldChanged(object sender, EventArgs e) {
            ComboStyleIndexChanged(sender, e);
        }
        #endregion

        #region Private Methods
        private void OnEditPropertyChanged() {
			switch (_editType)
			{
				case PropertyEditType.None:
					break;
				// Pen mode saves the typed text, hides every text-only control, and turns the size
				// combo into a 1 to 5 thickness list that selects _penSize.
				case PropertyEditType.Pen:
                    _typedText = textBoxTyped.Text;
			        textBoxTyped.Visible = false;
                    labelText.Visible = false;
                    checkThreeD.Visible = false;
                    checkItalic.Visible = false;
                    checkBold.Visible = false;
                    labelFontStyle.Visible = false;
                    comboFontStyle.Visible = false;
                    // The Text branch always recomputes _fontSize, so this value does not survive
                    // a switch back to text.
                    _fontSize = 2;
			        labelFont.Visible = false;
                    comboFonts.Visible = false;
                    labelFontSize.Text = Resources.TitleThickness;
                    // BeginUpdate and EndUpdate only batch painting. Clearing and refilling the
                    // items can still raise the size handlers.
                    comboSizes.BeginUpdate();
                    comboSizes.Items.Clear();
                    comboSizes.SelectedItem = null;
                    comboSizes.Items.AddRange(new Object[] { 1, 2, 3, 4, 5 });
                    comboSizes.SelectedItem = _penSize;
                    comboSizes.EndUpdate();
                    labelSelectedColor.BackColor = _colorPenSelectedItem.Value;
					break;
				// Text mode shows the font controls again and takes the size from the current
				// font, or 11 when there is none. It refills the sizes from ColorManager and
				// restores the saved text.
				case PropertyEditType.Text:
			        labelFont.Visible = true;
                    comboFonts.Visible = true;
                    checkThreeD.Visible = true;
                    checkItalic.Visible = true;
                    checkBold.Visible = true;
                    labelFontStyle.Visible = true;
                    comboFontStyle.Visible = true;
                    labelFontSize.Text = Resources.TitleFontSize;
                    if(_fontSelected != null) {
                        _fontSize = (Int32)_fontSelected.Size;
                    } else {
                        _fontSize = 11;
                    }
                    _typedText = textBoxTyped.Text;
                    textBoxTyped.Visible = true;
                    labelText.Visible = true;
                    comboSizes.BeginUpdate();
			        comboSizes.Items.Clear();
                    comboSizes.Items.AddRange(ColorManager.GetCommonFontSizes());
			        // A size missing from the common list falls back to 11. For example, a 13 pt
			        // font selects 11 when 13 is not in the list.
			        if(comboSizes.Items.Contains(_fontSize)) {
                        comboSizes.SelectedItem = _fontSize;
			        } else {
                        comboSizes.SelectedItem = 11;
			        }
			        comboSizes.EndUpdate();
			        if (!String.IsNullOrEmpty(_typedText)) {
                        textBoxTyped.Text = _typedText;
			        }
                    labelSelectedColor.BackColor = _colorSelectedItem.Value;
                    // Focus goes to the text box so the user can type straight away after
                    // switching to text mode.
                    textBoxTyped.Focus();
					break;
			}
		}

        private void Init() {
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer give double-buffered
            // painting for OnPaint. ResizeRedraw repaints the whole control on resize so the
            // border follows the new size.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SuspendLayout();
            _fontSize = 11;
            _penSize = 2;
            ColorItem[] colors = ColorManager.GetCommonColors();
            listBoxColor.Items.AddRange(colors);
            Dock = DockStyle.Right;
            listBoxColor.SelectedValueChanged += ListColorsSelectionChange;
            // The default Blue item is a new instance, not one of the list entries, so no list row
            // is selected at start.
            var item = new ColorItem {IsKnownColor = true, Value = Color.Blue, Name = "Blue"};
            _colorSelectedItem = item;
            _colorPenSelectedItem = item;
            try {
                // Builds one Label per installed family as a holder for its name and an 11 pt
                // preview font. The style is the first available of Regular, Italic and Bold;
                // otherwise the Label keeps its default Font.
                var fonts = FontFamily.Families.Select(family => {
                    Label l = new Label {
                        Text = family.Name,
                        AutoEllipsis = true
                    };
                    if (family.IsStyleAvailable(FontStyle.Regular)) {
                        l.Font = new Font(family, 11.0f, FontStyle.Regular);
                    } else if (family.IsStyleAvailable(FontStyle.Italic)) {
                        l.Font = new Font(family, 11.0f, FontStyle.Italic);
                    } else if (family.IsStyleAvailable(FontStyle.Bold)) {
                        l.Font = new Font(family, 11.0f, FontStyle.Bold);
                    }
                    l.TextAlign = ContentAlignment.MiddleLeft;
                    l.Padding = Padding.Empty;
                    return l;
                }).ToArray();
                // DisplayMember makes the combo use the family name as item text.
                // OwnerDrawVariable with ComboFontsDrawItem renders each name in its own font.
                comboFonts.Items.AddRange(fonts);
                comboFonts.DisplayMember = "Text";
                comboFonts.DrawMode = DrawMode.OwnerDrawVariable;
                comboFonts.DrawItem += ComboFontsDrawItem;
                // Preselects the family matching this control's own Font. The designer sets that
                // Font to Segoe UI.
                Label result = fonts.FirstOrDefault(x => x.Font.Name.CompareTo(Font.Name) == 0);
				if (result != null)
				{
					_internalIndexSet = true;
					comboFonts.SelectedItem = result;
					if (result.Font != null) {
                        // The starting text font is a bold copy of the matched preview font, and
                        // _fontSize takes its 11 pt size.
                        _fontSelected = new Font(result.Font.Name, result.Font.Size, FontStyle.Bold);
						_fontSize = (Int32)result.Font.Size;
					}
				}
                comboFontStyle.BeginUpdate();
                // Only Regular, Strikeout and Underline are offered here. Bold and Italic come
                // from the checkboxes.
                comboFontStyle.Items.Add(FontStyle.Regular);
                comboFontStyle.Items.Add(FontStyle.Strikeout);
                comboFontStyle.Items.Add(FontStyle.Underline);
                // The flag is raised again so that selecting Regular does not run
                // ComboStyleIndexChanged's rebuild.
                _internalIndexSet = true;
                comboFontStyle.SelectedItem = FontStyle.Regular;
				if (_fontSelected != null) {
					_fontStyle = _fontSelected.Style;
				} else {
					_fontStyle = FontStyle.Bold;
				}
				comboFontStyle.EndUpdate();
            } finally {
				// During construction _editType still holds its default None, so the pen branch
				// runs. Both fields hold the same Blue item at this point.
				if (_editType == PropertyEditType.Text)
				{
					labelSelectedColor.BackColor = _colorSelectedItem.Value;
				} else {
					labelSelectedColor.BackColor = _colorPenSelectedItem.Value;
				}
                ResumeLayout(false);
            }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// The font-preview Labels live only in comboFonts.Items, not in any Controls collection,
        /// so each is disposed here by hand. The handlers attached in code and designer are
        /// unhooked first.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            try {
                _colorSelectedItem = null;
                if(comboFonts != null && !comboFonts.IsDisposed) {
                    comboFonts.DrawItem -= ComboFontsDrawItem;
                    comboFonts.SelectedIndexChanged -= ComboFontIndexChanged;
                    if(comboFonts.Items != null) {
                        for(Int32 i = 0; i < comboFonts.Items.Count; i++) {
                            if(comboFonts.Items[i] != null) {
                                if(ReferenceEquals(comboFonts.Items[i].GetType(), typeof(Label))) {
                                    Label l = (Label)comboFonts.Items[i];
                                    if (!l.IsDisposed) {
                                        l.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
                if(comboSizes != null && !comboSizes.IsDisposed) {
                    comboSizes.SelectedIndexChanged -= ComboFontSizeIndexChanged;
                    comboSizes.TextChanged -= ComboFontSizeIndexChanged;
                }
                if(listBoxColor != null && !listBoxColor.IsDisposed) {
                    listBoxColor.SelectedValueChanged -= ListColorsSelectionChange;
                    listBoxColor.DrawItem -= ListColorsItemDraw;
                }
            } finally {
                // base.Dispose runs in finally, so the control and its child controls are still
                // disposed if the cleanup throws.
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
