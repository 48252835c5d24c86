/*
 * Tests the main window's edge cases one by one. These cover the file flag and its failures at
 * start-up, export formats and failures, an empty export and paste filtering. They also cover the
 * Clear questions and their answers, the About box, the UI-thread exception report and toolbar
 * painting after a renderer is collected. Most tests start the window from arguments, script the
 * dialogs they expect, then read the picture area or the panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IconTests.UI;
using Xunit;

namespace IconTests.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Both the short and the word spelling of the flag load the file.
        /// </summary>
        [Theory]
        [InlineData("-f")]
        [InlineData("FILE")]
        public void EachFormOfTheFileFlagLoadsThePicture(string flag)
        {
            using (MainForm form = Ui.Start(flag, Ui.Picture("flag.png", 9, 7)))
                Assert.Equal(new Size(9, 7), Ui.Holder(form).Image.Size);
        }

        [Fact]
        public void AMissingFileOrAnUnknownFlagStartsEmpty()
        {
            string picture = Ui.Picture("unused.png", 9, 7);
            // A missing file, an unknown flag and a flag with no path all start with no picture.
            using (MainForm missing = Ui.Start("-f", picture + ".missing"))
            using (MainForm unknown = Ui.Start("--open", picture))
            using (MainForm bare = Ui.Start("-f"))
            {
                Assert.Null(Ui.Holder(missing).Image);
                Assert.Null(Ui.Holder(unknown).Image);
                Assert.Null(Ui.Holder(bare).Image);
                // Start-up still builds the three drop-down items of the Clear button.
                Assert.Equal(3, Ui.Get<ToolStripSplitButton>(missing, "toolButtonClear").DropDownItems.Count);
            }
        }

        [Fact]
        public void AFileThatIsNoPictureStartsEmptyAndSaysSo()
        {
            string notAPicture = Ui.NewFile("start.png");
            File.WriteAllText(notAPicture, "text");
            // The scope comes first because the load error is shown during start-up.
            using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK")))
            using (MainForm form = Ui.Start("-f", notAPicture))
            {
                Assert.Equal(new[] { "The picture could not be loaded." }, dialogs.Seen);
                Assert.Null(Ui.Holder(form).Image);
                Assert.Equal(3, Ui.Get<ToolStripSplitButton>(form, "toolButtonClear").DropDownItems.Count);
            }
        }

        /// <summary>
        /// Each row gives the file name, the filter index passed to the scripted save dialog and
        /// the format's leading bytes. These are the PNG signature, the JPEG start-of-image marker
        /// and the BMP "BM".
        /// </summary>
        [Theory]
        [InlineData("export.png", 2, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' })]
        [InlineData("export.jpg", 3, new byte[] { 0xFF, 0xD8 })]
        [InlineData("export.bmp", 4, new byte[] { (byte)'B', (byte)'M' })]
        public void ExportWritesTheFormatChosen(string name, int filter, byte[] magic)
        {
            string path = Ui.NewFile(name);
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs(Dialogs.File(path, filter, "Save"), Dialogs.Click("OK")))
            {
                // Text gives the export something to write; with nothing drawn, no dialog opens.
                Ui.Holder(form).Text = "Hi";

                Ui.Get<ToolStripMenuItem>(form, "exportMenuItem").PerformClick();

                Assert.Equal("The file was saved.", dialogs.Seen.Last());
                Assert.Equal(magic, File.ReadAllBytes(path).Take(magic.Length));
            }
        }

        [Fact]
        public void ExportToAFileThatCannotBeWrittenSaysSoAndShowsTheGripAgain()
        {
            // A path inside a folder that does not exist, so neither the Ico write nor the PNG
            // write can succeed.
            string missingFolder = Path.Combine(Path.GetDirectoryName(Ui.NewFile("x")), "missing", "out");
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs(Dialogs.File(missingFolder + ".ico", 1, "Save"), Dialogs.Click("OK"),
                Dialogs.File(missingFolder + ".png", 2, "Save"), Dialogs.Click("OK")))
            {
                Ui.Holder(form).Text = "Hi";

                Ui.Get<ToolStripMenuItem>(form, "exportMenuItem").PerformClick();
                Ui.Get<ToolStripMenuItem>(form, "exportMenuItem").PerformClick();

                Assert.Equal(new[] { "DialogForm", "The file could not be saved.", "DialogForm", "The file could not be saved." }, dialogs.Seen);
                // After each failure the picture area's _saving flag must be off again.
                Assert.False(Ui.Get<bool>(Ui.Holder(form), "_saving"));
            }
        }

        [Fact]
        public void NothingToExportShowsNoDialog()
        {
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs())
            {
                Ui.MenuItem(form, "toolButtonExportImport", "Export").PerformClick();
                // Lets a posted dialog appear before Seen is checked.
                Application.DoEvents();

                Assert.Empty(dialogs.Seen);
            }
        }

        [Fact]
        public void PasteIsOfferedOnlyForPicturesAndSkipsOtherFiles()
        {
            string text = Ui.NewFile("paste.txt");
            File.WriteAllText(text, "text");
            using (MainForm form = Ui.Start())
            {
                ToolStripMenuItem paste = Ui.Get<ToolStripMenuItem>(form, "pasteClipMenuItem");
                Clipboard.SetText("text");
                // With plain text on the clipboard, the opening handler disables Paste.
                Ui.Call(form, "ContextOpening", null, new System.ComponentModel.CancelEventArgs());
                Assert.False(paste.Enabled);

                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { text });
                // A drop list holding only a text file loads nothing.
                paste.PerformClick();
                Assert.Null(Ui.Holder(form).Image);
            }
        }

        [Fact]
        public void ClearAllAnsweredYesEmptiesPictureTextAndStrokes()
        {
            using (MainForm form = Ui.Start("-f", Ui.Picture("clear.png", 9, 7)))
            using (Dialogs dialogs = new Dialogs(Dialogs.Click("Yes")))
            {
                // Picture, text and strokes are all present before Clear All.
                ImagePlaceholder holder = Draw(form);

                Ui.Get<ToolStripMenuItem>(form, "allMenuItem").PerformClick();

                Assert.Equal(new[] { "Clear the picture, the text and the pen drawing?" }, dialogs.Seen);
                Assert.Null(holder.Image);
                Assert.Equal(string.Empty, holder.Text);
                // The panel's typed text is emptied along with the picture area's text.
                Assert.Equal(string.Empty, Ui.Panel(form).TypedText);
                Assert.False(holder.IsDirty);
            }
        }

        [Fact]
        public void ClearPenAnsweredByEnterKeepsTheStrokes()
        {
            using (MainForm form = Ui.Start())
            using (Dialogs dialogs = new Dialogs(Dialogs.Key(Keys.Enter)))
            {
                ImagePlaceholder holder = Draw(form);

                Ui.Get<ToolStripMenuItem>(form, "penClearMenuItem").PerformClick();

                Assert.Equal(new[] { "Clear the pen drawing?" }, dialogs.Seen);
                Assert.True(holder.IsDirty);
            }
        }

        /// <summary>
        /// A picture with no text leaves nothing for Clear Text, so no question is asked and the
        /// picture stays.
        /// </summary>
        [Fact]
        public void APictureAloneAsksNothingToClearTheText()
        {
            using (MainForm form = Ui.Start("-f", Ui.Picture("alone.png", 9, 7)))
            using (Dialogs dialogs = new Dialogs())
            {
                Ui.MenuItem(form, "toolButtonClear", "Text").PerformClick();
                Application.DoEvents();

                Assert.Empty(dialogs.Seen);
                Assert.NotNull(Ui.Holder(form).Image);
            }
        }

        [Fact]
        public void TheAboutBoxNamesTheProductAndItsButtonClosesIt()
        {
            using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK")))
            using (AboutBox about = new AboutBox())
            {
                // The scripted OK click ends ShowDialog with the button's DialogResult.OK.
                Assert.Equal(DialogResult.OK, about.ShowDialog());
                // Icons [Beta] is the assembly's product name, as shown in the product label.
                Assert.Contains(Dialogs.All(about), c => c.Text == "Icons [Beta]");
            }
        }

        [Fact]
        public void AnExceptionOnTheUiThreadIsReported()
        {
            using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK")))
            {
                // The private handler is called by reflection with a null sender; the report reads
                // "Type: message".
                typeof(Program).GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("Broken.")) });

                Assert.Equal(new[] { "InvalidOperationException: Broken." }, dialogs.Seen);
            }
        }

        [Fact]
        public void TheToolbarStillDrawsAfterAnotherFormsRendererIsCollected()
        {
            using (MainForm form = Ui.Start())
            {
                // A renderer is made and dropped, then collection and finalizers are forced while
                // the form's toolbar is still in use.
                LeaveARenderer();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // A pixel with ARGB 0 is fully transparent, so a nonzero pixel at the top middle
                // shows the toolbar was painted.
                using (Bitmap shown = Ui.Snapshot(Ui.Get<ToolStrip>(form, "menuMain")))
                    Assert.NotEqual(0, shown.GetPixel(shown.Width / 2, 1).ToArgb());
            }
        }

        /// <summary>
        /// Kept in its own method so that no local in the test keeps the renderer reachable during
        /// collection.
        /// </summary>
        private static void LeaveARenderer()
        {
            new ButtonRender();
        }

        /// <summary>
        /// Gives the picture area text and two strokes, the contents the Clear tests expect to
        /// remove.
        /// </summary>
        private static ImagePlaceholder Draw(MainForm form)
        {
            ImagePlaceholder holder = Ui.Holder(form);
            holder.Text = "Hi";
            Ui.TwoStrokes(holder);
            return holder;
        }
    }
}
