/*
 * Builds a fixed-size About dialog in code and fills its two labels from the executing assembly:
 * the product attribute (or an empty string when there is none) and the assembly version. Its one
 * button is both AcceptButton and CancelButton and carries DialogResult.OK, so Enter, Escape or a
 * click all end ShowDialog with OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace IconTests
{
    /// <summary>
    /// Shows the product's name and version. The caller may take the border away, so the
    /// dialog closes through its own button, Enter or Escape.
    /// </summary>
    internal sealed class AboutBox : Form
    {
        private Label labelProduct;
        private Label labelVersion;
        private Button buttonOk;

        internal AboutBox()
        {
            // Must run first, because the labels stay null until it creates them.
            InitializeComponent();
            this.labelProduct.Text = AssemblyProduct;
            this.labelVersion.Text = String.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version);
        }

        /// <summary>
        /// The product name from the assembly's attributes.
        /// </summary>
        internal static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                    return string.Empty;
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        private void InitializeComponent()
        {
            this.labelProduct = new Label();
            this.labelVersion = new Label();
            this.buttonOk = new Button();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelProduct.ForeColor = Color.SteelBlue;
            this.labelProduct.Location = new Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new Size(256, 24);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new Point(12, 40);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(256, 20);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(193, 68);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 25);
            this.buttonOk.Text = "&OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;
            this.BackColor = Color.White;
            this.ClientSize = new Size(280, 105);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
