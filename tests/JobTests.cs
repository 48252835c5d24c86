/*
 * Drives the program through its windows as a user would. The jobs cover start-up with and without
 * a file, import, export, paste, text and pen editing, colours, clearing, rotation, the About box
 * and resizing. Each Dialogs scope is built from the answers in the order the job needs them, and
 * the test then compares its Seen list with the dialogs expected. An empty script with an empty
 * Seen shows that nothing was asked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IconTests.UI;
using Xunit;

namespace IconTests.Tests
{
    /// <summary>
    /// One test a job, each driving the program as a user does.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void StartOpensTheMainWindowWithItsButtonsAndNoPanel()
        {
            string buttons = null;
            bool panelShown = true;
            // A Forms timer ticks on this thread, so it can only fire while the entry point pumps
            // messages. The checks therefore run inside that call, and closing the form from the
            // tick is what lets the call return.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Ticks that come before the main window is visible are skipped.
                MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // Stopped first so that a later tick cannot inspect or close the form a second
                // time.
                timer.Stop();
                // Records each toolbar item as type:text; the last button has no text.
                buttons = string.Join(",", Ui.Get<ToolStrip>(form, "menuMain").Items.Cast<ToolStripItem>()
                    .Select(i => i.GetType().Name + ":" + i.Text));
                panelShown = Ui.Panel(form).Visible;
                form.Close();
            };
            timer.Start();
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            timer.Dispose();

            Assert.Equal("ToolStripSplitButton:&IMAGE,ToolStripSplitButton:&TEXT,ToolStripSplitButton:&PEN,"
                + "ToolStripSplitButton:&CLEAR,ToolStripButton:Rotate Left,ToolStripButton:Rotate Right,ToolStripButton:", buttons);
            Assert.False(panelShown);
        }

        [Fact]
        public void StartWithAPictureLoadsIt()
        {
            // The file argument names the folder through this variable, so the load succeeds only
            // if the path is expanded.
            Environment.SetEnvironmentVariable("ICONSBETA_PICTURES", Path.GetDirectoryName(Ui.Picture("start.png", 40, 30)));
            using (MainForm form = Ui.Start("--File", "%ICONSBETA_PICTURES%/start.png"))
            {
                Assert.Equal(new Size(40, 30), Ui.Holder(form).Image.Size);
            }
        }

        [Fact]
        public void ImportLoadsThePictureChosen()
        {
            string path = Ui.Picture("import.jpg", 20, 10);
            // A text file under a picture's name, used for the failing second import.
            string notAPicture = Ui.NewFile("import.png");
            File.WriteAllText(notAPicture, "text");
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs(Dialogs.File(path, 0, "Open"), Dialogs.File(notAPicture, 0, "Open"), Dialogs.Click("OK")))
            {
                Ui.MenuItem(form, "toolButtonExportImport", "Import").PerformClick();

                Assert.Equal(new[] { "DialogForm" }, dialogs.Seen);
                Assert.Equal(new Size(20, 10), Ui.Holder(form).Image.Size);

                Ui.MenuItem(form, "toolButtonExportImport", "Import").PerformClick();
                // A failed import shows the error and leaves no picture at all, not even the one
                // loaded before.
                Assert.Equal(new[] { "DialogForm", "DialogForm", "The picture could not be loaded." }, dialogs.Seen);
                Assert.Null(Ui.Holder(form).Image);
            }
        }

        [Fact]
        public void ExportWritesANineSizeIconAndSaysSo()
        {
            string path = Ui.NewFile("export.ico");
            using (MainForm form = Ui.Start("-f", Ui.Picture("export.png", 64, 64)))
            using (Dialogs dialogs = new Dialogs(Dialogs.File(path, 1, "Save"), Dialogs.Click("OK")))
            {
                Ui.MenuItem(form, "toolButtonExportImport", "Export").PerformClick();

                Assert.Equal(new[] { "DialogForm", "The file was saved." }, dialogs.Seen);
                byte[] file = File.ReadAllBytes(path);
                Assert.Equal(new byte[] { 0, 0, 1, 0, 9, 0 }, file.Take(6));
                // This is the ninth entry's offset field: 6 + 8 × 16 + 12 = 146. That frame runs
                // to the end of the file and must be the 512-pixel one.
                int last = BitConverter.ToInt32(file, 6 + 8 * 16 + 12);
                using (Image largest = Image.FromStream(new MemoryStream(file, last, file.Length - last)))
                    Assert.Equal(new Size(512, 512), largest.Size);
            }
        }

        [Fact]
        public void PasteTakesTheFirstFileOfAFileDropList()
        {
            string path = Ui.Picture("paste.bmp", 12, 34);
            using (MainForm form = Ui.Start())
            {
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { path });
                ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(form, "contextMenu");
                // Paste is enabled when the context menu opens, so the opening handler runs before
                // the item is checked.
                Ui.Call(form, "ContextOpening", menu, new System.ComponentModel.CancelEventArgs());
                ToolStripMenuItem paste = Ui.Get<ToolStripMenuItem>(form, "pasteClipMenuItem");
                Assert.True(paste.Enabled);

                paste.PerformClick();

                Assert.Equal(new Size(12, 34), Ui.Holder(form).Image.Size);
            }
        }

        [Fact]
        public void TypedTextShowsOverThePictureInTheChosenFont()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.Get<ToolStripSplitButton>(form, "toolButtonText").PerformButtonClick();
                PropertyBlock panel = Ui.Panel(form);
                Assert.True(panel.Visible);
                Assert.Equal(PropertyEditType.Text, panel.EditMode);

                Ui.Get<TextBox>(panel, "textBoxTyped").Text = "Hi";
                Ui.Get<ComboBox>(panel, "comboSizes").SelectedItem = 24;
                Ui.Get<ComboBox>(panel, "comboFontStyle").SelectedItem = FontStyle.Underline;
                Ui.Get<CheckBox>(panel, "checkThreeD").Checked = true;

                ImagePlaceholder holder = Ui.Holder(form);
                Assert.Equal("Hi", holder.Text);
                Assert.Equal(24, holder.TextFont.Size);
                // Only Underline was picked; Bold comes from the bold box, which starts checked.
                Assert.Equal(FontStyle.Bold | FontStyle.Underline, holder.TextFont.Style);
                Assert.True(holder.IsThreeD);
                // Some pixel in the top-left 60 × 40 area must be in the text colour, which shows
                // the text is actually painted there.
                using (Bitmap shown = Ui.Snapshot(holder))
                    Assert.Contains(Enumerable.Range(0, 60).SelectMany(x => Enumerable.Range(0, 40).Select(y => shown.GetPixel(x, y))),
                        c => c.ToArgb() == holder.TextColor.ToArgb());
            }
        }

        [Fact]
        public void ColourPickGoesToTextInTextModeAndToPenInPenMode()
        {
            using (MainForm form = Ui.Start())
            {
                PropertyBlock panel = Ui.Panel(form);
                ListBox colours = Ui.Get<ListBox>(panel, "listBoxColor");
                ImagePlaceholder holder = Ui.Holder(form);

                // The same colour list serves both modes; the edit mode at the moment of the pick
                // decides whether the text or the pen takes the colour.
                Ui.Get<ToolStripSplitButton>(form, "toolButtonText").PerformButtonClick();
                colours.SelectedItem = colours.Items.Cast<ColorItem>().Single(c => c.Name == "Red");
                Ui.Get<ToolStripSplitButton>(form, "toolButtonPen").PerformButtonClick();
                colours.SelectedItem = colours.Items.Cast<ColorItem>().Single(c => c.Name == "Gold");

                Assert.Equal(Color.Red.ToArgb(), holder.TextColor.ToArgb());
                Assert.Equal(Color.Gold.ToArgb(), holder.PenColor.ToArgb());
            }
        }

        [Fact]
        public void CustomColorsOpensAColourDialog()
        {
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK")))
            {
                LinkLabel link = Ui.Get<LinkLabel>(Ui.Panel(form), "linkColors");
                // Invokes the link handler directly with the link's first link. The colour dialog
                // is expected to be recorded as DialogForm.
                Ui.Call(Ui.Panel(form), "LinkColorsClick", link, new LinkLabelLinkClickedEventArgs(link.Links[0]));

                Assert.Equal(new[] { "DialogForm" }, dialogs.Seen);
            }
        }

        [Fact]
        public void PenDrawsStrokesInItsColourAndWidth()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.Get<ToolStripSplitButton>(form, "toolButtonPen").PerformButtonClick();
                PropertyBlock panel = Ui.Panel(form);
                ComboBox sizes = Ui.Get<ComboBox>(panel, "comboSizes");
                // Pen mode offers only the thicknesses 1 to 5.
                Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, sizes.Items.Cast<object>());
                sizes.SelectedItem = 5;

                ImagePlaceholder holder = Ui.Holder(form);
                // Draws two horizontal strokes, at y 50 and y 80, from x 10 to x 100. The point x
                // 50 lies on each stroke, between the points at 20 and 60.
                Ui.Drag(holder, new Point(10, 50), new Point(20, 50), new Point(60, 50), new Point(100, 50));
                Ui.Drag(holder, new Point(10, 80), new Point(20, 80), new Point(60, 80), new Point(100, 80));

                Assert.True(holder.IsDirty);
                Assert.Equal(5F, holder.PenWidth);
                using (Bitmap shown = Ui.Snapshot(holder))
                {
                    Assert.Equal(holder.PenColor.ToArgb(), shown.GetPixel(50, 50).ToArgb());
                    Assert.Equal(holder.PenColor.ToArgb(), shown.GetPixel(50, 80).ToArgb());
                }
            }
        }

        [Fact]
        public void ClearTextFromTheToolbarAsksThenClears()
        {
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs(Dialogs.Click("Yes")))
            {
                // Text alone is enough for Clear Text to ask.
                Ui.Holder(form).Text = "Hi";

                Ui.MenuItem(form, "toolButtonClear", "Text").PerformClick();

                Assert.Equal(new[] { "Clear the text?" }, dialogs.Seen);
                Assert.Equal(string.Empty, Ui.Holder(form).Text);
            }
        }

        [Fact]
        public void EraseClearsTheModesContentWithoutAskingAndXClosesThePanel()
        {
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs())
            {
                Ui.Get<ToolStripSplitButton>(form, "toolButtonText").PerformButtonClick();
                PropertyBlock panel = Ui.Panel(form);
                Ui.Get<TextBox>(panel, "textBoxTyped").Text = "Hi";

                // In text mode Erase empties the text without asking.
                Ui.Get<Button>(panel, "buttonErase").PerformClick();
                Assert.Equal(string.Empty, Ui.Holder(form).Text);

                Ui.Get<ToolStripSplitButton>(form, "toolButtonPen").PerformButtonClick();
                ImagePlaceholder holder = Ui.Holder(form);
                Ui.TwoStrokes(holder);
                // In pen mode the same button removes the strokes.
                Ui.Get<Button>(panel, "buttonErase").PerformClick();
                Assert.False(holder.IsDirty);

                Ui.Get<Button>(panel, "buttonClose").PerformClick();
                Assert.False(panel.Visible);
                // Lets any dialog posted by these clicks appear before Seen is checked.
                Application.DoEvents();
                Assert.Empty(dialogs.Seen);
            }
        }

        [Fact]
        public void RotateTurnsThePictureAQuarterEachWay()
        {
            using (MainForm form = Ui.Start("-f", Ui.Picture("rotate.png", 40, 30)))
            {
                // Kept from before the turns; rotation changes this same bitmap, which is why its
                // size and pixels are read again.
                Bitmap image = (Bitmap)Ui.Holder(form).Image;

                Ui.Get<ToolStripButton>(form, "toolButtonRotate").PerformClick();
                // A right quarter turn swaps 40 × 30 to 30 × 40 and carries the original top-left
                // corner to (29, 0).
                Assert.Equal(new Size(30, 40), image.Size);
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(29, 0).ToArgb());

                // Two left turns after one right one net a quarter turn left, which puts the
                // original top-left corner at the bottom-left, (0, 39).
                Ui.Get<ToolStripButton>(form, "toolButtonLeft").PerformClick();
                Ui.Get<ToolStripButton>(form, "toolButtonLeft").PerformClick();
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(0, 39).ToArgb());
            }
        }

        [Fact]
        public void AboutBoxClosesOnEscapeWithoutQuittingAndTheNextEscapeQuits()
        {
            bool shownAfterDialog = false, shownAfterEscape = true;
            using (MainForm form = new MainForm(new string[0]))
            using (Dialogs dialogs = new Dialogs(Dialogs.Key(Keys.Escape)))
            {
                // The steps run once the window is shown inside Application.Run, because the About
                // box is modal and the key-ups need a live form.
                form.Shown += (s, e) =>
                {
                    Ui.Get<ToolStripButton>(form, "toolButtonInfo").PerformClick();
                    // The first key-up follows the Escape that closed the About box and must not
                    // quit. The second key-up, on its own, closes the main window.
                    Ui.Call(form, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                    shownAfterDialog = form.Visible;
                    Ui.Call(form, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                    shownAfterEscape = form.Visible;
                    if (form.Visible)
                        form.Close();
                };
                Application.Run(form);

                Assert.Equal(new[] { "AboutBox" }, dialogs.Seen);
                Assert.True(shownAfterDialog);
                Assert.False(shownAfterEscape);
            }
        }

        [Fact]
        public void TheGripResizesThePictureArea()
        {
            using (MainForm form = Ui.Start())
            {
                ImagePlaceholder holder = Ui.Holder(form);
                // A menu closing over the picture repaints only the part it covered.
                holder.Invalidate(new Rectangle(0, 0, 50, 50));
                // Forces that partial paint to happen now, before the grip drag.
                holder.Update();

                // Presses 8 pixels in from the bottom-right corner, on the grip, and releases at
                // (200, 120), which becomes the new size.
                Ui.Drag(holder, new Point(holder.Width - 8, holder.Height - 8), new Point(200, 120));

                Assert.Equal(new Size(200, 120), holder.Size);
            }
        }
    }
}
