/*
 * Holds a colour either as a row index into a fixed lookup table or as explicit red, green and
 * blue bytes, with Index −1 marking the explicit form, plus a free Value string. SetIndex and both
 * static GetRGB overloads go through ColorAciToRgb, which copies one row of channel triples out of
 * the table. SetRGB resets Index to −1, so the last of SetRGB or SetIndex decides which form the
 * colour is in. ToGridColor and the GetRGB overloads turn stored or looked-up channels into a grid
 * colour, a WPF Color or comma-separated text.
 */
namespace ObteRo.Colors
{
    public class cColor
    {
        /// <summary>
        /// Table row for an indexed colour; −1 means the channels were given directly.
        /// </summary>
        public int Index;
        public byte Red;
        public byte Green;
        public byte Blue;
        /// <summary>
        /// Free text carried with the colour; none of the conversions here read it.
        /// </summary>
        public string Value;

        /// <summary>
        /// Builds a grid colour from the RGB channels. An indexed colour then takes its table row;
        /// an RGB colour (Index −1) keeps its channels.
        /// </summary>
        public static UIDataGrid.GridColor ToGridColor(cColor color)
        {
            UIDataGrid.GridColor gridColor = new UIDataGrid.GridColor();

            gridColor.SetRGB(color.Red, color.Green, color.Blue);
            if (color.Index != -1)
                gridColor.SetIndex(color.Index);

            return gridColor;
        }

		/// <summary>
		/// Leaves Index at 0 rather than −1, all channels at 0 and Value null.
		/// </summary>
		public cColor()
		{
		}

        /// <summary>
        /// Explicit colour: Index −1 and an empty Value, so ToGridColor keeps just these channels.
        /// </summary>
        public cColor(byte red, byte green, byte blue)
        {
			this.Index = -1;
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
			this.Value = "";
        }

		/// <summary>
		/// Only the index is stored. The channels stay 0 and are not looked up, unlike SetIndex, so
		/// ToGridColor's SetRGB step is given black before the index is applied.
		/// </summary>
		public cColor(int index)
		{
			this.Index = index;
			this.Red = 0;
			this.Green = 0;
			this.Blue = 0;
			this.Value = "";
		}

        /// <summary>
        /// Named colour: Index −1 and black channels, with the text kept only in Value.
        /// </summary>
        public cColor(string value)
		{
			this.Index = -1;
			this.Red = 0;
			this.Green = 0;
			this.Blue = 0;
			this.Value = value;
		}
        
		/// <summary>
		/// Overwrites all three channels and sets Index to −1, dropping any earlier table index;
		/// Value is left as it was.
		/// </summary>
		public void SetRGB(byte red, byte green, byte blue)
        {
            this.Index = -1;
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
        }

		/// <summary>
		/// Stores the index, then fills the channels from the table through ref arguments. An index
		/// outside 0 to 255 is still stored, but the channels become 0.
		/// </summary>
		public void SetIndex(int index)
		{
			this.Index = index;
			ColorAciToRgb(index, ref this.Red, ref this.Green, ref this.Blue);
		}

        /// <summary>
        /// Looks up a table row without needing a cColor instance and wraps it as a WPF Color;
        /// FromRgb gives it full opacity.
        /// </summary>
        public static System.Windows.Media.Color GetRGB(int index)
        {
            // These zeros are always overwritten, because ColorAciToRgb assigns all three channels
            // on both of its branches.
            byte red = 0;
            byte green = 0;
            byte blue = 0;
            ColorAciToRgb(index, ref red, ref green, ref blue);
            return System.Windows.Media.Color.FromRgb(red, green, blue);
        }

        public static string GetRGB(string index)
        {
            byte red = 0;
            byte green = 0;
            byte blue = 0;
            // int.Parse throws on text that is not a whole number, and a number outside the table
            // yields "0,0,0". Channels 10, 20 and 30 come back as "10,20,30", with no spaces.
            ColorAciToRgb(int.Parse(index), ref red, ref green, ref blue);
            return red.ToString() + "," + green.ToString() + "," + blue.ToString();
        }

