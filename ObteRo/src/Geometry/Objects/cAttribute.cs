/*
 * Attribute text record: the fields of cText plus prompt, tag and a visibility flag. Both
 * constructors set the Attribute type and name, make it visible, and give Prompt and Tag empty
 * strings rather than null.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
    public class cAttribute :cObject
    {
        public cPoint CenterPoint;
        public double Height;
        public double Rotation;
        public string Value;
        public string TextStyle;
        public string Prompt;
        public string Tag;
        public int Justify;
        public bool Visible;

        public cAttribute()
        {
            base.ObjectType = cObjectType.Attribute;
            base.ObjectName = cObjectName.Attribute;
            this.Visible = true;
            this.Prompt = "";
            this.Tag = "";
        }

        /// <summary>
        /// Prompt and Tag are not parameters here, so callers set them afterwards.
        /// </summary>
        public cAttribute(cPoint centerPoint, double height, double rotation, int justify, string value, string textStyle, string layer, cColor color)
        {
            this.CenterPoint = centerPoint;
            this.Height = height;
            this.Rotation = rotation;
            this.Justify = justify;
            this.Value = value;
            this.TextStyle = textStyle;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Attribute;
            base.ObjectName = cObjectName.Attribute;
            this.Visible = true;
            this.Prompt = "";
            this.Tag = "";
        }
    }
}
