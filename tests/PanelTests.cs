/*
 * Tests how the property panel's controls reach the picture area, and how the picture area answers
 * the mouse. The cases cover size limits and bad input, the font family and style boxes, what
 * counts as a stroke, dragging the text, and wheel sizing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IconTests.UI;
using Xunit;

namespace IconTests.Tests
{
    /// <summary>
    /// The property panel and the picture area it edits.
    /// </summary>
    public class PanelTests
    {
        [Fact]
        public void PenModeOffersThicknessesAndTextModeFontSizes()
        {
            using (MainForm form = Ui.Start())
            {
                PropertyBlock panel = Ui.Panel(form);
                ComboBox sizes = Ui.Get<ComboBox>(panel, "comboSizes");

                Ui.Get<ToolStripSplitButton>(form, "toolButtonPen").PerformButtonClick();
                // Pen mode titles the panel for the pen, renames the size label to thickness and
                // preselects 2.
                Assert.Equal("Pen Properties", Ui.Get<Label>(panel, "labelTitle").Text);
                Assert.Equal("Thic&kness", Ui.Get<Label>(panel, "labelFontSize").Text);
                Assert.Equal(2, sizes.SelectedItem);

                Ui.Get<ToolStripSplitButton>(form, "toolButtonText").PerformButtonClick();
                Assert.Equal("Text Properties", Ui.Get<Label>(panel, "labelTitle").Text);
                Assert.Equal("Font Si&ze", Ui.Get<Label>(panel, "labelFontSize").Text);
                // Text mode refills the same combo with the common font sizes and preselects 11.
                Assert.Equal(ColorManager.GetCommonFontSizes(), sizes.Items.Cast<object>());
                Assert.Equal(11, sizes.SelectedItem);
            }
        }

        [Fact]
        public void ASizeThatDoesNotParseKeepsTheSizeBefore()
        {
            using (MainForm form = Ui.Start())
            {
                ComboBox sizes = Ui.Get<ComboBox>(Ui.Panel(form), "comboSizes");
                ImagePlaceholder holder = Ui.Holder(form);

                Ui.Get<ToolStripSplitButton>(form, "toolButtonPen").PerformButtonClick();
                sizes.Text = "4";
                // Text that does not parse is ignored, so the width of 4 set before it stays.
                sizes.Text = "thick";
                Assert.Equal(4F, holder.PenWidth);

                Ui.Get<ToolStripSplitButton>(form, "toolButtonText").PerformButtonClick();
                sizes.Text = "30";
                sizes.Text = "big";
                // Zero is refused like text, since a font needs a size above zero.
                sizes.Text = "0";
                Assert.Equal(30F, holder.TextFont.Size);
            }
        }

        [Fact]
        public void FontFamilyBoldAndItalicChangeTheText()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.Get<ToolStripSplitButton>(form, "toolButtonText").PerformButtonClick();
                PropertyBlock panel = Ui.Panel(form);
                ComboBox fonts = Ui.Get<ComboBox>(panel, "comboFonts");
                // The items are labels whose Font names a family; the test chooses the first
                // family unlike the selected one.
                Label other = fonts.Items.Cast<Label>().First(l => l.Font.Name != ((Label)fonts.SelectedItem).Font.Name);

                fonts.SelectedItem = other;
                Ui.Get<ComboBox>(panel, "comboFontStyle").SelectedItem = FontStyle.Strikeout;
                // Clearing bold, which starts checked, leaves Strikeout with Italic.
                Ui.Get<CheckBox>(panel, "checkBold").Checked = false;
                Ui.Get<CheckBox>(panel, "checkItalic").Checked = true;

                Font font = Ui.Holder(form).TextFont;
                Assert.Equal(other.Font.Name, font.Name);
                Assert.Equal(FontStyle.Strikeout | FontStyle.Italic, font.Style);
            }
        }

        [Fact]
        public void OneStrokeCountsAsDrawnAClickDoesNotAndClearDrawingWipesIt()
        {
            using (MainForm form = Ui.Start())
            {
                ImagePlaceholder holder = Ui.Holder(form);
                // A press without movement is a click and draws nothing; three points make a
                // stroke.
                Ui.Drag(holder, new Point(10, 50));
                Ui.Drag(holder, new Point(10, 60));
                Assert.False(holder.IsDirty);
                Ui.Drag(holder, new Point(10, 80), new Point(20, 80), new Point(30, 80));
                Assert.True(holder.IsDirty);

                // Wipes the strokes, so the area is clean again and (20, 80), which lies on the
                // stroke, no longer shows the pen colour.
                holder.ClearDrawing();

                Assert.False(holder.IsDirty);
                using (Bitmap shown = Ui.Snapshot(holder))
                    Assert.NotEqual(holder.PenColor.ToArgb(), shown.GetPixel(20, 80).ToArgb());
            }
        }

        [Fact]
        public void DraggingTheTextMovesItWithoutDrawing()
        {
            using (MainForm form = Ui.Start())
            {
                ImagePlaceholder holder = Ui.Holder(form);
                holder.Text = "Hi";

                // A drag that starts on the text moves the text instead of drawing.
                Ui.Drag(holder, new Point(5, 5), new Point(60, 40), new Point(120, 90));
                // The text's top-left follows the pointer. The first drag leaves it at (120, 90),
                // so the press at (125, 95) grabs it again and the text ends at (200, 150).
                Ui.Drag(holder, new Point(125, 95), new Point(150, 100), new Point(200, 150));

                Assert.Equal(new Point(200, 150), Ui.TextArea(holder).Location);
                Assert.False(holder.IsDirty);
                // (175, 125) lies on the second drag's path, which must carry no pen colour.
                using (Bitmap shown = Ui.Snapshot(holder))
                    Assert.NotEqual(holder.PenColor.ToArgb(), shown.GetPixel(175, 125).ToArgb());
            }
        }

        [Fact]
        public void TheWheelOverTheTextSizesItBetween4And73Points()
        {
            using (MainForm form = Ui.Start())
            {
                ImagePlaceholder holder = Ui.Holder(form);
                holder.Text = "Hi";
                float before = holder.TextFont.Size;

                // The wheel acts only over the text; at (400, 400) it changes nothing.
                Ui.Wheel(holder, new Point(400, 400), 120);
                Assert.Equal(before, holder.TextFont.Size);

                // 120 is one wheel notch; 80 notches up must stop at 73 points, and 80 notches
                // down must stop at 4.
                for (int i = 0; i < 80; i++)
                    Ui.Wheel(holder, new Point(5, 5), 120);
                Assert.Equal(73F, holder.TextFont.Size);

                for (int i = 0; i < 80; i++)
                    Ui.Wheel(holder, new Point(5, 5), -120);
                Assert.Equal(4F, holder.TextFont.Size);
            }
        }
    }
}
