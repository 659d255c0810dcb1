/*
 * Two-point line typed Line, with constructors that optionally set layer, colour and line weight,
 * and a helper that copies the coordinates into a new line.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
	public class cLine :cObject
    {
        public cPoint StartPoint;
		public cPoint EndPoint;

		/// <summary>
		/// Starts with two origin points so their fields can be assigned without a null check, as
		/// GetLineCoordinates does.
		/// </summary>
		public cLine()
        {
            base.ObjectType = cObjectType.Line;
            base.ObjectName = cObjectName.Line;

			this.StartPoint = new cPoint();
			this.EndPoint = new cPoint();
        }

        /// <summary>
        /// The points are kept by reference, so moving them later moves this line.
        /// </summary>
        public cLine(cPoint startPoint, cPoint endPoint, string layer, cColor color)
        {
            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
			base.Color = color;
			base.Layer = layer;
            base.ObjectType = cObjectType.Line;
            base.ObjectName = cObjectName.Line;
        }

        public cLine(cPoint startPoint, cPoint endPoint, string layer, cColor color, double lineWeight)
        {
            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Line;
            base.ObjectName = cObjectName.Line;
            base.Lineweight = lineWeight;
        }

        /// <summary>
        /// Copies only X and Y; Z of both new points stays 0, and layer, colour and weight are not
        /// carried over. The new points are separate objects, so editing them leaves the source
        /// line unchanged.
        /// </summary>
        static public cLine GetLineCoordinates(cLine line)
        {
            cLine pLine = new cLine();

            pLine.StartPoint.X = line.StartPoint.X;
            pLine.StartPoint.Y = line.StartPoint.Y;
            pLine.EndPoint.X = line.EndPoint.X;
            pLine.EndPoint.Y = line.EndPoint.Y;

            return pLine;
        }
	}
}
