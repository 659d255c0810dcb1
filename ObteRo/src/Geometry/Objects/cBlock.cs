/*
 * Block reference holding a name, an insertion position, per-axis scale, a rotation and its own
 * list of member objects, typed as Block.
 */
using ObteRo.Colors;
using System.Collections.Generic;

namespace ObteRo.Geometry.Objects
{
    public class cBlock: cObject
    {
        public string Name;
        public cPoint Position;
        public double ScaleX;
        public double ScaleY;
        public double ScaleZ;
        public double Rotation;
        public List<cObject> ObjectsList;

        /// <summary>
        /// Defaults are unit scale on every axis, no rotation, the origin as position, layer "0"
        /// and an empty member list. Color stays null.
        /// </summary>
        public cBlock()
        {
            base.ObjectType = cObjectType.Block;
            base.ObjectName = cObjectName.Block;
            this.ObjectsList = new List<cObject>();
            this.ScaleX = 1;
            this.ScaleY = 1;
            this.ScaleZ = 1;
            this.Rotation = 0;
            this.Position = new cPoint(0, 0, 0);
            this.Layer = "0";
        }

        /// <summary>
        /// Every placement value comes from the caller. The member list starts empty for the caller
        /// to fill.
        /// </summary>
        public cBlock(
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
            base.ObjectType = cObjectType.Block;
            base.ObjectName = cObjectName.Block;
            this.ObjectsList = new List<cObject>();
        }     
    } 
}
