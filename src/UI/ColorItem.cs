using System.Drawing;

namespace IconTests.UI
{
    /// <summary>
    /// A named colour as listed in the property panel's colour list.
    /// </summary>
    internal sealed class ColorItem
    {
        public Color Value { get; set; }

        public string Name { get; set; }

        public bool IsKnownColor { get; set; }

        /// <summary>
        /// The list box shows and sorts items by this text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
