/*
 * Same fields as cBlock but typed BlockDefinition, with a default constructor that also supplies a
 * colour.
 */
using ObteRo.Colors;
using System.Collections.Generic;

namespace ObteRo.Geometry.Objects
{
    public class cBlockDefinition : cObject
    {
        public string Name;
        public cPoint Position;
        public double ScaleX;
        public double ScaleY;
        public double ScaleZ;
        public double Rotation;
        public List<cObject> ObjectsList;

        /// <summary>
        /// Besides the defaults cBlock uses, this form gives a colour built from the text "white".
        /// That colour has Index −1 and zero channels, so its RGB reads as black and the name lives
        /// only in Value.
        /// </summary>
        public cBlockDefinition()
        {
            base.ObjectType = cObjectType.BlockDefinition;
            base.ObjectName = cObjectName.BlockDefinition;
            this.ScaleX = 1;
            this.ScaleY = 1;
            this.ScaleZ = 1;
            this.Rotation = 0;
            this.Position = new cPoint(0, 0, 0);
            this.Layer = "0";
            this.Color = new cColor("white");
            this.ObjectsList = new List<cObject>();
        }

        public cBlockDefinition(
            string name,
            cPoint position,
            double scaleX,
            double scaleY,
            double scaleZ,
            double rotation,
            string layer,
            cColor color)
        {
            this.Name = name;
            this.Position = position;
            base.Color = color;
            base.Layer = layer;
            this.ScaleX = scaleX;
            this.ScaleY = scaleY;
            this.ScaleZ = scaleZ;
            this.Rotation = rotation;
            base.ObjectType = cObjectType.BlockDefinition;
            base.ObjectName = cObjectName.BlockDefinition;
            this.ObjectsList = new List<cObject>();
        }
    }
}
