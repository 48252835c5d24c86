using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IconTests.UI;
using Xunit;

// Windows Forms under Mono keeps one message queue a thread: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IconTests.Tests
{
    /// <summary>
    /// Reaches the program's private controls and handlers by name.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        internal static object Call(object owner, string method, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, Members | BindingFlags.DeclaredOnly);
                if (info != null)
                    return info.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, method);
        }

        /// <summary>
        /// The main window as the program starts it, shown.
        /// </summary>
        internal static MainForm Start(params string[] args)
        {
            MainForm form = new MainForm(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static ImagePlaceholder Holder(MainForm form)
        {
            return Get<ImagePlaceholder>(form, "imageHolder");
        }

        internal static PropertyBlock Panel(MainForm form)
        {
            return Get<PropertyBlock>(form, "propertyBlock");
        }

        /// <summary>
        /// A drop-down item of one of the toolbar's split buttons, by its text.
        /// </summary>
        internal static ToolStripItem MenuItem(MainForm form, string button, string text)
        {
            return Get<ToolStripSplitButton>(form, button).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        /// <summary>
        /// A picture file of the given size, red at the top-left pixel and blue elsewhere.
        /// </summary>
        internal static string Picture(string name, int width, int height)
        {
            string dir = Path.Combine(Path.GetTempPath(), "iconsbeta-tests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Blue);
                bmp.SetPixel(0, 0, Color.Red);
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// A left-button press, moves and release on the picture area, as a mouse makes them.
        /// </summary>
        internal static void Drag(ImagePlaceholder holder, Point from, params Point[] to)
        {
            Call(holder, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            foreach (Point pt in to)
                Call(holder, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0));
            Point last = to.Length > 0 ? to[to.Length - 1] : from;
            Call(holder, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, last.X, last.Y, 0));
        }

        /// <summary>
        /// Two pen strokes.
        /// </summary>
        internal static void TwoStrokes(ImagePlaceholder holder)
        {
            Drag(holder, new Point(10, 50), new Point(20, 50), new Point(30, 50));
            Drag(holder, new Point(10, 80), new Point(20, 80), new Point(30, 80));
        }

        internal static void Wheel(ImagePlaceholder holder, Point at, int delta)
        {
            Call(holder, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, delta));
        }

        internal static Rectangle TextArea(ImagePlaceholder holder)
        {
            return Get<Rectangle>(holder, "_lastTextPosition");
        }

        /// <summary>
        /// What the picture area shows.
        /// </summary>
        internal static Bitmap Snapshot(Control control)
        {
            Bitmap bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, control.ClientRectangle);
            return bmp;
        }

        internal static string NewFile(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "iconsbeta-tests", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            return path;
        }
    }

    /// <summary>
    /// Answers the modal dialogs that open while it lives, in turn, from a WinForms timer, as a
    /// user would; a dialog with no answer left is closed, so that a test fails rather than hangs.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        internal readonly List<string> Seen = new List<string>();
        private readonly Queue<Action<Form>> _answers;
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private readonly Timer _timer = new Timer { Interval = 50 };

        internal Dialogs(params Action<Form>[] answers)
        {
            _answers = new Queue<Action<Form>>(answers);
            _timer.Tick += Tick;
            _timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !_answered.Contains(f));
            if (dialog == null)
                return;
            _answered.Add(dialog);
            // A message box draws its text itself; Mono keeps it in this field.
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            Seen.Add(message != null ? (string)message.GetValue(dialog) : dialog.GetType().Name);
            if (_answers.Count > 0)
                _answers.Dequeue()(dialog);
            else
                dialog.Close();
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        internal static Action<Form> Click(string button)
        {
            return dialog => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        internal static Action<Form> Key(Keys key)
        {
            return dialog => Ui.Call(dialog, "ProcessDialogKey", key);
        }

        /// <summary>
        /// Fills a file dialog's name, picks its filter (1-based) and presses its button.
        /// </summary>
        internal static Action<Form> File(string path, int filter, string button)
        {
            return dialog =>
            {
                List<ComboBox> combos = All(dialog).Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToList();
                if (filter > 0)
                    combos.Single(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = filter - 1;
                combos.Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                Click(button)(dialog);
            };
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