        /// <summary>
        /// Fills the three ref bytes from the row whose position equals index, with the columns in
        /// red, green, blue order. The table array is built anew on every call.
        /// </summary>
        private static void ColorAciToRgb(int index, ref byte red, ref byte green, ref byte blue)
        {
            byte[,] aciRgb = new byte[,]
            {
                {000,000,000}, 
                {255,000,000}, 
                {255,255,000}, 
                {000,255,000}, 
                {000,255,255}, 
                {000,000,255}, 
                {255,000,255}, 
                {255,255,255},
                {128,128,128}, 
                {192,192,192}, 
                {255,000,000}, 
                {255,127,127}, 
                {165,000,000}, 
                {165,082,082},
                {127,000,000}, 
                {127,063,063}, 
                {076,000,000}, 
                {076,038,038}, 
                {038,000,000}, 
                {038,019,019},
                {255,063,000}, 
                {255,159,127}, 
                {165,041,000}, 
                {165,103,082}, 
                {127,031,000}, 
                {127,079,063},
                {076,019,000}, 
                {076,047,038}, 
                {038,009,000}, 
                {038,023,019}, 
                {255,127,000}, 
                {255,191,127},
                {165,082,000}, 
                {165,124,082}, 
                {127,063,000}, 
                {127,095,063}, 
                {076,038,000}, 
                {076,057,038},
                {038,019,000}, 
                {038,028,019}, 
                {255,191,000}, 
                {255,223,127}, 
                {165,124,000}, 
                {165,145,082},
                {127,095,000}, 
                {127,111,063}, 
                {076,057,000}, 
                {076,066,038}, 
                {038,028,000},
                {038,033,019}, 
                {255,255,000}, 
                {255,255,127}, 
                {165,165,000}, 
                {165,165,082}, 
                {127,127,000},
                {127,127,063}, 
                {076,076,000}, 
                {076,076,038}, 
                {038,038,000}, 
                {038,038,019}, 
                {191,255,000},
                {223,255,127}, 
                {124,165,000}, 
                {145,165,082}, 
                {095,127,000}, 
                {111,127,063},
                {057,076,000}, 
                {066,076,038}, 
                {028,038,000}, 
                {033,038,019}, 
                {127,255,000},
                {191,255,127}, 
                {082,165,000}, 
                {124,165,082}, 
                {063,127,000}, 
                {095,127,063},
                {038,076,000}, 
                {057,076,038}, 
                {019,038,000}, 
                {028,038,019}, 
                {063,255,000},
                {159,255,127}, 
                {041,165,000}, 
                {103,165,082}, 
                {031,127,000}, 
                {079,127,063},
                {019,076,000}, 
                {047,076,038}, 
                {009,038,000}, 
                {023,038,019}, 
                {000,255,000},
                {127,255,127}, 
                {000,165,000}, 
                {082,165,082}, 
                {000,127,000}, 
                {063,127,063},
                {000,076,000}, 
                {038,076,038}, 
                {000,038,000}, 
                {019,038,019}, 
                {000,255,063}, 
                {127,255,159},
                {000,165,041}, 
                {082,165,103}, 
                {000,127,031}, 
                {063,127,079}, 
                {000,076,019},
                {038,076,047}, 
                {000,038,009}, 
                {019,038,023}, 
                {000,255,127}, 
                {127,255,191},
                {000,165,082}, 
                {082,165,124}, 
                {000,127,063}, 
                {063,127,095}, 
                {000,076,038},
                {038,076,057}, 
                {000,038,019}, 
                {019,038,028}, 
                {000,255,191}, 
                {127,255,223},
                {000,165,124}, 
                {082,165,145}, 
                {000,127,095}, 
                {063,127,111}, 
                {000,076,057},
                {038,076,066}, 
                {000,038,028}, 
                {019,038,033}, 
                {000,255,255}, 
                {127,255,255},
                {000,165,165}, 
                {082,165,165}, 
                {000,127,127}, 
                {063,127,127}, 
                {000,076,076},
                {038,076,076}, 
                {000,038,038}, 
                {019,038,038}, 
                {000,191,255}, 
                {127,223,255},
                {000,124,165}, 
                {082,145,165}, 
                {000,095,127}, 
                {063,111,127}, 
                {000,057,076},
                {038,066,076}, 
                {000,028,038}, 
                {019,033,038}, 
                {000,127,255}, 
                {127,191,255},
                {000,082,165}, 
                {082,124,165}, 
                {000,063,127}, 
                {063,095,127}, 
                {000,038,076},
                {038,057,076}, 
                {000,019,038}, 
                {019,028,038}, 
                {000,063,255}, 
                {127,159,255},
                {000,041,165}, 
                {082,103,165}, 
                {000,031,127}, 
                {063,079,127}, 
                {000,019,076},
                {038,047,076}, 
                {000,009,038}, 
                {019,023,038}, 
                {000,000,255}, 
                {127,127,255},
                {000,000,165}, 
                {082,082,165}, 
                {000,000,127}, 
                {063,063,127}, 
                {000,000,076},
                {038,038,076}, 
                {000,000,038}, 
                {019,019,038}, 
                {063,000,255}, 
                {159,127,255},
                {041,000,165}, 
                {103,082,165}, 
                {031,000,127}, 
                {079,063,127}, 
                {019,000,076},
                {047,038,076}, 
                {009,000,038}, 
                {023,019,038}, 
                {127,000,255}, 
                {191,127,255},
                {082,000,165}, 
                {124,082,165}, 
                {063,000,127}, 
                {095,063,127}, 
                {038,000,076},
                {057,038,076}, 
                {019,000,038}, 
                {028,019,038}, 
                {191,000,255}, 
                {223,127,255},
                {124,000,165}, 
                {145,082,165}, 
                {095,000,127}, 
                {111,063,127}, 
                {057,000,076},
                {066,038,076}, 
                {028,000,038}, 
                {033,019,038},
                {255,000,255},
                {255,127,255},
                {165,000,165},
                {165,082,165},
                {127,000,127},
                {127,063,127},
                {076,000,076},
                {076,038,076},
                {038,000,038},
                {038,019,038},
                {255,000,191}, 
                {255,127,223}, 
                {165,000,124}, 
                {165,082,145},
                {127,000,095}, 
                {127,063,111}, 
                {076,000,057}, 
                {076,038,066},
                {038,000,028}, 
                {038,019,033},
                {255,000,127}, 
                {255,127,191}, 
                {165,000,082}, 
                {165,082,124}, 
                {127,000,063}, 
                {127,063,095},
                {076,000,038}, 
                {076,038,057},
                {038,000,019}, 
                {038,019,028},
                {255,000,063}, 
                {255,127,159}, 
                {165,000,041}, 
                {165,082,103},
                {127,000,031}, 
                {127,063,079}, 
                {076,000,019},
                {076,038,047},
                {038,000,009}, 
                {038,019,023},
                {000,000,000}, 
                {051,051,051}, 
                {102,102,102}, 
                {153,153,153}, 
                {204,204,204}, 
                {255,255,255}
            };

            // The range check keeps the access within rows 0 to 255. Any other index, including −1
            // for explicit colours, gives black instead of an exception.
            if (index >= 0 && index <= 255)
            {
                red = aciRgb[index, 0];
                green = aciRgb[index, 1];
                blue = aciRgb[index, 2];
            }
            else
            {
                red = 0;
                green = 0;
                blue = 0;
            }
        }
	}
}
