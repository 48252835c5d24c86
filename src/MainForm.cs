/*
 * Runs the editor window in which a picture, typed text and pen strokes on an ImagePlaceholder
 * canvas are combined and exported as an icon or image file. The constructors call
 * InitializeComponent and then Init, which adds the toolbar drop-down items and wires the
 * PropertyBlock events. PropertyBlock events copy the panel's selections into the canvas, while
 * TextSplitClick and PenSplitClick copy the canvas's current settings back into the panel before
 * showing it. Toolbar and context-menu handlers call the same clear, open, save and paste paths.
 * The _dialogOpen flag is shared by the dialog handlers and the key-up handler so that Escape
 * closes the application only when no dialog was just opened.
 */
#region Using Directives

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using IconTests.Properties;
using IconTests.UI;

#endregion

namespace IconTests
{
    internal sealed partial class MainForm : Form
    {
        #region Fields
        /// <summary>
        /// Owns the context menu, which InitializeComponent creates with this container; Dispose
        /// releases the container before the individual controls.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The canvas that holds the loaded picture, the typed text (its Text property), the pen
        /// strokes (reported by IsDirty), and the colours and fonts used for drawing.
        /// </summary>
        private ImagePlaceholder imageHolder;
        private ToolStrip menuMain;
        private ToolStripSplitButton toolButtonExportImport;
        private ToolStripSplitButton toolButtonText;
        private ToolStripButton toolButtonRotate;
        private ToolStripButton toolButtonLeft;
        private ToolStripSplitButton toolButtonPen;
        private ToolStripButton toolButtonInfo;
        /// <summary>
        /// Side panel, hidden at start; its EditMode decides whether its colour, font and size
        /// selections apply to the pen or to the text.
        /// </summary>
        private PropertyBlock propertyBlock;
        private ToolStripSplitButton toolButtonClear;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem imageMenuItem;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem textMenuItem;
        private ToolStripMenuItem penContextItem;
        private ToolStripMenuItem clearMenuItem;
        private ToolStripMenuItem allMenuItem;
        private ToolStripMenuItem textClearMenuItem;
        private ToolStripMenuItem penClearMenuItem;
        /// <summary>
        /// Set to true just before a save, open or about dialog is shown; the next key-up on the
        /// form resets it instead of exiting, so an Escape that reaches the form after a dialog
        /// does not close the application.
        /// </summary>
        private bool _dialogOpen;
        private ToolStripMenuItem pasteClipMenuItem;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Singular internal use only
        /// </summary>
        MainForm()
        {
            //This is only done for the internal Window Designer.
            InitializeComponent();
            // Init subscribes handlers and appends clear items without emptying the drop-down
            // first, so each constructor must call it exactly once or the items and handlers would
            // be duplicated.
            Init();
        }

