/*
 * Single-line text record of insertion point, height, rotation, justification code, content and
 * style name, typed Text.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
    public class cText : cObject
    {
        public cPoint CenterPoint;
        public double Height;
        public double Rotation;
        public string Value;
        public string TextStyle;
        public int Justify;

		public cText()
        {
            base.ObjectType = cObjectType.Text;
            base.ObjectName = cObjectName.Text;
        }

		/// <summary>
		/// Every field comes from the caller, and Justify is an int code passed through unchanged.
		/// </summary>
		public cText(cPoint centerPoint, double height, double rotation, int justify, string value, string textStyle, string layer, cColor color)
        {
            this.CenterPoint = centerPoint;
            this.Height = height;
            this.Rotation = rotation;
            this.Justify = justify;
            this.Value = value;
            this.TextStyle = textStyle;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Text;
            base.ObjectName = cObjectName.Text;
        }
    }
}
