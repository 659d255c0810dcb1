/*
 * Checks how cColor maps an index to RGB and how that colour converts to the grid's colour type.
 */
using ObteRo.Colors;
using UIDataGrid;
using Xunit;

namespace ObteRo.Tests
{
    public class ColorTests
    {
        [Fact]
        public void IndexesLookUpTheTableAndOutOfRangeIsBlack()
        {
            // Index 11 reads 255,127,127 from the table. Index 256 stays stored as Index but gives
            // black. Setting RGB directly resets Index to -1.
            var color = new cColor(1);
            color.SetIndex(11);
            Assert.Equal(new byte[] { 255, 127, 127 }, new[] { color.Red, color.Green, color.Blue });

            color.SetIndex(256);
            Assert.Equal(256, color.Index);
            Assert.Equal(new byte[] { 0, 0, 0 }, new[] { color.Red, color.Green, color.Blue });

            color.SetRGB(1, 2, 3);
            Assert.Equal(-1, color.Index);
        }

        [Fact]
        public void ColourCarriesOverToTheGrid()
        {
            var color = new cColor();
            color.SetIndex(5);
            // ToGridColor keeps both the index and the channels: index 5 gives pure blue, and a
            // colour built from RGB carries Index -1.
            var gridColor = cColor.ToGridColor(color);

            Assert.Equal(5, gridColor.Index);
            Assert.Equal(new byte[] { 0, 0, 255 }, new[] { gridColor.Red, gridColor.Green, gridColor.Blue });

            gridColor = cColor.ToGridColor(new cColor(10, 20, 30));
            Assert.Equal(-1, gridColor.Index);
            Assert.Equal(new byte[] { 10, 20, 30 }, new[] { gridColor.Red, gridColor.Green, gridColor.Blue });
        }
    }
}
