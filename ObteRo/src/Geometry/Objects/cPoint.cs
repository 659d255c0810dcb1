/*
 * A 3D point that is itself a drawable object, with constructors and a coordinate-copy helper.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
    public class cPoint :cObject
    {
        public double X;
		public double Y;
		public double Z;

		/// <summary>
		/// Only the coordinates are zeroed. ObjectType and ObjectName keep their defaults, unlike
		/// the other two constructors.
		/// </summary>
		public cPoint()
        {
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
        }

        public cPoint(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
            base.ObjectType = cObjectType.Point;
            base.ObjectName = cObjectName.Point;
        }

		public cPoint(double x, double y, double z, string layer, cColor color)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Point;
            base.ObjectName = cObjectName.Point;
        }

        /// <summary>
        /// Returns a new point with the same X, Y and Z, built by the parameterless constructor, so
        /// layer, colour and type name are not copied.
        /// </summary>
        static public cPoint GetCoordinates(cPoint point)
        {
            cPoint copy = new cPoint();

            copy.X = point.X;
            copy.Y = point.Y;
            copy.Z = point.Z;

            return copy;
        }
	}
}
