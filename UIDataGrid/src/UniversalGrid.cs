using System;
using System.Windows.Media;

namespace UIDataGrid
{
    /// <summary>
    /// The grid control's colour conversion used by the colour cell.
    /// </summary>
    public class UniversalGrid
    {
        /// <summary>
        /// Turns the "r,g,b" text that GridColor.GetRGB(string) gives, e.g. "255,127,127", into a
        /// colour.
        /// </summary>
        public static Color ConvertToColor(string value)
        {
            string[] rgb = value.Split(',');
            return Color.FromRgb(Byte.Parse(rgb[0]), Byte.Parse(rgb[1]), Byte.Parse(rgb[2]));
        }
    }
}
