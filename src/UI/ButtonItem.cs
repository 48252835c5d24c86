using System;
using System.Windows.Forms;

namespace IconTests.UI
{
    /// <summary>
    /// A drop-down item of the toolbar's split buttons, drawn as a button by ButtonRender.
    /// </summary>
    internal sealed class ButtonItem : ToolStripButton
    {
        /// <summary>
        /// Raised when the user clicks the item.
        /// </summary>
        public event EventHandler ItemClicked;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            EventHandler handler = ItemClicked;
            if (handler != null)
                handler(this, e);
        }
    }
}