        /// <summary>
        /// Used by the Main entry point, optionally with a file to load.
        /// </summary>
        internal MainForm(string[] args)
        {
            // Must come before Init, because Init reads the propertyBlock, imageHolder and toolbar
            // fields that this call creates.
            InitializeComponent();

            // With no arguments, or an empty array, the window starts with an empty canvas.
            if (args == null)
            {
                Init();
                return;
            }
            else if (args.Length <= 0)
            {
                Init();
                return;
            }

            // The finally block runs Init whenever the block below has not: an unknown flag, a
            // missing second argument, a path that does not exist, or an exception before Init.
            bool wasLoaded = false;
            try
            {
                if (!string.IsNullOrEmpty(args[0]))
                {
                    string arg = args[0];
                    // The flag is upper-cased and all leading dashes are removed, so "-f",
                    // "--file" and "FILE" all become "F" or "FILE"; a flag such as "/f" matches
                    // neither and is ignored.
                    arg = arg.ToUpperInvariant();

                    if (arg.StartsWith("-", StringComparison.CurrentCultureIgnoreCase))
                        arg = arg.TrimStart(new char[] { '-' });

                    if (arg.CompareTo("FILE") == 0 || arg.CompareTo("F") == 0)
                    {
                        if (args.Length > 1 && !string.IsNullOrEmpty(args[1]))
                        {
                            try
                            {
                                // Only the second argument is read as the path, and environment
                                // variables in it are expanded first, so a path like
                                // "%TEMP%\a.png" becomes a full path; any further arguments are
                                // ignored.
                                string tmpPath = Environment.ExpandEnvironmentVariables(args[1]);
                                if (!string.IsNullOrEmpty(tmpPath) && File.Exists(tmpPath))
                                {
                                    // Init runs here instead of in the finally block, and
                                    // wasLoaded tells the finally block it has already run, even
                                    // when the picture then fails to load.
                                    Init();
                                    wasLoaded = true;
                                    imageHolder.Image = Image.FromFile(tmpPath);
                                }
                            }
                            catch (FileNotFoundException)
                            {
                                // Covers a file removed between the existence check and the load;
                                // any other exception is not caught here and leaves the
                                // constructor after the finally block has run.
                                MessageBox.Show(Resources.MessageLoadFileFail, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            catch (OutOfMemoryException)
                            {
                                // GDI+ throws this for a file it cannot decode; the window starts empty.
                                MessageBox.Show(Resources.MessageLoadFileFail, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        } //if (!string.IsNullOrEmpty(args[1]))
                    }
                }
            }
            finally
            {
                if (!wasLoaded)
                    Init();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Sets double-buffered, redraw-on-resize painting, seeds the canvas's text font and colour
        /// from the panel's initial selection, builds the Import/Export and Clear drop-down items
        /// in code, and subscribes the six panel events that Dispose later removes.
        /// </summary>
        void Init()
        {
            //Double buffer things and set refresl style on resize.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.ResizeRedraw = true;

            imageHolder.TextFont = propertyBlock.SelectedFont;
            imageHolder.TextColor = propertyBlock.SelectedColorItem.Value;

            //Menu strip for main menu
            menuMain.SuspendLayout();
            menuMain.Renderer = new ButtonRender();

            ButtonItem openMenu = new ButtonItem();
            openMenu.Text = Resources.MenuImport;
            openMenu.ItemClicked += new EventHandler(OpenClick);
            openMenu.Dock = DockStyle.Fill;

            ButtonItem saveMenu = new ButtonItem();
            saveMenu.Text = Resources.MenuExport;
            saveMenu.ItemClicked += new EventHandler(SaveClick);
            saveMenu.Dock = DockStyle.Fill;

            // Emptied first so that this drop-down holds only the two items added here.
            toolButtonExportImport.DropDownItems.Clear();
            toolButtonExportImport.DropDownItems.Add(openMenu);
            toolButtonExportImport.DropDownItems.Add(saveMenu);

            //Clear menu buttons
            ButtonItem clearMenu = new ButtonItem();
            clearMenu.Text = Resources.MenuAll;
            clearMenu.Dock = DockStyle.Fill;
            // Each clear item calls ClearSection with a fixed section; the context menu reaches
            // the same three sections through ClearAllItemClick.
            clearMenu.ItemClicked += new EventHandler(delegate(object o, EventArgs a)
                {
                    this.ClearSection(SectionClear.All);
                });

            ButtonItem clearTextMenu = new ButtonItem();
            clearTextMenu.Text = Resources.MenuText;
            clearTextMenu.Dock = DockStyle.Fill;
            clearTextMenu.ItemClicked += new EventHandler(delegate(object o, EventArgs a)
                {
                    this.ClearSection(SectionClear.Text);
                });

            ButtonItem clearDrawMenu = new ButtonItem();
            clearDrawMenu.Text = Resources.MenuPen;
            clearDrawMenu.Dock = DockStyle.Fill;
            clearDrawMenu.ItemClicked += new EventHandler(delegate(object o, EventArgs a)
                {
                    this.ClearSection(SectionClear.Draw);
                });

            toolButtonClear.DropDownItems.Add(clearMenu);
            toolButtonClear.DropDownItems.Add(clearTextMenu);
            toolButtonClear.DropDownItems.Add(clearDrawMenu);

            menuMain.ResumeLayout(false);
            menuMain.Refresh();

            //Property stuff
            propertyBlock.EditMode = PropertyEditType.Pen;
            // Colour and font-size changes share one handler, which uses EditMode to pick pen or
            // text. Any subscription added here needs a matching removal in Dispose.
            propertyBlock.ColorSelectionChanged += new EventHandler(ColorPropertyChange);
            propertyBlock.FontSizeChanged += new EventHandler(ColorPropertyChange);
            propertyBlock.TextChanging += new EventHandler(AddTextClick);
            propertyBlock.CheckChange += new EventHandler(ThreeDClick);
            propertyBlock.EraseClicked += new EventHandler(ClearDrawClick);
            propertyBlock.CloseClicked += new EventHandler(PropertyCloseClick);
        }

        /// <summary>
        /// Asks for confirmation (Yes/No, with No as the default) and, on Yes, clears the chosen
        /// part of the canvas. With None it does nothing.
        /// </summary>
        void ClearSection(SectionClear section)
        {
            if (section == SectionClear.None)
                return;

            // Returns without asking when there is no text and no stroke, and for All no image
            // either.
            if (string.IsNullOrEmpty(imageHolder.Text) && !imageHolder.IsDirty
                && (section != SectionClear.All || imageHolder.Image == null))
                return;

            // Only one of the three blocks below can match, because each one tests a different
            // section value.
            DialogResult result = DialogResult.None;
            if (section == SectionClear.All)
            {
                result = MessageBox.Show(Resources.MessageConfirmClear, AboutBox.AssemblyProduct, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    if (imageHolder.IsDirty)
                        imageHolder.ClearDrawing();

                    imageHolder.Text = string.Empty;
                    propertyBlock.TypedText = imageHolder.Text;
                    // The old picture is disposed before the reference is dropped, which frees its
                    // GDI+ resources and the file that Image.FromFile keeps open.
                    if (imageHolder.Image != null)
                        imageHolder.Image.Dispose();
                    imageHolder.Image = null;
                    imageHolder.Invalidate();
                }
                // For All, the drop-down is hidden whatever the answer; the Text and Draw blocks
                // hide it only on Yes.
                toolButtonClear.HideDropDown();
            }

            if (section == SectionClear.Text)
            {
                result = MessageBox.Show(Resources.MessageConfirmClearText, AboutBox.AssemblyProduct, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    imageHolder.Text = string.Empty;
                    propertyBlock.TypedText = imageHolder.Text;
                    imageHolder.Invalidate();
                    toolButtonClear.HideDropDown();
                }
            }

            if (section == SectionClear.Draw)
            {
                result = MessageBox.Show(Resources.MessageConfirmClearImage, AboutBox.AssemblyProduct, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    if (imageHolder.IsDirty)
                        imageHolder.ClearDrawing();

                    imageHolder.Invalidate();
                    toolButtonClear.HideDropDown();
                }
            }
        }

        #region Events
        // =====================================
        // Events
        // =====================================
        void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e == null)
                return;

            // Escape exits the whole application through Application.Exit. Any other key, or an
            // Escape while the flag is set, only resets the flag.
            if (e.KeyData == Keys.Escape && !_dialogOpen)
            {
                e.Handled = true;
                Application.Exit();
            }
            else
            {
                _dialogOpen = false;
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // The canvas stretches its picture to fill the window, so it is repainted at once on
            // every resize.
            if (this.imageHolder != null)
                this.imageHolder.Refresh();
        }

        void Image_Click(object sender, EventArgs e)
        {
            // Clicking the canvas moves keyboard focus onto it, away from the property panel.
            if (this.imageHolder != null)
                this.imageHolder.Focus();
        }

        void ImportSplitClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button toggles its drop-down, just as the arrow
            // part does; ClearButtonClick does the same for the Clear button.
            if (!this.toolButtonExportImport.DropDown.Visible)
            {
                this.toolButtonExportImport.ShowDropDown();
                return;
            }
            else
            {
                this.toolButtonExportImport.HideDropDown();
            }
        }

        void ClearButtonClick(object sender, EventArgs e)
        {
            if (this.toolButtonClear.DropDown.Visible)
            {
                this.toolButtonClear.HideDropDown();
                return;
            }
            else
            {
                this.toolButtonClear.ShowDropDown();
            }
        }

        /// <summary>
        /// Switches the panel to Text mode and loads it with the canvas's current font and colour
        /// before showing it, so the panel opens with the settings the text is drawn with.
        /// </summary>
        void TextSplitClick(object sender, EventArgs e)
        {
            propertyBlock.EditMode = PropertyEditType.Text;

            //Set the font.
            propertyBlock.SelectedFont = imageHolder.TextFont;
            // The item mirrors the Color's own properties: Color.Red gives Name "Red" and
            // IsKnownColor true, while a Color.FromArgb value gives a hexadecimal name such as
            // "ffff0000" and false.
            ColorItem colorItem = new ColorItem { Value = imageHolder.TextColor, Name = imageHolder.TextColor.Name, IsKnownColor = imageHolder.TextColor.IsKnownColor };
            propertyBlock.SelectedColorItem = colorItem;

            if (!propertyBlock.Visible)
                propertyBlock.Show();

            imageHolder.Invalidate();
        }

        void PenSplitClick(object sender, EventArgs e)
        {
            propertyBlock.EditMode = PropertyEditType.Pen;

            ColorItem colorItem = new ColorItem { Value = imageHolder.PenColor, Name = imageHolder.PenColor.Name, IsKnownColor = imageHolder.PenColor.IsKnownColor };
            propertyBlock.SelectedPenColorItem = colorItem;
            // The pen values go from the canvas into the panel and then back, so the canvas ends
            // up with what the panel stored; the int cast drops any fraction on the way, so a
            // width of 2.5 comes back as 2.
            propertyBlock.SelectedPenSize = (int)imageHolder.PenWidth;

            imageHolder.PenColor = propertyBlock.SelectedPenColorItem.Value;
            imageHolder.PenWidth = propertyBlock.SelectedPenSize;

            if (!propertyBlock.Visible)
                propertyBlock.Show();
        }

        /// <summary>
        /// Exports only when there is a picture, text or pen strokes. It renders the canvas control
        /// as painted into a bitmap and writes it in the format chosen in the dialog's filter.
        /// </summary>
        void SaveClick(object sender, EventArgs e)
        {
            if (imageHolder.Image != null
                || !string.IsNullOrEmpty(imageHolder.Text)
                || imageHolder.IsDirty)
            {
                //only show save file dialog if theres a reason to save.
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // FilterIndex is one-based and follows the order of this filter: 1 ICO, 2 PNG,
                    // 3 JPEG, 4 BMP; index 0 is also treated as ICO below.
                    dialog.Filter = "ICO (*.ico)|*.ico|PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg;*.jpeg|Bitmap (*.bmp)|*.bmp;";
                    dialog.FileName = "MyIcon";
                    _dialogOpen = true;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The bitmap takes the canvas control's current size, so the exported
                        // image follows the window size: a 664 x 447 canvas gives a 664 x 447
                        // file.
                        using (Bitmap bmp = new Bitmap(imageHolder.Width, imageHolder.Height))
                        {
                            // SaveImage(false) runs just before the capture; SaveImage(true)
                            // further down runs whenever this branch is entered, even if the
                            // dialog is cancelled.
                            imageHolder.SaveImage(false);
                            imageHolder.DrawToBitmap(bmp, imageHolder.ClientRectangle);
                            // With no picture loaded, every white pixel becomes transparent,
                            // including any white text or strokes. If MakeTransparent throws
                            // InvalidOperationException, the bitmap is saved unchanged.
                            if (imageHolder.Image == null)
                            {
                                try
                                {
                                    bmp.MakeTransparent(Color.White);
                                }
                                catch (InvalidOperationException)
                                {
                                }
                            }

                            bool wasSaved = false;
                            try
                            {
                                // For ICO, the result returned by IconUtility.SaveHeader decides
                                // which message is shown; the other formats count as saved once
                                // Bitmap.Save returns without throwing.
                                if (dialog.FilterIndex == 1 || dialog.FilterIndex == 0)
                                    wasSaved = IconUtility.SaveHeader(dialog.FileName, bmp, true);
                                else if (dialog.FilterIndex == 2)
                                {
                                    bmp.Save(dialog.FileName, ImageFormat.Png);
                                    wasSaved = true;
                                }
                                else if (dialog.FilterIndex == 3)
                                {
                                    bmp.Save(dialog.FileName, ImageFormat.Jpeg);
                                    wasSaved = true;
                                }
                                else if (dialog.FilterIndex == 4)
                                {
                                    bmp.Save(dialog.FileName, ImageFormat.Bmp);
                                    wasSaved = true;
                                }
                            }
                            catch (Exception)
                            {
                                // A file that cannot be written (locked, read-only, in a missing
                                // folder) is not saved: File.Create throws an IOException or
                                // UnauthorizedAccessException, GDI+ an ExternalException, or under
                                // Mono a plain Exception.
                            }

                            if (wasSaved)
                                MessageBox.Show(Resources.MessageFileSaveOk, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show(Resources.MessageFileSaveFail, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);


                            //make sure we release all resources so nothing is in use.
                        }
                        GC.SuppressFinalize(this);
                        GC.Collect(GC.MaxGeneration, GCCollectionMode.Optimized);

                    }
                }
                imageHolder.SaveImage(true);
            }//if (imageHolder.Image != null || 

            // Hidden in every case, because export can be started from this drop-down.
            if (toolButtonExportImport.DropDown.Visible)
                toolButtonExportImport.HideDropDown();
        }

        void OpenClick(object sender, EventArgs e)
        {
            using (OpenFileDialog open = new OpenFileDialog())
            {
                // PasteImageClick searches the same filter for file extensions.
                open.Filter = IconUtility.IMGFILTERDLG;
                open.ValidateNames = true;
                open.CheckFileExists = true;
                _dialogOpen = true;
                if (open.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (imageHolder.Image != null)
                        {
                            imageHolder.Image.Dispose();
                            imageHolder.Image = null;
                        }

                        // A file that GDI+ cannot decode throws OutOfMemoryException; the picture
                        // area is then left empty and the user is told.
                        imageHolder.Image = Image.FromFile(open.FileName);
                    }
                    catch (OutOfMemoryException)
                    {
                        MessageBox.Show(Resources.MessageLoadFileFail, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        // Stretch layout is set again whether or not the load succeeded.
                        imageHolder.BackgroundImageLayout = ImageLayout.Stretch;
                        imageHolder.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                }
            }
            // Runs even when the dialog is cancelled or when Import was chosen from the context
            // menu.
            toolButtonExportImport.HideDropDown();
        }

        /// <summary>
        /// Raised by the panel's TextChanging event; pushes the panel's current text to the canvas
        /// on each change and repaints.
        /// </summary>
        void AddTextClick(object sender, EventArgs e)
        {
            if (this.imageHolder == null)
                return;

            this.imageHolder.Text = propertyBlock.TypedText;
            imageHolder.Invalidate();
        }

        /// <summary>
        /// The panel's erase button clears only what the current EditMode edits, either pen strokes
        /// or text, and unlike ClearSection it does not ask for confirmation.
        /// </summary>
        void ClearDrawClick(object sender, EventArgs e)
        {
            if (this.imageHolder == null)
                return;
            if (propertyBlock.EditMode == PropertyEditType.Pen)
            {
                if (imageHolder.IsDirty)
                    imageHolder.ClearDrawing();

                imageHolder.Invalidate();
            }
            else if (propertyBlock.EditMode == PropertyEditType.Text)
            {
                imageHolder.Text = string.Empty;
                propertyBlock.TypedText = imageHolder.Text;
                imageHolder.Invalidate();
            }
        }

        /// <summary>
        /// Copies the panel's 3D check state to the canvas; when 3D is switched on, focus goes back
        /// to the panel.
        /// </summary>
        void ThreeDClick(object sender, EventArgs e)
        {
            if (this.imageHolder != null)
            {
                this.imageHolder.IsThreeD = this.propertyBlock.SelectedThreeD;
                if (imageHolder.IsThreeD)
                    this.propertyBlock.Focus();
            }
        }

        /// <summary>
        /// Rotate90FlipNone turns the image a quarter turn clockwise; RotateLeftClick uses
        /// Rotate270FlipNone, which is a quarter turn counter-clockwise.
        /// </summary>
        void RotateRightClick(object sender, EventArgs e)
        {
            if (this.imageHolder != null)
                imageHolder.RotateImage(RotateFlipType.Rotate90FlipNone);
        }

        void RotateLeftClick(object sender, EventArgs e)
        {
            if (this.imageHolder != null)
                imageHolder.RotateImage(RotateFlipType.Rotate270FlipNone);
        }

        /// <summary>
        /// The about box is shown modally, without a border, and owned by this window; the flag
        /// keeps the Escape that closes it from also exiting.
        /// </summary>
        void ButtonInfoClick(object sender, EventArgs e)
        {
            using (AboutBox dialog = new AboutBox())
            {
                _dialogOpen = true;
                dialog.FormBorderStyle = FormBorderStyle.None;
                dialog.ShowDialog(this);
            }
        }
        #endregion

        /// <summary>
        /// Proceeds only when the panel's text colour item is set, even in Pen mode, where it reads
        /// SelectedPenColorItem and the pen size instead.
        /// </summary>
        void ColorPropertyChange(object sender, EventArgs e)
        {
            if (this.propertyBlock.SelectedColorItem != null)
            {
                if (propertyBlock.EditMode == PropertyEditType.Pen)
                {
                    imageHolder.PenColor = propertyBlock.SelectedPenColorItem.Value;
                    imageHolder.PenWidth = propertyBlock.SelectedPenSize;
                }
                else if (propertyBlock.EditMode == PropertyEditType.Text)
                {
                    imageHolder.TextColor = propertyBlock.SelectedColorItem.Value;
                    imageHolder.TextFont = propertyBlock.SelectedFont;
                }
                imageHolder.Invalidate();
            }
        }

        /// <summary>
        /// Invalidate(true) also repaints child controls, so the canvas redraws the area the panel
        /// covered.
        /// </summary>
        void PropertyCloseClick(object sender, EventArgs e)
        {
            if (this.propertyBlock.Visible)
                this.propertyBlock.Hide();

            this.Invalidate(true);
        }

        /// <summary>
        /// Shared by the three context-menu clear items, which are told apart by their designer
        /// Name values: "textClearMenuItem" leads to SectionClear.Text. The exact type test means a
        /// sender of any derived menu-item type is ignored.
        /// </summary>
        void ClearAllItemClick(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                if (string.IsNullOrEmpty(item.Name))
                    return;

                if (item.Name.CompareTo(this.allMenuItem.Name) == 0)
                {
                    this.ClearSection(SectionClear.All);
                }
                else if (item.Name.CompareTo(this.textClearMenuItem.Name) == 0)
                {
                    this.ClearSection(SectionClear.Text);
                }
                else if (item.Name.CompareTo(this.penClearMenuItem.Name) == 0)
                {
                    this.ClearSection(SectionClear.Draw);
                }
            }
        }

        /// <summary>
        /// Uses a bitmap on the clipboard if there is one. Otherwise it takes the first non-empty
        /// path in a copied file list and loads it only if its extension is in the open filter. The
        /// loop always stops after that first path, so for files "", "notes.txt" and "a.png" it
        /// skips "", rejects notes.txt and never tries a.png.
        /// </summary>
        void PasteImageClick(object sender, EventArgs e)
        {
            // The image replaced by a paste is disposed, which releases its file.
            Image oldImage = this.imageHolder.Image;
            try
            {
                if (Clipboard.ContainsImage())
                {
                    this.imageHolder.Image = Clipboard.GetImage();
                }
                else if (Clipboard.ContainsFileDropList())
                {
                    StringCollection files = Clipboard.GetFileDropList();
                    if (files != null)
                    {
                        foreach (string s in files)
                        {
                            if (string.IsNullOrEmpty(s))
                                continue;

                            try
                            {
                                // The extension is looked up, lower-cased, in the open-dialog
                                // filter text: "a.png" and "a.PNG" both yield "*.png" and load.
                                if (IconUtility.IMGFILTERDLG.Contains("*" + Path.GetExtension(s).ToLowerInvariant()))
                                {
                                    this.imageHolder.Image = Image.FromFile(s);
                                }
                                break;
                            }
                            catch (OutOfMemoryException)
                            {
                                break;
                            }
                            catch (FileNotFoundException)
                            {
                                break;
                            }
                            catch (ArgumentException)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The old image is disposed only if it was actually replaced; when nothing loaded,
                // the canvas still holds it and it is kept.
                if (oldImage != null && oldImage != this.imageHolder.Image)
                    oldImage.Dispose();
                this.imageHolder.Invalidate();
            }
        }


        void ContextOpening(object sender, CancelEventArgs e)
        {
            // Enables Paste for any file list, even one with no image file in it; in that case
            // PasteImageClick leaves the canvas unchanged.
            if (Clipboard.ContainsFileDropList() || Clipboard.ContainsImage())
                this.pasteClipMenuItem.Enabled = true;
            else
                this.pasteClipMenuItem.Enabled = false;
        }
        #endregion Methods
    }
}
