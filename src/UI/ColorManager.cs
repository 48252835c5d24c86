/*
 * Supplies value lists for color and font-size choices. GetCommonColors reflects over the public
 * static properties of Color and turns each one into an item. Each item's value is resolved by
 * name through Color.FromName. GetCommonFontSizes returns a fixed list of sizes.
 */
using System.Drawing;
using System.Reflection;

namespace IconTests.UI
{
    /// <summary>
    /// Central class for color usage
    /// </summary>
    internal static class ColorManager
    {
        /// <summary>
        /// Gets the color items of all common colors
        /// </summary>
        /// <returns>list of items</returns>
        internal static ColorItem[] GetCommonColors()
        {
            ColorItem[] items = null;

            // Every public static property of Color is a named color such as Red, so the property
            // name doubles as the color name.
            PropertyInfo[] colorProperties = typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public);
            if (colorProperties != null)
            {
                // The array has one slot per property; a null entry would leave its slot null
                // while the rest keep their positions.
                items = new ColorItem[colorProperties.Length];
                int index = 0;
                ColorItem item = null;
                foreach (PropertyInfo propertyInfo in colorProperties)
                {
                    if (propertyInfo != null)
                    {
                        if (colorProperties[index] != null)
                        {
                            item = new ColorItem();
                            item.Name = propertyInfo.Name;

                            if (!string.IsNullOrEmpty(item.Name))
                            {
                                // Color.FromName("Red") yields the same known color as Color.Red,
                                // so IsKnownColor below is true for these names.
                                item.Value = Color.FromName(item.Name);
                            }

                            item.IsKnownColor = item.Value.IsKnownColor;

                            items[index] = item;
                        }
                        // The index advances only for non-null entries, keeping it in step with
                        // the slot being filled.
                        index++;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Get the list of all common font sizes
        /// </summary>
        /// <returns>list of font sizes</returns>
        internal static object[] GetCommonFontSizes()
        {
            // Values are boxed Int32 sizes in ascending order, from 8 up to 72.
            return new object[] {
                                  8,
                                  9,
                                  10,
                                  11,
                                  12,
                                  14,
                                  16,
                                  18,
                                  20,
                                  22,
                                  24,
                                  26,
                                  28,
                                  36,
                                  48,
                                  72 };
        }
    }
}
